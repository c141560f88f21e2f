/*
 * Builds the collections reports and supporting screens of the cobranza form, using only the
 * form's controls, shared fields and the milibreria helper. Two menu handlers query invoiced
 * orders in the date range from findini/findfin, optionally filtered by the client in cbocli. They
 * write each invoice with a running balance, followed by its collection movements, to a CSV file
 * under c:\galbelix, and then launch that file. Other handlers fetch a payment complement XML over
 * HTTPS, list overpaid invoices, delete payment movements behind a password prompt, and parse a
 * credit note XML into form fields and text boxes. While a long report runs, the form is disabled
 * and the ocupado2 image shows a loader.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;

using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using System.ServiceModel;
using System.Web.Services;

namespace test2
{
    public partial class cobranza : Form
    {
       

        /// <summary>
        /// Pipe-delimited collections report: one line per invoice in the date range, each followed
        /// by one line per collection movement recorded for that invoice and series.
        /// </summary>
        private void cSVToolStripMenuItem_Click(object sender, EventArgs e) //ASC
        {
            StreamWriter w=null;

            try
            {
                // The old file is deleted before the writer is created. If the report is open in
                // another program, the delete or the open throws and the catch below reports it.
                if (System.IO.File.Exists("c:\\galbelix\\cobranza.csv"))
                {
                    System.IO.File.Delete("c:\\galbelix\\cobranza.csv");
                }
                // The append flag has no effect here because the file was just deleted, so every
                // run starts with an empty file.
                w = new StreamWriter("c:\\galbelix\\cobranza.csv", true);
            }
            catch (Exception ex2)
            {
                MessageBox.Show("Cuidado es poesible que el reporte cobranza.csv este abierto o no se pudo elaborar por falta de permisos!");
                // Returns before any database query, so nothing is written and the form stays
                // enabled.
                return;
            }

            string fechaini = findini.Text;
            // checafechamex leaves its converted result in milibreria.fechamex, so each call must
            // be read back immediately, before the next date is converted.
            milibreria.checafechamex(fechaini);
            fechaini = milibreria.fechamex;
            string fechafin = findfin.Text;
            milibreria.checafechamex(fechafin);
            fechafin = milibreria.fechamex;


            DataTable facts = new DataTable();
            String selectSQL = "";
            // When checkBox5 is checked, all clients are included. Otherwise the query filters by
            // the RFC selected in cbocli; if nothing is selected, the ?. yields null and the
            // filter becomes rfc=''.
            if (checkBox5.Checked)
                selectSQL = "SELECT DISTINCT nofactura FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and fechafactura>='" + fechaini + "' and fechafactura<='" + fechafin + "' order by nofactura";
            else
                selectSQL = "SELECT DISTINCT nofactura FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and fechafactura>='" + fechaini + "' and fechafactura<='" + fechafin + "' and rfc='" + cbocli.SelectedValue?.ToString() + "' order by nofactura";
            facts = milibreria.readdataset(selectSQL, "pedidos");
            // With no matching invoices, the writer is closed and the handler returns, leaving
            // cobranza.csv as an empty file with no header.
            if (facts.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion con las fechas solicitadas");
                facts.Dispose();
                w.Close();
                return;
            }


            // The form is disabled only after the empty check, so the early return never leaves it
            // disabled. Refresh paints the loader image before the long loop blocks the UI thread.
            ocupado2.Image = test2.Properties.Resources.loader_white;
            ocupado2.Refresh();
            this.Enabled = false;

            DateTime hoy = DateTime.Now;
            w.WriteLine("COBRANZA "  );
            w.WriteLine(hoy);
            w.WriteLine("No Cliente.|Razon Social|Factura|Fecha|Monto|Pago|Modo|Metodo Pago|Balance|Serie|Cantidad|Descripcion|Tipo Pago|Monto|Poliza|Forma|Referencia");

            // Balance accumulates over all invoices in the report, not per client. Example:
            // invoice A with precio2 100 and pago 40 gives 60; invoice B with precio2 50 and pago
            // 50 leaves it at 60.
            double balance = 0;
            int columnaJ = 4;
            bool oprimido = false;
            DataTable registro = new DataTable();
            Int64 nocliente;
            DataTable cobros = new DataTable();
            
              for (int x = 0; x < facts.Rows.Count; x++)
            {
                // Several pedidos rows can share one invoice number, but only the first row
                // returned (Rows[0]) feeds the report line and the balance.
                registro = milibreria.readdataset("SELECT * FROM pedidos where usuario='" + milibreria.Usuario + "' and nofactura=" + facts.Rows[x]["nofactura"].ToString(), "pedidos");

                double nofactura = milibreria.retornanumero(registro.Rows[0]["nofactura"].ToString());
                balance = balance + milibreria.retornanumero(registro.Rows[0]["precio2"].ToString()) - milibreria.retornanumero(registro.Rows[0]["pago"].ToString());

                nocliente = milibreria.retornaentero64(registro.Rows[0]["nocliente"].ToString());
                // Text fields pass through quitaalfas before being joined with '|'. The invoice
                // date is reparsed and printed as dd-MM-yyyy, for example 11-08-2014.
                w.WriteLine(
                    nocliente.ToString() + "|" +
                    milibreria.quitaalfas(registro.Rows[0]["nombrecliente"].ToString()) + "|" +
                    registro.Rows[0]["nofactura"].ToString() + "|" +
                    string.Format("{0:dd-MM-yyyy}",Convert.ToDateTime(registro.Rows[0]["fechafactura"].ToString())) + "|" +
                    registro.Rows[0]["precio2"].ToString() + "|" +
                    registro.Rows[0]["pago"].ToString() + "|" +
                    registro.Rows[0]["tipo"].ToString() + "|" +
                    registro.Rows[0]["metodopago"].ToString() + "|" +
                    balance.ToString() + "|" +
                    registro.Rows[0]["seriefac"].ToString()  + "|" +
                    registro.Rows[0]["cantidad"].ToString()  + "|" +
                    milibreria.quitaalfas(registro.Rows[0]["descripcion"].ToString()) + "|" +
                    milibreria.quitaalfas(registro.Rows[0]["descripus"].ToString()) + "|" +
                    registro.Rows[0]["moneda"].ToString());


                // Movements are matched on both the invoice number and its series, so equal
                // numbers in different series are kept apart.
                cobros = milibreria.readdataset("select * from mov_cobros where usuario='" + milibreria.Usuario + "' and nofactura=" + registro.Rows[0]["nofactura"].ToString() +
                    " and serie='" + registro.Rows[0]["seriefac"].ToString() + "'", "mov_cobros");
                // Each movement line starts in the first column and carries five fields: date,
                // amount, policy number, payment form and reference.
                for (int i = 0; i < cobros.Rows.Count; i++)
                    w.WriteLine(
                        cobros.Rows[i]["fecha"].ToString() + "|" +
                        cobros.Rows[i]["cobro"].ToString() + "|" +
                        cobros.Rows[i]["nopoliza"].ToString() + "|" +
                        cobros.Rows[i]["formapago"].ToString() + "|" +
                        cobros.Rows[i]["referencia"].ToString()

                        );

            }
            // The writer must be closed before launching, so the file is flushed and released for
            // the program that opens it.
            w.Close();
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "c:\\galbelix\\cobranza.csv";
            p.Start();
            // Close releases only the Process component's resources; the launched program keeps
            // running.
            p.Close();
            // Restores the idle image and re-enables the form once the file has been handed off.
            ocupado2.Image = test2.Properties.Resources.HAPPY;
            ocupado2.Refresh();
            this.Enabled = true;

        }

        /// <summary>
        /// Comma-separated version of the report above. Fields that may contain commas, quotes or
        /// line breaks go through campocsv, so the file can be read by standard CSV parsers.
        /// </summary>
        private void reporteCobranzaPorClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StreamWriter w;
            // Opening with append false truncates any existing file, replacing the
            // delete-then-create step of the pipe version.
            try { w = new StreamWriter("c:\\galbelix\\cobranza.csv", false); }
            catch (Exception) { MessageBox.Show("Cuidado es poesible que el reporte cobranza.csv este abierto o no se pudo elaborar por falta de permisos!"); return; }

            string fechaini = findini.Text;
            milibreria.checafechamex(fechaini);
            fechaini = milibreria.fechamex;
            string fechafin = findfin.Text;
            milibreria.checafechamex(fechafin);
            fechafin = milibreria.fechamex;


            DataTable facts = new DataTable();
            String selectSQL = "";
            // Same invoice selection as the pipe report: all clients when checkBox5 is checked,
            // otherwise only the RFC selected in cbocli.
            if (checkBox5.Checked)
                selectSQL = "SELECT DISTINCT nofactura FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and fechafactura>='" + fechaini + "' and fechafactura<='" + fechafin + "' order by nofactura";
            else
                selectSQL = "SELECT DISTINCT nofactura FROM pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and fechafactura>='" + fechaini + "' and fechafactura<='" + fechafin + "' and rfc='" + cbocli.SelectedValue?.ToString() + "' order by nofactura";
            facts = milibreria.readdataset(selectSQL, "pedidos");
            if (facts.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion con las fechas solicitadas");
                facts.Dispose();
                w.Close();
                return;
            }


            ocupado2.Image = test2.Properties.Resources.loader_white;
            ocupado2.Refresh();
            this.Enabled = false;

            DateTime hoy = DateTime.Now;
            w.WriteLine("COBRANZA " );
            w.WriteLine(hoy);
            // Header fields are comma separated. No header text contains a comma, so no quoting is
            // needed.
            w.WriteLine("No,Cliente,Factura,Fecha,Monto,Pago,Modo,Metodo Pago,Balance,Serie,Cantidad,Descripcion,Tipo Pago,Monto,Poliza,Forma,Referencia");

            double balance = 0;
            int columnaJ = 4;
            bool oprimido = false;
            DataTable registro = new DataTable();
            Int64 nocliente;
            DataTable cobros = new DataTable();
            
              for (int x = 0; x < facts.Rows.Count; x++)
            {
                registro = milibreria.readdataset("SELECT * FROM pedidos where usuario='" + milibreria.Usuario + "' and nofactura=" + facts.Rows[x]["nofactura"].ToString(), "pedidos");

                double nofactura = milibreria.retornanumero(registro.Rows[0]["nofactura"].ToString());
                // Running balance across every invoice in the report: each invoice adds precio2
                // and subtracts pago.
                balance = balance + milibreria.retornanumero(registro.Rows[0]["precio2"].ToString()) - milibreria.retornanumero(registro.Rows[0]["pago"].ToString());

                nocliente = milibreria.retornaentero64(registro.Rows[0]["nocliente"].ToString());
                w.WriteLine(
                    nocliente.ToString() + "," +
                    campocsv(registro.Rows[0]["nombrecliente"].ToString()) + "," +
                    registro.Rows[0]["nofactura"].ToString() + "," +
                    campocsv(string.Format("{0:ddd, MMM d, yyyy}", Convert.ToDateTime(registro.Rows[0]["fechafactura"].ToString()))) + "," +
                    registro.Rows[0]["precio2"].ToString() + "," +
                    registro.Rows[0]["pago"].ToString() + "," +
                    registro.Rows[0]["tipo"].ToString() + "," +
                    registro.Rows[0]["metodopago"].ToString() + "," +
                    balance.ToString() + "," +
                    registro.Rows[0]["seriefac"].ToString() + "," +
                    registro.Rows[0]["cantidad"].ToString() + "," +
                    campocsv(registro.Rows[0]["descripcion"].ToString()) + "," +
                    campocsv(registro.Rows[0]["descripus"].ToString()) + "," +
                    registro.Rows[0]["moneda"].ToString());


                // Collection movements for this invoice number and series, each written as its own
                // five-field line below the invoice line.
                cobros = milibreria.readdataset("select * from mov_cobros where usuario='" + milibreria.Usuario + "' and nofactura=" + registro.Rows[0]["nofactura"].ToString() +
                    " and serie='" + registro.Rows[0]["seriefac"].ToString() + "'", "mov_cobros");
                for (int i = 0; i < cobros.Rows.Count; i++)
                    w.WriteLine(
                        cobros.Rows[i]["fecha"].ToString() + "," +
                        cobros.Rows[i]["cobro"].ToString() + "," +
                        cobros.Rows[i]["nopoliza"].ToString()  + "," +
                        cobros.Rows[i]["formapago"].ToString() + "," +
                        cobros.Rows[i]["referencia"].ToString()

                        );

            }
            w.Close();
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "c:\\galbelix\\cobranza.csv";
            p.Start();
            p.Close();
            ocupado2.Image = test2.Properties.Resources.HAPPY;
            ocupado2.Refresh();
            this.Enabled = true;

        }

        /// <summary>
        /// Downloads the stamped XML for the UUID shown in label19 and saves it in the data
        /// directory, named after the complement number in lcomplemento.
        /// </summary>
        private void button18_Click_1(object sender, EventArgs e)
        {
            // An empty label19 means no complement has been chosen, so the request is not sent.
            if (label19.Text.Length == 0)
            {
                MessageBox.Show("Cuidado no seleccionaste el no complemento");
                return;
            }

            // Sets TLS 1.2 process-wide on ServicePointManager, which affects every later
            // connection made through it, not only this request.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            string ultimo_resultado_xml;

            WebClient client = new WebClient();
            // Credentials come from milibreria.userpacs and clavepacs via Seguridad.DesEncriptar.
            // Only the password is passed through Uri.EscapeDataString, so its special characters
            // survive in the query string.
            string theUrl = "https://sat.sifei.com.mx:9000/wsutils/rest/getXML?rfc=" + Seguridad.DesEncriptar(milibreria.userpacs) + "&password=" + Uri.EscapeDataString(Seguridad.DesEncriptar(milibreria.clavepacs)) + "&uuid=" + label19.Text;
            string ultimo_resultado_cfdi = Seguridad.DesEncriptar(milibreria.userpacs);
            Stream data = client.OpenRead(theUrl);
            StreamReader reader = new StreamReader(data);
            ultimo_resultado_xml = reader.ReadToEnd();
            // The payload is cut out of the response text. For a body shaped like {"k":"PAYLOAD"},
            // the start moves two characters past the first colon (skipping the colon and the
            // quote), and the last two characters (quote and brace) are dropped, leaving PAYLOAD
            // for Base64 decoding.
            int indexxml = ultimo_resultado_xml.IndexOf(":") + 2;
            ultimo_resultado_xml = ultimo_resultado_xml.Substring(indexxml, ultimo_resultado_xml.Length - indexxml - 2);
            string salida = milibreria.Base64_Decode(ultimo_resultado_xml);


            XmlDocument xml = new XmlDocument();

            // The file name pads the complement number to six digits; for example, 42 gives
            // Complemento000042.xml under directorio plus milibreria.DirDatos.
            string archivo = directorio + milibreria.DirDatos + "\\Complemento" + string.Format("{0:000000}",Convert.ToInt32(lcomplemento.Text))+".xml";
            // LoadXml throws if the decoded text is not well-formed XML, so nothing is saved in
            // that case.
            xml.LoadXml(salida);
            xml.Save(archivo);
            MessageBox.Show("listo ya bajo el file en:" + archivo);


        }

        private void modificarComentarioFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only reveals groupBox7; the comment editing itself is handled by the controls inside
            // it.
            groupBox7.Visible = true;
        }

        private void pagosRealizadosQueSonMayorALaFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            // Lists invoices whose recorded pago exceeds precio2. The form is disabled while
            // llenargrid fills gridcobra.
            milibreria.llenargrid(gridcobra, "SELECT DISTINCT nocliente,nombrecliente,nofactura,fechafactura,precio2,pago,tipo,uuid,timbrado FROM pedidos where usuario='" + milibreria.Usuario + "' and pago>precio2");
            this.Enabled = true;
        }

        private void generarTXTDelXMLLeidoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // CreateText overwrites procesados.csv with the current text of the procesados
            // control, which is then launched like the reports.
            StreamWriter procesa = System.IO.File.CreateText("c:\\galbelix\\procesados.csv");
            string ss = procesados.Text;
            procesa.Write(ss.ToString());
            procesa.Flush();
            procesa.Close();
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "c:\\galbelix\\procesados.csv";
            p.Start();
            p.Close();

        }

        /// <summary>
        /// Handles clicks in the Seleccion column of gridpagos: after a password prompt, deletes
        /// either every deposit tied to a policy or only the selected payment row. Each deleted
        /// amount is subtracted from pedidos.pago and logged in LogFile.
        /// </summary>
        private void gridpagos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with a negative column index, so they are ignored before the
            // Columns lookup.
            if (e.ColumnIndex >= 0)
                if (gridpagos.Columns[e.ColumnIndex].Name == "Seleccion")
                {
                    string password= "";
                    string per = "";
                    string msg = "";
                    if (milibreria.InputBox("Cancelacion!!", "Favor de escribir Password", ref password, true) == DialogResult.OK)
                    {
                    // Any other text entered returns without changing data.
                    if (password != "delete") return;
                    // pag starts from tcdata. It is used only on the single-row path below, where
                    // it becomes a divisor.
                    double pag = milibreria.retornanumero(tcdata.Text);



                    string nopoliza = gridpagos.CurrentRow.Cells["nopoliza"].EditedFormattedValue.ToString();

                    // Confirming this second prompt deletes the whole policy; dismissing it falls
                    // through to deleting only the selected row.
                    if (milibreria.InputBox("Cancelacion!!", "Quieres cancelar todos los movimientos creados por la poliza no?" + nopoliza, ref password, false) == DialogResult.OK)
                    {
                    // traeme_cta_venta_catalogo must return "ok" and fill Cta_A; its first four
                    // characters select the client accounts used below.
                    string r = traeme_cta_venta_catalogo("CLIENTES", "VENTAS", "CLIENTES", "no");
                    if (r != "ok")
                    {
                            MessageBox.Show("no es posible la eliminacion por poliza, ya que no existe la cuenta de clientes!");
                            return;
                    }

                    per = Cta_A.Substring(0, 4);
                    DataTable dts = new DataTable();
                    // Takes policy lines with a credit (haber) in accounts that start with that
                    // four-character prefix. Each line names an invoice, an amount and a date.
                    dts = (milibreria.readdataset("select * from poliza_itemIII where nopoliza=" + milibreria.retornaentero(nopoliza) + " and haber > 0 and substring(cuenta, 1, 4) = '" + per + "'", ""));
                    for (int y = 0; y < dts.Rows.Count; y++)
                    {
                        // qfactura.Text is overwritten for each line, so it holds the last invoice
                        // processed once the loop ends.
                        qfactura.Text = dts.Rows[y]["nofactura"].ToString();
                        pag = milibreria.retornanumero(dts.Rows[y]["haber"].ToString());
                        msg = dts.Rows[y]["fecha"].ToString();
                        milibreria.checafechamex(msg);
                        msg = milibreria.fechamex;
                        // Deletes the movements of that invoice on the policy line's date. It then
                        // subtracts the line's haber from the order's pago, so both tables move by
                        // the same amount.
                        milibreria.eliminaregistro("delete mov_cobros where usuario='" + milibreria.Usuario + "' and nofactura=" + qfactura.Text + " and fecha='" + msg + "'");
                                string ff = System.DateTime.Now.ToShortDateString();
                                milibreria.checafechamex(ff);
                                ff = milibreria.fechamex;

                                milibreria.actualiza("update pedidos set pago=pago-" + pag.ToString() + " where usuario='" + milibreria.Usuario + "' and nofactura=" + qfactura.Text, "pedidos");
                                milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + ff + "','borra depo " + qfactura.Text + "')");
                            }
                            MessageBox.Show("el deposito fue eliminado...");
                            // Returns so the single-row deletion below does not also run.
                            return;
                    }

                    if (pag > 0)
                    {
                        // The grid's cobro amount is divided by the tcdata value; for example, a
                        // cobro of 1000 with tcdata 20 subtracts 50. When tcdata is zero or
                        // negative, pag keeps that value unchanged.
                        pag = milibreria.retornanumero(gridpagos.CurrentRow.Cells["cobro"].EditedFormattedValue.ToString()) / pag;
                    }

                    // Deletes by the row's id within the invoice held in qfactura.Text, so
                    // qfactura must already hold the invoice of the selected payment.
                    milibreria.eliminaregistro("delete mov_cobros where usuario='" + milibreria.Usuario + "' and nofactura=" + milibreria.retornaentero64(qfactura.Text) + " and id=" + milibreria.retornaentero(gridpagos.CurrentRow.Cells["id"].EditedFormattedValue.ToString()));
                        string fe = System.DateTime.Now.ToShortDateString();
                        milibreria.checafechamex(fe);
                        fe = milibreria.fechamex;

                        // Reduces the order's accumulated pago by the computed amount and logs the
                        // deletion with today's date, converted through checafechamex.
                        milibreria.actualiza("update pedidos set pago=pago-" + pag.ToString() + " where usuario='" + milibreria.Usuario + "' and nofactura=" + milibreria.retornaentero64(qfactura.Text), "pedidos");
                        milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + fe + "','borra depo " + milibreria.retornaentero64(qfactura.Text) + "')");
                        MessageBox.Show("el deposito fue eliminado...");

                        }
                    }
                }

        private void cancelarFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {



        }

        private void complementoToolStripMenuItem_Click(object sender, EventArgs e)
        {





        }

        /// <summary>
        /// metecobranza runs before refrescaclientes(false), so the client list is refreshed after
        /// the collection data is loaded. The form is disabled for both calls.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            metecobranza();
            refrescaclientes(false);
            this.Enabled = true;
        }




        /// <summary>
        /// Reads a credit note CFDI as a forward-only stream and stores header, issuer, receiver,
        /// tax, UUID and withholding values in the form's shared fields. Some values are also shown
        /// in elmonto, elcliente and uuidnc.
        /// </summary>
        private void notacredxml(string archivo2, string onlynamefile)
        {
            XmlTextReader reader = null;

            reader = new XmlTextReader(archivo2);
            // With XmlResolver set to null, external DTDs and entities are not fetched while
            // reading.
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;

            // Only contador and RetencionIva are reset. The other fields keep their values from
            // the last file read until this file's attributes replace them.
            contador = 0;
            string concepto = "";
            RetencionIva = 0;

            int i;

            try
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:

                            if (reader.Name == "cfdi:Comprobante")
                            {
                                    // Attributes are walked by index, and each known name copies
                                    // its value into a form field.
                                    for (i = 0; (i <= (reader.AttributeCount - 1)); i++)
                                    {
                                        reader.MoveToAttribute(i);

                                        if (reader.Name == "noCertificado")
                                        {
                                            NoCertificado = reader.Value;
                                        }
                                        if (reader.Name == "Fecha")
                                        {
                                            // "2014-08-11T17:12:23" becomes "2014-08-11" and then
                                            // "08/11/2014", which is month/day/year order.
                                            FechaEmision = reader.Value.Substring(0, 10); // 2014-08-11T17:12:23
                                        if (FechaEmision.Length >= 10)
                                        {
                                            string mifecha = FechaEmision.Substring(5, 2) + "/" + FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(0, 4);
                                            FechaEmision = mifecha;
                                        }
                                        else
                                        {
                                            MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
                                            // Returning still runs the finally block below, so the
                                            // reader is closed.
                                            return;
                                        }
                                        }

                                        if (reader.Name == "Folio")
                                        {
                                            string folios = reader.Value;
                                            // Folio is cleaned by delchar before being used as the
                                            // invoice number. A Folio in
                                            // registrofiscal:CFDIRegistroFiscal overwrites it if
                                            // that element comes later.
                                            folios = delchar(folios);
                                            NumeroFactura = folios;
                                        }

                                        if (reader.Name == "Serie")
                                        {
                                            SerieFiscal = reader.Value;
                                        }
                                        if (reader.Name == "anoAprobacion")
                                        {
                                            AnoAprobacion = reader.Value;
                                        }
                                        if (reader.Name == "FormaPago")
                                        {
                                            FormaPago = reader.Value;
                                        }

                                        if (reader.Name == "TipoDeComprobante")
                                        {
                                            TipoComprobante = reader.Value;
                                        }
                                        if (reader.Name == "Sello")
                                        {
                                            SelloDigital = reader.Value;
                                        }
                                        if (reader.Name == "SubTotal")
                                        {
                                            SubtotalFactura = Math.Round(Convert.ToDouble(reader.Value), 2);
                                        }
                                    if (reader.Name == "Moneda")
                                    {
                                        faclamoneda = reader.Value;
                                    }
                                    if (reader.Name == "TipoCambio")
                                    {
                                        factcone = Math.Round(Convert.ToDouble(reader.Value), 2);
                                    }
                                    // Total is matched regardless of case. It is rounded to two
                                    // decimals and copied to elmonto.
                                    if (reader.Name.ToUpper() == "TOTAL")
                                        {
                                            TotalFactura = Math.Round(Convert.ToDouble(reader.Value), 2);
                                        elmonto.Text = TotalFactura.ToString();
                                    }

                                }

                            }

                            if (reader.Name == "cfdi:Emisor")
                            {
                                for (i = 0; (i <= (reader.AttributeCount - 1)); i++)
                                {
                                    reader.MoveToAttribute(i);

                                    if (reader.Name == "Nombre")
                                    {
                                        EmisorNombre = reader.Value;
                                        // The issuer name goes through quitaespeciales and appears
                                        // in elcliente. The receiver name additionally has single
                                        // quotes removed.
                                        EmisorNombre = milibreria.quitaespeciales(EmisorNombre);
                                        elcliente.Text = EmisorNombre;
                                    }
                                    if (reader.Name == "Rfc")
                                    {
                                        EmisorRfc = reader.Value;
                                    }

                                }
                            }


                            if (reader.Name == "cfdi:Receptor")
                            {
                                for (i = 0; (i <= (reader.AttributeCount - 1)); i++)
                                {
                                    reader.MoveToAttribute(i);

                                    if (reader.Name == "Nombre")
                                    {
                                        ReceptorNombre = reader.Value;
                                        ReceptorNombre = milibreria.quitaespeciales(ReceptorNombre);
                                        ReceptorNombre = ReceptorNombre.Replace("'", "");

                                    }
                                    if (reader.Name == "Rfc")
                                    { ReceptorRfc = reader.Value; }

                                }
                            }

                            if (reader.Name == "registrofiscal:CFDIRegistroFiscal")
                            {
                                for (i = 0; (i <= (reader.AttributeCount - 1)); i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (reader.Name == "Folio")
                                    {
                                        string folios = reader.Value;
                                        folios = delchar(folios);
                                        NumeroFactura = folios;
                                    }

                                }
                            }




                            if (reader.Name == "cfdi:Impuestos")
                            {
                                for (i = 0; (i <= (reader.AttributeCount - 1)); i++)
                                {
                                    reader.MoveToAttribute(i);

                                    // Each cfdi:Impuestos element with this attribute overwrites
                                    // IvaFactura, so the last one in document order is the value
                                    // kept.
                                    if (reader.Name == "TotalImpuestosTrasladados")
                                    {
                                        IvaFactura = (Convert.ToDouble(reader.Value));
                                    }

                                }
                            }


                            //UUID
                            if (reader.Name == "tfd:TimbreFiscalDigital")
                            {
                                for (i = 0; (i <= (reader.AttributeCount - 1)); i++)
                                {
                                    reader.MoveToAttribute(i);

                                    if (reader.Name == "UUID")
                                    {
                                        EmisorUUID = reader.Value;
                                        uuidnc.Text = EmisorUUID;
                                    }

                                }
                            }


                            // ISR /RET

                            if (reader.Name == "cfdi:Retencion")
                            {
                                for (i = 0; (i <= (reader.AttributeCount - 1)); i++)
                                {
                                    reader.MoveToAttribute(i);

                                    if (reader.Name == "Impuesto")
                                    {


                                        // In a withholding, the amount is expected in the
                                        // attribute right after Impuesto. i is advanced so that
                                        // attribute is read, and the loop's own i++ then skips
                                        // past it.
                                        concepto = reader.Value;
                                        if (concepto == "IVA")
                                        {
                                            i++;
                                            try
                                            {
                                                // MoveToAttribute throws when the index is past the
                                                // last attribute. The catch then steps back two
                                                // positions, so the reader rests on an earlier
                                                // attribute, and restores i.
                                                reader.MoveToAttribute(i);
                                            }
                                            catch (Exception es)
                                            {
                                                i--;
                                                i--;
                                                reader.MoveToAttribute(i);
                                                i++;
                                                i++;

                                            }

                                            // The amount is taken only if the attribute reached is
                                            // named Importe; otherwise IvaReten keeps its previous
                                            // value.
                                            if (reader.Name == "Importe")
                                            {
                                                IvaReten = Convert.ToDouble(reader.Value);
                                            }

                                        }

                                        if (concepto == "ISR")
                                        {
                                            i++;
                                            try
                                            {
                                                reader.MoveToAttribute(i);
                                            }
                                            catch (Exception es)
                                            {
                                                i--;
                                                i--;
                                                reader.MoveToAttribute(i);
                                                i++;
                                                i++;

                                            }

                                            if (reader.Name == "Importe")
                                            {
                                                // The same lookup as for IVA, storing the ISR
                                                // withholding in IsrReten.
                                                IsrReten = Convert.ToDouble(reader.Value);
                                            }

                                        }

                                    }
                                }


                            }

                            break;
                    }
                }

            }
            catch (Exception es)
            {
                // Any read or conversion error ends the parse at that point, keeping the fields
                // already set, and names the file in a message.
                MessageBox.Show("Error en el file " + archivo2);
            }
            finally { reader.Close(); }

        }

        private void notaCreditoToolStripMenuItem_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Quotes a CSV field only when needed. "a,b" becomes "a,b" wrapped in quotes, and say "hi"
        /// becomes a quoted field with each inner quote doubled. Values without commas, quotes or
        /// line breaks are returned unchanged.
        /// </summary>
        private static string campocsv(string valor)
        {
            if (valor.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return valor;
            return "\"" + valor.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then lets Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
