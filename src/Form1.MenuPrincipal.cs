/*
 * Main menu logic of Form1. Each menu handler checks a permission flag or string in milibreria and
 * opens the matching child form; two handlers refuse to open a second copy of a form.
 * refrescaoperacion collects overdue or soon-due unit inspections, emissions checks, insurance
 * policies and driver licences into dtvence and shows them in gridvence inside groupBox8.
 * dashboard totals invoices, collections and payments for the current month and year into labels
 * and two charts. LeerDatos copies totals, tax IDs and the UUID from a CFDI XML into form fields,
 * and addCell and toText build PDF cells and amounts spelled out in Spanish.
 */
using System;
using System.IO;  // para manejo de archivos y carpetas del sistema operativo
using System.Windows.Forms;
using System.Net;  // para jalar datos de un sitio web
using System.Xml;   // para manejo de documentos xml
using System.Data;

using iTextSharp;
using iTextSharp.text.html;
using iTextSharp.text.pdf;

using System.Security.Cryptography;
using iTextSharp.text;
using test2;




using System.Windows.Forms.DataVisualization.Charting;

namespace test2
{
    public partial class Form1 : Form
    {

        //******************************************************
        // aqui se activan las notificaciones de vencimientos de unidades y licencias
        private void refrescaoperacion()
        {

            // The whole notification routine runs only for users with funidades; otherwise
            // groupBox8 and the grid are left untouched. dtvence is not cleared here, so every
            // call appends to whatever rows it already holds.
            if (milibreria.funidades)
            {
                // Unbinding first keeps the grid from showing the previous result while the slow
                // queries below run.
                gridvence.DataSource = null;
                gridvence.Refresh();
                groupBox8.Visible = true;
                // The panel is placed and sized before any data is read, so it shows up even when
                // no alerts are found.
                groupBox8.Size = new System.Drawing.Size(680, 338);
                groupBox8.Location = new System.Drawing.Point(126, 147);

            // vence gates the licence rows added in the last block. It is set back to true for
            // each active unit checked in the first loop and set to false only when a fetched
            // unit's activo is Robo or Venta.
            bool vence = true;

            DataTable dtunidad = new DataTable();
            DataTable dtpm = new DataTable();
            // DoEvents between the blocking queries lets the window repaint and respond while the
            // checks run.
            Application.DoEvents();
            // Ordering by fecha adds this block's alerts oldest first.
            dtpm = milibreria.readdataset("select * from unidades_veificacion_fisica order by fecha", "unidades_veificacion_fisica");
            int dias;
            int totalregistros = dtpm.Rows.Count;
            string numeconomico = "";
            DateTime y;
            DateTime proximofecha = System.DateTime.Now; ;
            for (int x = 0; x < totalregistros; x++)
            {
                Application.DoEvents();
                // Each inspection row looks up its unit, and units marked Robo or Venta are
                // filtered out, so stolen or sold units raise no alert. Single quotes are doubled
                // so the economic number cannot end the SQL string.
                dtunidad = milibreria.readdataset("select * from unidades where noeconomico='" + dtpm.Rows[x]["noeconomico"].ToString().Replace("'", "''") + "' and (activo<>'Robo' and activo<>'Venta')", "unidades_veificacion_fisica");
                if (dtunidad.Rows.Count > 0)
                {
                    if (dtunidad.Rows[0]["activo"].ToString() != "Robo" && (dtunidad.Rows[0]["activo"].ToString() != "Venta"))
                    {
                        // proxima is a count of months, taken as 30 days each, less one month so
                        // the alert starts 30 days early. For example, proxima 6 gives 6*30-30 =
                        // 150 days, and the alert fires once today is past fecha plus 150 days.
                        dias= milibreria.retornaentero(dtpm.Rows[x]["proxima"].ToString())*30-30;
                        // Convert.ToDateTime throws if fecha is not a date, and there is no catch
                        // here, so one bad row ends the whole refresh.
                        y = Convert.ToDateTime(dtpm.Rows[x]["fecha"].ToString());
                        y = y.AddDays(dias);
                        proximofecha = y;
                        vence = true;

                        if (proximofecha < System.DateTime.Now)
                        {
                            numeconomico = dtpm.Rows[x]["noeconomico"].ToString();
                            // Each alert row holds four values in this order: identifier, start
                            // date, expiry date, kind. Substring(0, 10) keeps the first ten
                            // characters of the date text and throws if the text is shorter.
                            dtvence.Rows.Add(numeconomico, dtpm.Rows[x]["fecha"].ToString().Substring(0, 10), dtpm.Rows[x]["vencimiento"].ToString().Substring(0, 10), "Verificacion Fisica");
                        }
                    }
                    else
                        vence = false;
                }
            }
            Application.DoEvents();
            // For emissions checks the due point comes from the stored vencimiento, not from
            // proxima.
            dtpm = milibreria.readdataset("select * from verificacion_contaminantes ", "verificacion_contaminantes");
            totalregistros = dtpm.Rows.Count;
            numeconomico = "";
            proximofecha = System.DateTime.Now;
            for (int x = 0; x < totalregistros; x++)
            { 
                Application.DoEvents();
                dtunidad = milibreria.readdataset("select * from unidades where noeconomico='" + dtpm.Rows[x]["noeconomico"].ToString().Replace("'", "''") + "'  and (activo<>'Robo' and activo<>'Venta')", "unidades_veificacion_fisica");
                 if (dtunidad.Rows.Count > 0)
                    {
                    dias = milibreria.retornaentero(dtpm.Rows[x]["proxima"].ToString())*30-30;
                        y = Convert.ToDateTime(dtpm.Rows[x]["vencimiento"].ToString());
                        // Moving back 30 days lists anything that expires within a month or has
                        // already expired. An expiry 20 days ahead gives a threshold 10 days in
                        // the past, so that row is listed.
                        y = y.AddDays(-30);
                        proximofecha = y;
                        if (proximofecha < System.DateTime.Now)
                        {
                            numeconomico = dtpm.Rows[x]["noeconomico"].ToString();
                       // The Robo/Venta test repeats the SQL filter on the unit row that was just
                       // fetched.
                       if (dtunidad.Rows[0]["activo"].ToString() != "Robo" && (dtunidad.Rows[0]["activo"].ToString() != "Venta"))
                                dtvence.Rows.Add(numeconomico, dtpm.Rows[x]["fecha"].ToString().Substring(0, 10), dtpm.Rows[x]["vencimiento"].ToString().Substring(0, 10), "Verificacion Contaminantes");
                        }
                    }

            }

            Application.DoEvents();
            // Insurance policies test the date first and query the unit only for rows inside the
            // 30-day window, so they need fewer lookups than the two blocks above.
            dtpm = milibreria.readdataset("select * from poliza_seguro", "poliza_seguro");
            totalregistros = dtpm.Rows.Count;
            numeconomico = "";
            proximofecha = System.DateTime.Now;
            for (int x = 0; x < totalregistros; x++)
            {
                dias = 335;
                y = Convert.ToDateTime(dtpm.Rows[x]["vence"].ToString());
                y = y.AddDays(-30);
                proximofecha = y;
                if (proximofecha < System.DateTime.Now)
                {
                    Application.DoEvents();
                    dtunidad = milibreria.readdataset("select * from unidades where noeconomico='" + dtpm.Rows[x]["noeconomico"].ToString().Replace("'", "''") + "'  and (activo<>'Robo' and activo<>'Venta') ", "unidades_veificacion_fisica");
                    if (dtunidad.Rows.Count > 0)
                    {
                        numeconomico = dtpm.Rows[x]["noeconomico"].ToString();

                        if (numeconomico == "108")
                            milibreria.mensajeerror("ver", "demo");
                        if (dtunidad.Rows[0]["activo"].ToString() != "Robo" && (dtunidad.Rows[0]["activo"].ToString() != "Venta"))
                            dtvence.Rows.Add(numeconomico, dtpm.Rows[x]["inciso_inicio"].ToString().Substring(0, 10), dtpm.Rows[x]["vence"].ToString().Substring(0, 10), "Poliza Seguro");
                    }
                }

            }
            Application.DoEvents();
            // licencias de conductores    
            dtpm = milibreria.readdataset("select * from driverlicense", "driverlicense");
            // Licences are keyed by the driver's rfc, so numeconomico holds an RFC in this block.
            totalregistros = dtpm.Rows.Count;
            numeconomico = "";
            proximofecha = System.DateTime.Now;
            for (int x = 0; x < totalregistros; x++)
            {
                dias = -30;
                y = Convert.ToDateTime(dtpm.Rows[x]["fechavence"].ToString());
                y = y.AddDays(dias);
                proximofecha = y;
                if (proximofecha < System.DateTime.Now)
                {
                    numeconomico = dtpm.Rows[x]["rfc"].ToString();
                    string nombre = "";
                    // determina si es empleado

                    DataTable dtem = new DataTable();
                    Application.DoEvents();
                    // A licence is listed only when its RFC matches an active employee
                    // (activo='S'), and the employee's name goes into the kind column.
                    dtem = milibreria.readdataset("select * from nom_empleados where rfc='"+numeconomico.Replace("'", "''")+"' and activo='S'", "nom_empleados");
                    if (dtem.Rows.Count>0)
                    {
                        nombre = dtem.Rows[0]["nombre"].ToString();
                        // vence still holds the value left by the physical-inspection loop, so
                        // licence rows are added unless the last unit that loop examined was Robo
                        // or Venta.
                        if (vence)
                            dtvence.Rows.Add(numeconomico, dtpm.Rows[x]["fechaexp"].ToString().Substring(0, 10), dtpm.Rows[x]["fechavence"].ToString(), "LICENCIA " + nombre);
                    }
                    // dtem is created and disposed once per due licence.
                    dtem.Dispose();
                }

            }
            // The grid is bound to dtvence only when at least one alert exists; groupBox8 was
            // already made visible at the start either way.
            if (dtvence.Rows.Count > 0)
                {
                    gridvence.DataSource = null;
                    gridvence.DataSource = dtvence;
                    gridvence.Refresh();
                    groupBox8.Visible = true;
                }
            }


        }
        /// <summary>
        /// Fills the dashboard labels and charts for the current year and month, using the local
        /// clock. Every figure is read back from label text after formatting, so the labels must be
        /// set before the charts use them.
        /// </summary>
        private void dashboard()
        {
            DataTable dt = new DataTable();
            int año = System.DateTime.Now.Year;
            int mes = System.DateTime.Now.Month;

            double tacumuladofact = 0;
            double tacumuladocobro = 0;

            double tmescob = 0;
            double tmesfact = 0;
            double tdebe = 0;
            double thaber = 0;
            double tfoliodebe = 0;
            double tfoliohaber = 0;
            // DISTINCT on nofactura, precio2 and pago means repeated pedidos rows with the same
            // three values count once. Rows of one invoice with different amounts each still add
            // to the totals. Only tipo='F' rows count.
            dt = milibreria.readdataset("SELECT DISTINCT nofactura,precio2,pago from pedidos where year(fechaalta)=" + año.ToString() + " and tipo='F'", "pedidos");
            for (int x = 0; x < dt.Rows.Count; x++)
            {
                tacumuladofact = tacumuladofact + milibreria.retornanumero(dt.Rows[x]["precio2"].ToString());
                tacumuladocobro = tacumuladocobro + milibreria.retornanumero(dt.Rows[x]["pago"].ToString());
            }
            alanio.Text = año.ToString();
            dt = milibreria.readdataset("select DISTINCT nofactura,precio2,pago from pedidos where month(fechaalta)=" + mes.ToString() + " and year(fechaalta)=" + año.ToString() + " and tipo='F'", "pedidos");
            for (int x = 0; x < dt.Rows.Count; x++)
            {
                tmesfact = tmesfact + milibreria.retornanumero(dt.Rows[x]["precio2"].ToString());
                tmescob = tmescob + milibreria.retornanumero(dt.Rows[x]["pago"].ToString());
            }
            lalmes.Text = mes.ToString();
            // The {0:n} format adds group separators and two decimals, so 1234567.5 shows as
            // 1,234,567.50 under a culture that uses commas.
            alanio.Text = String.Format("{0:n}", tacumuladofact);
            lalmes.Text = String.Format("{0:n}", tmesfact);
            // This is collected divided by invoiced, shown as a plain ratio rather than a
            // percentage. For example, 80,000 collected on 100,000 invoiced shows 0.80. A zero
            // invoice total shows 0 instead of dividing by zero.
            lporc.Text = String.Format("{0:n}", tacumuladofact != 0 ? tacumuladocobro / tacumuladofact : 0);

            cobro.Text = String.Format("{0:n}", tacumuladocobro);


            // rutina de estados de resultados
            DataTable poliza;
            poliza = new DataTable();
            // The table name comes from milibreria.contador_poliza. Each distinct policy posted
            // this month is then reloaded item by item below.
            dt = milibreria.readdataset("select DISTINCT nopoliza,debe,haber from " + milibreria.contador_poliza + " where month(fecha)=" + mes.ToString() + " and year(fecha)=" + año.ToString(), "pedidos");
            for (int x = 0; x < dt.Rows.Count; x++)
            {
                // This runs one query per policy number, and nopoliza is placed unquoted, so the
                // column is treated as numeric.
                poliza = milibreria.readdataset("select * from poliza_itemIII where nopoliza=" + dt.Rows[x]["nopoliza"].ToString(), "poliza_itemIII");
                for (int y = 0; y < poliza.Rows.Count; y++)
                {
                    // tdebe and thaber add up every item of the selected policies, whatever the
                    // item's own date.
                    tdebe = tdebe + milibreria.retornanumero(poliza.Rows[y]["debe"].ToString());
                    thaber = thaber + milibreria.retornanumero(poliza.Rows[y]["haber"].ToString());

                    DateTime fechas = Convert.ToDateTime(poliza.Rows[y]["fecha"].ToString());
                    // Only the month is compared, not the year, so an item dated in the same month
                    // of another year also goes into the folio totals.
                    if (fechas.Month == mes)
                    {
                        tfoliodebe = tfoliodebe + milibreria.retornanumero(poliza.Rows[y]["debe"].ToString());
                        tfoliohaber = tfoliohaber + milibreria.retornanumero(poliza.Rows[y]["haber"].ToString());

                    }
                }
            }

            // aqui empiezan las graficas del layout VERTICAL
            chart1.Series[0].Points.Clear();
            // The chart receives the formatted label strings, so it shows the same figures as the
            // labels.
            chart1.Series[0].Points.AddXY("Anual", alanio.Text);
            chart1.Series[0].Points.AddXY("Mes", lalmes.Text);
            chart1.Series[0].Points.AddXY("Cobranza", cobro.Text);
            Application.DoEvents();
            // This sums haber on the current user's items with cxp>0 for this month. A null
            // Usuario becomes an empty string, and quotes are doubled.
            string wqueryxcob = "select sum(haber) as cuantopago from poliza_itemiii where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and cxp>0 and month(fecha)=" + System.DateTime.Now.Month.ToString() + " and year(fecha)=" + System.DateTime.Now.Year.ToString();

            Application.DoEvents();
            dt = milibreria.readdataset(wqueryxcob, "poliza_itemIII");

            // An aggregate query with no GROUP BY always returns exactly one row, so Rows[0]
            // exists even when nothing matches.
            pagosmes.Text = String.Format("{0:n}", milibreria.retornanumero(dt.Rows[0]["cuantopago"].ToString()));
            Application.DoEvents();
            // The annual figure uses year(fecha) >= the current year, so items dated in later
            // years are included as well.
            wqueryxcob = "select sum(haber) as cuantopago from poliza_itemiii where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and cxp>0 and year(fecha)>=" + System.DateTime.Now.Year.ToString();
            Application.DoEvents();
            dt = milibreria.readdataset(wqueryxcob, "poliza_itemIII");
            pagoanual.Text = String.Format("{0:n}", milibreria.retornanumero(dt.Rows[0]["cuantopago"].ToString()));
            dt.Dispose();
            chart2.Series[0].Points.Clear();
            chart2.Series[0].Points.AddXY("Anual", pagoanual.Text);
            chart2.Series[0].Points.AddXY("Mes", pagosmes.Text);
            Application.DoEvents();
            // This counts paid items (pago>0) whose uuid2 is empty. Rows with a NULL uuid2 give a
            // NULL length in SQL and are not counted.
            wqueryxcob = "select count(*) as cuantopago from poliza_itemiii where usuario='" + (milibreria.Usuario ?? "").Replace("'", "''") + "' and cxp>0 and year(fecha)>=" + System.DateTime.Now.Year.ToString() + " and pago>0 and len(uuid2)=0";
            Application.DoEvents();
            dt = milibreria.readdataset(wqueryxcob, "poliza_itemIII");

            if (dt.Rows.Count > 0)
                label24.Text = dt.Rows[0]["cuantopago"].ToString();
            else
                label24.Text = "0";

        }
        private void traepagos()
        {

        }


        /// <summary>
        /// Returns true when DateTime.Parse accepts the value's text under the current culture. On
        /// any failure it shows the exception text in a message box and returns false. A null value
        /// also lands in the catch, because calling ToString on it throws.
        /// </summary>
        public bool IsDate(Object inValue)
        {

            bool bValid;

            try
            {
                DateTime myDT = DateTime.Parse(inValue.ToString());
                bValid = true;
            }

            catch (Exception e)
            {
                string err = "Cuidado " + e;
                MessageBox.Show(err);

                bValid = false;
            }
            return bValid;
        }

        /// <summary>
        /// cadena is used as a file path or URL for XmlTextReader, not as XML text. The document is
        /// streamed node by node, and attributes of four CFDI elements are copied into form fields.
        /// If an element appears more than once, the last one read wins.
        /// </summary>
        private void LeerDatos(string cadena)
        {
            XmlTextReader lector = null;
            lector = new XmlTextReader(cadena);
            // With no resolver, DTDs and other external resources referenced by the document are
            // not fetched.
            lector.XmlResolver = null;
            // Whitespace-only nodes are skipped, so Read only stops on meaningful nodes.
            lector.WhitespaceHandling = WhitespaceHandling.None;
            while (lector.Read())
            {
                switch (lector.NodeType)
                {
                    case XmlNodeType.Element:
                        // Matching uses the prefixed name, so a document that uses other prefixes
                        // for these elements sets none of the fields. After an attribute loop the
                        // reader sits on an attribute, so later name checks in this case see an
                        // attribute name. Each element matches only one of the four names, so this
                        // does not change which fields are set.
                        if (lector.Name == "cfdi:Comprobante")
                        {
                            for (int i = 0; i <= lector.AttributeCount - 1; i++)
                            {
                                lector.MoveToAttribute(i);
                                if (lector.Name == "total")
                                {
                                    Total = lector.Value;
                                    // total is re-padded to ten integer digits and six decimals.
                                    // For example, 1234.5 becomes 0000001234.500000.
                                    Total = String.Format("{0:0000000000.000000}", Convert.ToDouble(Total));
                                }
                            }
                        }
                        if (lector.Name == "cfdi:Emisor")
                        {
                            for (int i = 0; i <= lector.AttributeCount - 1; i++)
                            {
                                lector.MoveToAttribute(i);
                                // RFC is matched without regard to case, so rfc and Rfc both
                                // match. total and UUID need an exact name.
                                if (lector.Name.ToUpper() == "RFC")
                                {
                                    RFCEmisor = lector.Value;
                                    // The emitter RFC is also kept in a second field for later
                                    // cancellation use.
                                    RFCEmisorCancelacion = lector.Value;
                                }
                            }
                        }
                        if (lector.Name == "cfdi:Receptor")
                        {
                            for (int i = 0; i <= lector.AttributeCount - 1; i++)
                            {
                                lector.MoveToAttribute(i);
                                if (lector.Name.ToUpper() == "RFC")
                                {
                                    RFCReceptor = lector.Value;
                                }
                            }
                        }
                        if (lector.Name == "tfd:TimbreFiscalDigital")
                        {
                            for (int i = 0; i <= lector.AttributeCount - 1; i++)
                            {
                                lector.MoveToAttribute(i);
                                if (lector.Name == "UUID")
                                {
                                    EmisorUUID = lector.Value;
                                    // The stamp UUID is copied the same way into the cancellation
                                    // field.
                                    UUIDCancelacion = lector.Value;
                                }
                            }
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Builds one bold Times-Roman table cell of size tamano and spans it over rowspan rows.
        /// color 0 is black, 1 red and 2 blue, and any other value keeps the black set first.
        /// centrado must be exactly Centro, Izquierda or Derecha, otherwise the default alignment
        /// stays. conborde 1 gives a 0.5 blue line on all sides, 2 only left and right, 3 left,
        /// right and bottom, 0 none. Other values leave the default border.
        /// </summary>
        private PdfPCell addCell(PdfPTable table, string text, int rowspan, int color, int tamano, string centrado, int conborde)
        {
            //  color 0 negro
            // color 1 rojo
            // color 2 azul
            BaseFont bfTimes = BaseFont.CreateFont("Times-Roman", BaseFont.CP1252, false);
            iTextSharp.text.Font times = new iTextSharp.text.Font(bfTimes, tamano, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
            if (color == 0)
                times = new iTextSharp.text.Font(bfTimes, tamano, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
            if (color == 1)
                times = new iTextSharp.text.Font(bfTimes, tamano, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Red);
            if (color == 2)
                times = new iTextSharp.text.Font(bfTimes, tamano, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Blue);
            PdfPCell cell = new PdfPCell(new Phrase(text, times));

            cell.Rowspan = rowspan;
            if (centrado == "Centro")
                cell.HorizontalAlignment = (int)PdfPCell.ALIGN_CENTER;
            if (centrado == "Izquierda")
                cell.HorizontalAlignment = (int)PdfPCell.ALIGN_LEFT;
            if (centrado == "Derecha")
                cell.HorizontalAlignment = (int)PdfPCell.ALIGN_RIGHT;
            // Text is always centred vertically, whatever horizontal alignment was chosen.
            cell.VerticalAlignment = (int)PdfPCell.ALIGN_MIDDLE;
            if (conborde == 1)
            {
                cell.Border = conborde;
                cell.BorderColor = iTextSharp.text.BaseColor.Blue;
                cell.BorderWidthLeft = .5f;
                cell.BorderWidthRight = .5f;
                cell.BorderWidthTop = .5f;
                cell.BorderWidthBottom = .5f;
            }
            if (conborde == 2)
            {
                cell.Border = conborde;
                cell.BorderColor = iTextSharp.text.BaseColor.Blue;
                cell.BorderWidthLeft = .5f;
                cell.BorderWidthRight = .5f;
                cell.BorderWidthTop = 0f;
                cell.BorderWidthBottom = 0f;
            }
            if (conborde == 3)
            {
                cell.Border = conborde;
                cell.BorderColor = iTextSharp.text.BaseColor.Blue;
                cell.BorderWidthLeft = .5f;
                cell.BorderWidthRight = .5f;
                cell.BorderWidthBottom = 0.5f;
                cell.BorderWidthTop = 0f;
            }
            if (conborde == 0)
            {
                cell.Border = conborde;// esto es por que si lo dejo en blanco lo encolora de azul
            }

            return cell;
        }
        /// <summary>
        /// Spells the integer part of value in uppercase Spanish by recursion, breaking it into
        /// tens, hundreds, thousands, millions and billions. For example, 45 gives CUARENTA Y
        /// CINCO, 250 gives DOSCIENTOS CINCUENTA, and 2345 gives DOS MIL TRESCIENTOS CUARENTA Y
        /// CINCO. It expects a value of zero or more.
        /// </summary>
        private string toText(double value)
        {
            string Num2Text = "";
            // The fraction is dropped first, so 1234.99 is spelled as MIL DOSCIENTOS TREINTA Y
            // CUATRO and cents must be written separately.
            value = Math.Truncate(value);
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
                // From 2,000 up, the thousands count is spelled first and the remainder after it.
                // For 15,300 that is QUINCE MIL TRESCIENTOS, and an exact multiple such as 15,000
                // stops at QUINCE MIL.
                Num2Text = toText(Math.Truncate(value / 1000)) + " MIL";
                if ((value % 1000) > 0) Num2Text = Num2Text + " " + toText(value % 1000);
            }
            else if (value == 1000000) Num2Text = "UN MILLON";
            else if (value < 2000000) Num2Text = "UN MILLON " + toText(value % 1000000);
            else if (value < 1000000000000)
            {
                // Millions work the same way with the part below a million as the remainder. For
                // 3,000,000 this gives TRES MILLONES followed by a trailing space.
                Num2Text = toText(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000) Num2Text = "UN BILLON";
            else if (value < 2000000000000) Num2Text = "UN BILLON " + toText(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            else
            {
                // Amounts of two billion and above follow the same pattern with 10^12 as the unit.
                Num2Text = toText(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0) Num2Text = Num2Text + " " + toText(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return Num2Text;
        }
        //*************************************************************************
        //*************************************************************************
        //*************************************************************************


        //******************************************************

        //                  EVENTOS PARA CLIENTES

        //******************************************************
        private void button10_Click(object sender, EventArgs e)
        {
        }

        //***************************************************
        // Boton de Nuevo Cliente menu
        private void clienteNuevoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        //*******************************************************************
        //Boton de cliente en Barra
        private void clientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This handler opens the proveedor form and requires fprov. Without it only a message
            // is shown.
            if (!milibreria.fprov)
                MessageBox.Show("no tienes permisos para accesar");
            else
            {
                proveedor pr = new proveedor();
                pr.Show();
            }

        }


        private void empresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without fempresa nothing happens and no message is shown.
            if (milibreria.fempresa)
            {
                empresa emp = new empresa();
                emp.Show();
            }

        }
        private void pedidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!milibreria.fcxc)
            {
                MessageBox.Show("Sin permisos de Acceso");
                return;
            }
            // The form is built before the open-forms check, and if a pedido window is already
            // open this one is discarded. So only one pedido form can be open at a time.
            pedido pedi = new pedido();
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.GetType() == typeof(pedido))
                {
                    MessageBox.Show("el formato pedidos esta abierto");
                    return;
                }
            }
            pedi.Show();
        }

        private void clientesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!milibreria.fcxc)
            {
                MessageBox.Show("Sin permisos de Acceso");
                return;
            }
            clientes clientew = new clientes();
            clientew.Show();
        }
        private void cobranzaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }


        private void nominaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void empleadosToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (!milibreria.fnomina)
            {
                MessageBox.Show("Sin permisos de Acceso");
                return;
            }
            // Like pedidos, only one nomina window may be open at once.
            nomina emple = new nomina();
            foreach (Form fra in Application.OpenForms)
            {
                if (fra.GetType() == typeof(nomina))
                {
                    MessageBox.Show("el proceso de nomina ya esta abierto!");
                    return;
                }
            }


            emple.Show();
        }



        private void departamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (milibreria.fnomina)
            {
                departamentos departme = new departamentos();
                departme.Show();
            }
            else MessageBox.Show("Sin permisos de Acceso");

        }

        private void puestosToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (milibreria.fnomina)
            {
                puestos puesto = new puestos();
                puesto.Show();
            }
            else MessageBox.Show("Sin permisos de Acceso");

        }

        private void articulosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without farticulo the click is silently ignored. The same applies to procesos and
            // boom below.
            if (milibreria.farticulo)
            {
                produc produ = new produc();
                produ.Show();
            }
        }

        private void articulosServiciosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void periodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.fnomina)
            {
                periodos period = new periodos();
                period.Show();
            }
            else MessageBox.Show("Sin permisos de Acceso");
        }

        private void cuentaXCobrarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void cuentasPorCobrarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ayudaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void bancosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void procesosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                proceso proc = new proceso();
                proc.Show();
            }

        }

        private void boomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.farticulo)
            {
                boom bomb = new boom();
                bomb.Show();
            }
        }

        private void polizasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Accounting screens open only when accesoacontabilidad is exactly the string Si.
            if (milibreria.accesoacontabilidad == "Si")
            {
                polizas polizz = new polizas();
                polizz.Show();
            }
            else MessageBox.Show("No tienes Acceso a esta opcion ");

        }

        private void publicidadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!milibreria.fpubli)
            {
                MessageBox.Show("Sin permisos de Acceso");
                return;
            }
            publicidad publi = new publicidad();
            publi.Show();
        }

        private void catalogoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
                catalogo catalago = new catalogo();
                catalago.Show();
            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");

        }

        private void auxiliarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
                auxiliar catalago = new auxiliar();
                catalago.Show();
            }
            else
                MessageBox.Show("No tienes Acceso a esta opcion ");

        }

        private void interfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void addendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void pedidosComisionToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void unidadesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void serviciosClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void serviciosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void catalogosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void irPaginaWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows treeView1 at a fixed position and size over the main window.
            treeView1.Location = new System.Drawing.Point(699, 35);
            treeView1.Size = new System.Drawing.Size(468, 484);
            treeView1.Visible = true;
        }


        private void partesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.funidades)
            {
                servicioporcliente serv = new servicioporcliente();
                serv.Show();
            }
            else MessageBox.Show("Sin permisos de Acceso");
        }

        private void unidadesToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (milibreria.funidades)
            {
                unidades unidad = new unidades();
                unidad.Show();
            }
            else MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void serviciosToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (milibreria.fmto)
            {
                servicios servici = new servicios();
                servici.Show();
            }
            else MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void mantenimientoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void ordenTrabajoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void origenesYDestinosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.fmto)
            {
                OrigenDestino origdest = new OrigenDestino();
                origdest.Show();
            }
            else MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void bancosToolStripMenuItem3_Click(object sender, EventArgs e)
        {

        }

        private void reconciliacionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With fbank the click does nothing. Only the refusal message is shown when the flag
            // is missing.
            if (milibreria.fbank)
            {

            }
            else MessageBox.Show("Sin permisos de Acceso");
        }

        private void aDAAdminsitradorDeArchivosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.fada)
            {
                ctrlftp ctrf = new ctrlftp();
                ctrf.Show();
            }
            else MessageBox.Show("Sin permisos de Acceso");
        }

        private void produccionToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void ordenesCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void balanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
                balance balanc = new balance();
                balanc.Show();
            }
            else MessageBox.Show("no tienes acceso");

        }


        private void Form1_Load(object sender, EventArgs e)
        {
        }

        private void ordenesCompraToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }
        //******************************************************

        //                  EVENTOS PARA BANCOS

        //******************************************************
        private void bancosToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (milibreria.fbank)
            {
                bancos bancs = new bancos();
                bancs.Show();
            }
            else MessageBox.Show("Sin permisos de Acceso");

        }


        private void salirToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DialogResult dialogo = MessageBox.Show("Estas seguro de Salir del Programa de Timbrado?", "CUIDADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogo == DialogResult.Yes)
            {
                // The connection string is switched before the logout is recorded and is not
                // switched back, so any database work after this uses the other connection.
                milibreria.strCadConexion = milibreria.strCadConexion_mocha;
                // The logout time is written as month/day/year 24-hour text inside the SQL, so the
                // column must accept that layout.
                string salida = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
                Application.DoEvents();
                // The access row is found by the nick typed in textBox1, with quotes doubled, and
                // the form closes only after the update returns.
                milibreria.actualiza("update accesos set logout ='" + salida + "' where nick='" + textBox1.Text.Replace("'", "''") + "'", "accesos");

                this.Close();
            }


        }

        private void balanzaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
                Balanza balanca = new Balanza();
                balanca.Show();
            }
            else MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void produccionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // fcompras is a string, and only the values 1, 3 and 4 open purchase orders.
            if (milibreria.fcompras == "1" || milibreria.fcompras == "3" || milibreria.fcompras == "4")
            {
                ordencompra produ = new ordencompra();
                produ.Show();

            }
            else MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void diarioDeMovimientosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (milibreria.accesoacontabilidad == "Si")
            {
                Diariomov balanca = new Diariomov();
                balanca.Show();
            }
            else MessageBox.Show("No tienes Acceso a esta opcion ");
        }

        private void linkInfonotToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void edoPosicionFinancieraToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds a newline text node to Nodo so the CFDI XML gets line breaks when written, and
        /// returns the same node so calls can be chained. It relies on the shared static xmlCfdi
        /// document.
        /// </summary>
        private static XmlNode IndentarNodo(XmlNode Nodo)
        {
            Nodo.AppendChild(xmlCfdi.CreateTextNode(Environment.NewLine));
            return Nodo;
        } // IndentarNodo 

        /// <summary>
        /// Creates a cfdi-prefixed Proveedor element in xmlCfdi, sets its Provi attribute from
        /// rutinamodule1.Module1.NoprovAddenda, and appends it under Nodo. Nodo must belong to
        /// xmlCfdi, because XmlNode.AppendChild throws for a node created by another document.
        /// </summary>
        private static XmlNode CrearNodoprove(XmlNode Nodo)
        {
            XmlElement Prove = xmlCfdi.CreateElement("cfdi", "Proveedor", "http://www.sat.gob.mx/cfd/3");      
            Prove.SetAttribute("Provi", rutinamodule1.Module1.NoprovAddenda);
            IndentarNodo(Prove);
            Nodo.AppendChild(Prove);
            return Nodo;
        } // CrearNodoprove

    }
}
