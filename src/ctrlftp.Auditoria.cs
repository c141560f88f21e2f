/*
 * Audits received CFDI invoice XML files against the invoices recorded in the application's
 * database, and supports the diot tax-detail table. The audit in button34_Click loads database
 * records for the scrapini/scrapfin period into dtauditADA. It parses every file in that period's
 * download folder through popxml into dtaudit, marks UUIDs found on both sides, adds paid amounts
 * from poliza_itemIII, and binds both tables to grids with unmatched rows highlighted.
 * button33_Click passes a parameter line to an external download program through a text file.
 * Other handlers save grid rows to diot, query diot by month, edit payment data in a small modal
 * dialog, and search filesxml by cheque text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Collections;
using System.Net.Mail;
using System.Threading.Tasks;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Data.OleDb;
using DataTable = System.Data.DataTable;
using Ionic.Zip;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;

namespace test2
{
    public partial class ctrlftp : Form
    {
        /// <summary>
        /// Escapes text for a single-quoted SQL literal by doubling each apostrophe, and turns null
        /// into an empty string; for example a'b becomes a''b. Grid values, UUIDs and the search
        /// text placed between quotes in this file go through it, while numbers go through
        /// milibreria.retornanumero and are written unquoted.
        /// </summary>
        static string textoSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Saves gridauditoria rows into the diot table, sending one INSERT per row through
        /// insertarmdb. The confirmation message appears only after every row has been sent, and
        /// cnn, opened here, is closed only at the end.
        /// </summary>
        void button22_Click(object sender, EventArgs e)
        {
            string archivo = "c:\\galbelix\\data.mdb";
            OleDbDataAdapter da; OleDbConnection cnn;
            string sentencia = "";
            

            OleDbCommand command = new OleDbCommand();
            OleDbCommand command2 = new OleDbCommand();
            // Jet 4.0 OLE DB connection string for the Access file named in archivo, including its
            // database password.
            string strConexion = "Provider=Microsoft.Jet.OLEDB.4.0;" +"Data Source=" + archivo + ";" + "" + "Jet OLEDB:Database Password=DB_PASSWORD;";
            cnn = new OleDbConnection(strConexion);
            cnn.Open();
            command.Connection = cnn;
            // The loop stops at Rows.Count - 1, so the grid's last row is never written.
            for (int t = 0; t < gridauditoria.Rows.Count - 1; t++)
            {
                // Text cells are quoted and escaped with textoSql, while importe and base are
                // converted by retornanumero and inserted as bare numbers. The grid columns
                // regimenf and fechapago feed the table columns regimen and fecha_pago.
                sentencia = "insert into diot(uuid,rfc,impuesto,tasaocuota,importe,base,fecha,regimen,pago,fecha_pago) values('" + textoSql(gridauditoria.Rows[t].Cells["UUID"].FormattedValue.ToString()) + "','" + textoSql(gridauditoria.Rows[t].Cells["rfc"].FormattedValue.ToString()) + "','" + textoSql(gridauditoria.Rows[t].Cells["impuesto"].FormattedValue.ToString()) + "','" + textoSql(gridauditoria.Rows[t].Cells["tasaocuota"].FormattedValue.ToString()) +
                "'," + milibreria.retornanumero(gridauditoria.Rows[t].Cells["importe"].FormattedValue.ToString()) + "," + milibreria.retornanumero(gridauditoria.Rows[t].Cells["base"].FormattedValue.ToString()) + ",'" + textoSql(gridauditoria.Rows[t].Cells["fecha"].FormattedValue.ToString()) + "','" +
                textoSql(gridauditoria.Rows[t].Cells["regimenf"].FormattedValue.ToString()) + "','" + textoSql(gridauditoria.Rows[t].Cells["pago"].FormattedValue.ToString()) + "','" + textoSql(gridauditoria.Rows[t].Cells["fechapago"].FormattedValue.ToString()) + "')";
                insertarmdb(sentencia);
            }
            MessageBox.Show("Informacion almacenada...");
            cnn.Close();
        }
        /// <summary>
        /// Asks for a fixed password and then a month number. A cancelled dialog and a wrong entry
        /// both end with the same message, so the month prompt is reached only through OK with the
        /// exact text. Only 1 to 12 is accepted; the distinct order numbers and dates of the
        /// current user's orden_compra rows for that month are then read into seleccionados. Any
        /// other value shows a message.
        /// </summary>
        void button32_Click(object sender, EventArgs e)
        {
            string entrada = "";
            int mes = 0;
            if (milibreria.InputBox("Password", "para insertar xml en ada...", ref entrada, true) != DialogResult.OK || entrada != "CHANGE_ME") { MessageBox.Show("Password incorrecto.."); return; }
           
            if (milibreria.InputBox("Mes", "Que mes operas?", ref entrada, false) == DialogResult.OK)
            {
                mes = milibreria.retornaentero(entrada);
                if (mes >= 1 && mes <= 12)
                {
                    DataTable seleccionados = new DataTable(); Application.DoEvents();
                    seleccionados = milibreria.readdataset("select DISTINCT nopedido,fechaalta from orden_compra where usuario='" + milibreria.Usuario + "' and month(fechaalta)=" + mes.ToString() + " and year(fechaalta)=2025 order by fechaalta", "orden_compra");
                }
                else
                    MessageBox.Show("el dato no es un mes!");
            }
        }

       
        void button33_Click(object sender, EventArgs e)
        {
            string valor = "";
            string passsat = "";            
            DataSet opsat = new DataSet();
            opsat = milibreria.traedataset("SELECT * FROM OPCIONESFE where usuario='" + milibreria.Usuario + "'", "opcionesfe");
            if (opsat.Tables["opcionesfe"].Rows.Count > 0)
            {
                for (int t = 0; t < opsat.Tables["OpcionesFE"].Rows.Count; t++)
                {
                    valor = opsat.Tables["opcionesfe"].Rows[0]["ARCHIVOPFX"].ToString();
                    passsat = opsat.Tables["opcionesfe"].Rows[0]["CONTRASEÑAPFX"].ToString();
                    rutinamodule1.Module1.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + valor;    
                }
            }
            else
            {
                MessageBox.Show("cuidado no hay datos del .cer o .key ");
                return;
            }                       
            string path_absoluto = "c:\\galbelix\\scrap2022\\SATCONLIB.exe";
            // Without the executable, only a warning is shown; nothing is written or launched.
            if (!File.Exists(path_absoluto))
                MessageBox.Show("Cuidado no tienes permiso para uso del Scrap...");
            else
            {                
                string password = passsat;
                // The prompt is pre-filled with the stored .pfx password, and an empty answer is
                // rejected below.
                if (milibreria.InputBox("Password", "cual es la password de acceso al SAT?", ref password, true) != DialogResult.OK) return;
                if (password.Length == 0) { MessageBox.Show("cuidado el password no puede estar vacio"); return; }
                string ruta = @"c:\galbelix\scrap.txt";
                Application.DoEvents();
                // The old file is deleted first, so although the writer below opens it in append
                // mode, the file ends up holding only the line written here.
                if (File.Exists(ruta)) { File.Delete(ruta); }
                // The period covers whole days, from scrapini's text at 00:00:00 through
                // scrapfin's text at 23:59:59.
                string finit = scrapini.Text + " 00:00:00";
                string ffin = scrapfin.Text + " 23:59:59";
                Application.DoEvents();
                StreamWriter rt = new StreamWriter(ruta, true);
                // Fields in order: RFC, company in use, SAT password, start, end, .pfx path, .pfx
                // password, and a fixed marker for the received-invoice audit mode. The program is
                // started with no arguments, so this file is the only input this method prepares
                // for it.
                rt.WriteLine(milibreria.MiRFC + "|" + milibreria.EmpresaEnUso + "|" + password + "|" + finit + "|" + ffin + "|" + rutinamodule1.Module1.filedelpfx + "|" + passsat + "|>RECIBIDAS<Auditoria&");
                rt.Close();                               
                Process scrapper;               
                ProcessStartInfo prosinfo;                
                prosinfo = new ProcessStartInfo("c:\\galbelix\\scrap2022\\SATCONLIB.exe");
                scrapper = new Process();
                scrapper.StartInfo = prosinfo;
                // Start returns at once; no exit code or output is read, so the handler finishes
                // while the program is still running.
                scrapper.Start();
            }
        }
        /// <summary>
        /// Parses one CFDI XML file with a forward-only XmlTextReader and appends one summary row
        /// to dtaudit: path, timbre UUID, total, type, issue date, and pbad.Image as status. Many
        /// form fields and collections are filled as side effects. The whole file is read into a
        /// string first, so no file handle is held while parsing. Only Element nodes are acted on;
        /// each element's attributes are walked by index, with some names matched exactly and
        /// others case-insensitively via ToUpper.
        /// </summary>
        void popxml(String archivo2)
        {
            XmlTextReader textReader = null; int i; int notiene = 0;
            Application.DoEvents();
            textReader = new XmlTextReader(new StringReader(File.ReadAllText(archivo2)));
            // WhitespaceHandling.None makes the reader skip whitespace-only nodes between
            // elements.
            textReader.WhitespaceHandling = WhitespaceHandling.None;

            // Per-file values are reset here: relations, complement data, withholding and traslado
            // totals, the two base lists and the discount. The importe/impuesto lists, the
            // tasaocuota tables and dtInvoice are not cleared here.
            FECHAINICIALPAGO = "";
            milibreria.SerieXML = "";
            string strtasaIva = "";
            string strimpuesto = "";
            string TasaOCuota = "";
            string TipoFactor = "";
            string strimporte = "";
            TotalImpuestosRetenidos = 0;
            TotalImpuestosTrasladados = 0;
            string TipoRelacion = "";
            DoctoRelacionado = "";
            ObjetoImpDR = "";
            string tiporelacionado = "";
            impcomplemento = "";fechacomplemento = "";
            RetencionIVA = 0;
            RetencionISR = 0;
            qvalor = 0;
            MontoIvaFactura = 0;
            arraybase.Clear(); arraybase_retenido.Clear();
            DescuentoFacturaGRID = 0;
            // yatrasladado and yaretencion turn true once a cfdi:Impuestos element carrying the
            // matching total is read. yaobjeto makes only the first concept description reach
            // xmldescripcion.
            double switch_neto = 0; bool estatus = false; bool salirdr = false; bool yatrasladado = false;
            bool yaobjeto = false; bool saliridr = false; bool yaretencion = false;
            while (textReader.Read())
            {
                switch (textReader.NodeType)
                {                    
                    // MoveToAttribute leaves the reader on an attribute, but the next Read() still
                    // moves on to the following node.
                    case XmlNodeType.Element: // The node is an element.
                        if (textReader.Name == "cfdi:Comprobante")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name == "noCertificado")
                                { NoCertificado = textReader.Value; }
                                if (textReader.Name.ToUpper() == "TIPODECOMPROBANTE")
                                {TipodeComprobante = textReader.Value;}
                                if (textReader.Name == "LugarExpedicion")
                                {LugarExpedicion = textReader.Value;}
                                if (textReader.Name.ToUpper() == "FECHA")
                                {
                                    // The first ten characters of Fecha (yyyy-MM-dd) are reordered
                                    // to dd/MM/yyyy: characters 8-9 become the day, 5-6 the month
                                    // and 0-3 the year. Fechacompleta keeps the full timestamp.
                                    FechaEmision = textReader.Value.Substring(0, 10);
                                    Fechacompleta = textReader.Value;
                                    if (FechaEmision.Length >= 10)
                                    {
                                        string Diafac = FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(5, 2) + "/" + FechaEmision.Substring(0, 4);
                                        FechaEmision = Diafac;
                                    }
                                    else
                                    {
                                        MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
                                        return;
                                    }
                                }
                                    // These checks run inside the same attribute loop as Fecha;
                                    // Total and SubTotal are converted by retornanumero into
                                    // TotalFactura and SubtotalFactura.
                                    if (textReader.Name.ToUpper() == "TIPOCAMBIO")
                                    {tipocambio = milibreria.retornanumero(textReader.Value);}
                                    if (textReader.Name.ToUpper() == "FOLIO")
                                    {NumeroFactura = textReader.Value;}
                                    if (textReader.Name.ToUpper() == "SERIE")
                                    {milibreria.SerieXML = textReader.Value;}
                                    if (textReader.Name == "anoAprobacion")
                                    { AnoAprobacion = textReader.Value; }
                                    if (textReader.Name == "FormaPago")
                                    {FormaPago = textReader.Value;}
                                    if (textReader.Name == "MetodoPago")
                                    { MetodoPago = textReader.Value; }
                                    if (textReader.Name.ToUpper() == "SELLO")
                                    {SelloDigital = textReader.Value;}
                                    if (textReader.Name.ToUpper() == "MONEDA")
                                    {monedaxml = textReader.Value;}
                                    if (textReader.Name.ToUpper() == "TOTAL")
                                    {TotalFactura = milibreria.retornanumero(textReader.Value); }
                                    if (textReader.Name.ToUpper() == "SUBTOTAL")
                                    {SubtotalFactura = milibreria.retornanumero(textReader.Value);}
                            }
                        }
                        // Every attribute of cfdi:RegimenFiscal overwrites REGIMENFISCAL, so it
                        // ends with the value of the element's last attribute, whatever its name.
                        if (textReader.Name == "cfdi:RegimenFiscal")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                REGIMENFISCAL = textReader.Value;                              
                            }
                        }
                        if (textReader.Name == "nomina:Nomina")
                        {
                            for (int y = 0; y <= textReader.AttributeCount - 1; y++)
                            {
                                textReader.MoveToAttribute(y);
                                if (textReader.Name == "FechaInicialPago")
                                {FECHAINICIALPAGO = textReader.Value;}
                            }
                        }
                        if (textReader.Name == "cfdi:CfdiRelacionados")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name == "TipoRelacion")
                                {tiporelacionado = textReader.Value;}
                            }
                        }
                        if (textReader.Name == "cfdi:CfdiRelacionado")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                // The related CFDI's UUID is stored in both TipoRelacion and
                                // esnotacredito; the parent element's TipoRelacion attribute goes
                                // to tiporelacionado instead.
                                if (textReader.Name == "UUID")
                                {TipoRelacion = textReader.Value;esnotacredito = TipoRelacion;}
                            }
                        }
                        
                        // For a pago20 related document, IdDocumento, ImpPagado and ObjetoImp fill
                        // DoctoRelacionado, impcomplemento and ObjetoImpDR, and Folio is stored in
                        // fechacomplemento. With several such elements, the last one wins.
                        if (textReader.Name == "pago20:DoctoRelacionado")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name == "IdDocumento")
                                { DoctoRelacionado = textReader.Value; }
                                if (textReader.Name == "Folio")
                                { fechacomplemento = textReader.Value; }
                                if (textReader.Name == "ImpPagado")
                                { impcomplemento = textReader.Value; }
                                if (textReader.Name == "ObjetoImp")
                                { ObjetoImpDR = textReader.Value; }
                            }
                        }
                        // A flag set here stays set for the rest of the file, so Traslado and
                        // Retencion elements read before this point are collected and those after
                        // it are not. For example, two concept-level Traslado elements followed by
                        // an Impuestos with TotalImpuestosTrasladados put two entries into
                        // importe_traslado and arraybase; a later summary Traslado adds none.
                        if (textReader.Name == "cfdi:Impuestos") //leemos los impuestos.
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name == "TotalImpuestosRetenidos")
                                {
                                    TotalImpuestosRetenidos = milibreria.retornanumero(textReader.Value);
                                    yaretencion = true;
                                }
                                if (textReader.Name == "TotalImpuestosTrasladados")
                                {
                                    TotalImpuestosTrasladados = milibreria.retornanumero(textReader.Value);
                                    yatrasladado = true;
                                }
                            }
                        }                                              
                        // Each concept, with or without the cfdi prefix, adds one dtInvoice row:
                        // identifier, quantity, description, unit value, unit and amount. Missing
                        // attributes stay empty, or 0 for the amount.
                        if (textReader.Name == "cfdi:Concepto" || textReader.Name == "Concepto")
                        {
                            string cantidad=""; string claveprod = ""; string unidad = "";
                            string claveuni = ""; string noidentificacion = "";string descripcion="";
                            string valorunitario = "";double importeprod=0;
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name.ToUpper() == "CANTIDAD")
                                    cantidad = textReader.Value;
                                if (textReader.Name == "ClaveProdServ")
                                    claveprod = textReader.Value;
                                if (textReader.Name.ToUpper() == "UNIDAD")
                                    unidad = textReader.Value;
                                if (textReader.Name.ToUpper() == "CLAVEUNIDAD")
                                    claveuni = textReader.Value;
                                if (textReader.Name.ToUpper() == "NOIDENTIFICACION")
                                    noidentificacion = textReader.Value;

                                if (textReader.Name.ToUpper() == "DESCRIPCION")
                                {
                                    descripcion = textReader.Value;
                                    if (yaobjeto == false)
                                    {
                                        xmldescripcion = descripcion;
                                        yaobjeto = true;
                                    }
                                }
                                if (textReader.Name.ToUpper() == "VALORUNITARIO")
                                    valorunitario = textReader.Value;

                                // For nomina files (tipoxml "N"), DescuentoFacturaGRID is
                                // overwritten by each concept's Importe, so it ends with the last
                                // concept's amount; amounts of 100 then 50 leave 50.
                                if (textReader.Name.ToUpper() == "IMPORTE")
                                {
                                    importeprod = milibreria.retornanumero(textReader.Value);
                                    if (tipoxml == "N")
                                    {
                                        DescuentoFacturaGRID = importeprod;
                                    }
                                }
                                if (textReader.Name == "ObjetoImp")
                                { strimpuesto = textReader.Value;}
                                // For tipoxml "E", Descuento values add up in DescuentoFacturaGRID
                                // across concepts (10 and 5 give 15), while DescuentoFactura keeps
                                // only the latest. For other types, Descuento is ignored.
                                if (textReader.Name == "Descuento")
                                {
                                    if (tipoxml == "E")
                                    {
                                        DescuentoFactura = milibreria.retornanumero(textReader.Value);
                                        DescuentoFacturaGRID = DescuentoFacturaGRID + milibreria.retornanumero(textReader.Value);
                                    }
                                }
                            }
                            dtInvoice.Rows.Add(noidentificacion, cantidad, descripcion, valorunitario, unidad, importeprod);
                        }
                        // FolioFiscal and EmisorUUID both take the timbre UUID. EmisorUUID is the
                        // key button34_Click compares with the database, and the second
                        // TimbreFiscalDigital check below sets it again to the same value.
                        if (textReader.Name == "tfd:TimbreFiscalDigital")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name == "FechaTimbrado")
                                {
                                    FechaCertificacion = textReader.Value;
                                }

                                if (textReader.Name == "UUID")
                                {FolioFiscal = textReader.Value;}
                                if (textReader.Name == "noCertificadoSAT")
                                { NoCertificadoSAT = textReader.Value; }
                                if (textReader.Name == "selloSAT")
                                { SelloDigitalSAT = textReader.Value; }
                                if (textReader.Name == "version")
                                { VersionTimbre = textReader.Value; }
                                if (textReader.Name == "UUID")
                                { EmisorUUID = textReader.Value; }
                            }
                        }
                        if (textReader.Name == "cfdi:Emisor")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name.ToUpper() == "NOMBRE")
                                {EmisorNombre = textReader.Value;}
                                if (textReader.Name.ToUpper() == "RFC")
                                {EmisorRfc = textReader.Value;}
                            }
                        }
                        // For a pago10 related document, Folio and IdDocumento go to
                        // foliofacturarelacionada and idrelacionado.
                        if (textReader.Name == "pago10:DoctoRelacionado")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name.ToUpper() == "FOLIO")
                                { foliofacturarelacionada = textReader.Value; }
                                if (textReader.Name.ToUpper() == "IDDOCUMENTO")
                                { idrelacionado = textReader.Value; }
                            }
                        }

                        if (textReader.Name == "cfdi:Receptor")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name.ToUpper() == "NOMBRE")
                                {NombreReceptor = textReader.Value;}
                                if (textReader.Name.ToUpper() == "RFC")
                                {RFCReceptor = textReader.Value;}
                            }
                        }
                        if (textReader.Name == "tfd:TimbreFiscalDigital")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name == "UUID")
                                { EmisorUUID = textReader.Value; }
                            }
                        }
                        // While yatrasladado is false, each Traslado's importe, impuesto and base
                        // are appended to the parallel lists importe_traslado, impuesto_traslado
                        // and arraybase. A row of strtasaIva and TipoFactor is added to
                        // tasaocuota_traslado for every Traslado; after the flag is set, that row
                        // repeats the last values collected.
                        if (textReader.Name == "cfdi:Traslado" || textReader.Name == "Traslado")
                        {
                            string _impues = "";
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                
                                if (yatrasladado == false)
                                {
                                    if (textReader.Name.ToUpper() == "IMPORTE")
                                    {
                                        MontoIvaFactura=Convert.ToDouble(textReader.Value);
                                        if (yatrasladado == false)
                                            importe_traslado.Add(MontoIvaFactura);
                                        estatus = false;
                                    }
                                    if (textReader.Name.ToUpper() == "IMPUESTO")
                                    {
                                        _impues = textReader.Value;
                                        if (yatrasladado == false)
                                            impuesto_traslado.Add(_impues);
                                    }
                                        
                                    if (textReader.Name == "TasaOCuota")
                                    {strtasaIva = textReader.Value;}
                                    if (textReader.Name == "TipoFactor")
                                    {TipoFactor = textReader.Value;}
                                    if (textReader.Name == "Base")
                                    {
                                        string _base = textReader.Value;
                                        if (yatrasladado == false)
                                            arraybase.Add(_base);
                                    }
                                }                                
                            }
                            tasaocuota_traslado.Rows.Add(strtasaIva,TipoFactor);
                        }
                        // Works like Traslado: importe (kept as text), impuesto and base are
                        // collected only while yaretencion is false, and TasaOCuota is always
                        // updated. Each Retencion adds a tasaocuota_retenido row pairing its
                        // TasaOCuota with the TipoFactor last seen in a Traslado.
                        if (textReader.Name == "cfdi:Retencion" || textReader.Name == "Retencion")
                        {
                            for (i = 0; i <= textReader.AttributeCount - 1; i++)
                            {
                                textReader.MoveToAttribute(i);
                                if (textReader.Name.ToUpper() == "IMPORTE")
                                {if (yaretencion == false) importe_retenido.Add(textReader.Value);}
                                if (textReader.Name.ToUpper() == "TOTALIMPUESTOSTRASLADADOS")
                                {notiene = 1;}
                                if (textReader.Name.ToUpper() == "IMPUESTO")
                                {
                                    string _impues = textReader.Value;
                                    if (yaretencion == false)
                                        impuesto_retenido.Add(_impues);
                                }                                   
                                if (textReader.Name == "TasaOCuota")
                                {TasaOCuota= textReader.Value;}
                                if (textReader.Name == "Base")
                                {
                                    string _base = textReader.Value;
                                    if (yaretencion == false)                                    
                                        arraybase_retenido.Add(_base);
                                }                                    
                                }
                            tasaocuota_retenido.Rows.Add(TasaOCuota,TipoFactor);
                        }                                                                                                                                                                           
                        break;
                    case XmlNodeType.Attribute:
                        break;
                    case XmlNodeType.Text:
                        break;
                    case XmlNodeType.EndElement:
                        break;
                }
            }
            // The status column starts as pbad.Image; button34_Click replaces it with pok.Image
            // when the UUID is also found in the database.
            dtaudit.Rows.Add("0",archivo2,EmisorUUID,TotalFactura,TipodeComprobante,FechaEmision,pbad.Image);
        }
        /// <summary>
        /// Runs the period audit after a confirmation prompt. The busy image and tab control are
        /// restored both on a cancelled prompt and when the folder is missing, while panel5 stays
        /// visible until button35_Click hides it.
        /// </summary>
        void button34_Click(object sender, EventArgs e)
        {
            panel5.Visible = true;
            tabControl1.Enabled = false;
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            string entrada = "";
            string msg = "para ejecutar auditoria, primero deberas de bajar los xml con boton Scrap Recibidos Auditoria, este comparara el periodo los xml trabajados, te entregara un reporte de las diferencias de los XML!";
            if (milibreria.InputBox("Cuidado", msg, ref entrada, false) == DialogResult.OK)
            {
                // scrapini.Text is read as dd/MM/yyyy: characters 6-9 give the year folder and
                // characters 3-4, passed through retornaentero, give the month folder, under the
                // RFC's recibidas tree and an auditoria subfolder.
                string port2 = "C:\\buzon\\" + milibreria.MiRFC + "\\recibidas\\" + scrapini.Text.Substring(6, 4) + "\\" + milibreria.retornaentero(scrapini.Text.Substring(3, 2)).ToString() + "\\auditoria";
                DataTable egreso = new DataTable(); dtauditADA.Clear(); dtaudit.Clear();
                // checafechamex leaves its result in milibreria.fechamex, so each value must be
                // read right after its own call before the next call replaces it.
                string f1 = scrapini.Text; milibreria.checafechamex(f1); f1 = milibreria.fechamex;
                string f2 = scrapfin.Text; milibreria.checafechamex(f2); f2 = milibreria.fechamex;
                string cmdtxt = "select id,nombrefile,uuid,monto,tipo,fechafac from filesxml where fechafac>='" + f1 +
                    "' and fechafac<='" + f2 + "'";
                egreso = milibreria.readdataset(cmdtxt, "");
                // Every database row starts with pbad.Image as status and 0 as paid amount.
                for (int t = 0; t < egreso.Rows.Count; t++)
                    dtauditADA.Rows.Add(egreso.Rows[t]["id"].ToString(), egreso.Rows[t]["nombrefile"].ToString(), egreso.Rows[t]["uuid"].ToString(), egreso.Rows[t]["monto"].ToString(), egreso.Rows[t]["tipo"].ToString(), egreso.Rows[t]["fechafac"].ToString(), pbad.Image,0);
                port2 = port2 + "\\";
                // The database rows were loaded before this check, so with no folder dtauditADA
                // already holds the period's records but the grids are not rebound.
                if (!Directory.Exists(port2))
                {
                    milibreria.mensajeerror("Cuidado", "No existen los archivos para auditar!");
                    tabControl1.Enabled = true;
                    ocupado.Image = test2.Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    return;
                }
                    DirectoryInfo dir = new DirectoryInfo(port2);
                    // GetFiles returns every file in the folder whatever its extension, and each
                    // one is handed to popxml as XML.
                    FileInfo[] ficherosDir = dir.GetFiles();
                    String ruta = port2;
                    foreach (FileInfo fichero in ficherosDir)
                        popxml(fichero.FullName);
                    // Two passes of nested loops mark matches, so the cost grows with the product
                    // of the two row counts. Each database row whose UUID appears among the parsed
                    // files is marked, then each parsed file whose UUID appears in the database.
                    // UUIDs are compared in upper case, and unmatched rows keep pbad.Image.
                    for (int i = 0; i < dtauditADA.Rows.Count; i++)
                    {
                        for (int x = 0; x < dtaudit.Rows.Count; x++)
                        {
                            if (dtauditADA.Rows[i]["UUID"].ToString().ToUpper() == dtaudit.Rows[x]["UUID"].ToString().ToUpper())
                            {
                                dtauditADA.Rows[i]["status"] = pok.Image;
                            }
                        }
                    }
                    for (int x = 0; x < dtaudit.Rows.Count; x++)
                    {
                        for (int i = 0; i < dtauditADA.Rows.Count; i++)
                        {
                            if (dtauditADA.Rows[i]["UUID"].ToString().ToUpper() == dtaudit.Rows[x]["UUID"].ToString().ToUpper())
                            {
                                dtaudit.Rows[x]["status"] = pok.Image;
                            }
                        }
                }
                DataTable bustt = new DataTable();
                for (int i = 0; i < dtauditADA.Rows.Count; i++)
                {
                    // The paid amount is the sum of haber over poliza_itemIII lines with the same
                    // UUID (compared in upper case) and cxp above zero. An aggregate over no lines
                    // still returns one row with a null total, which is handed to retornanumero.
                    bustt = milibreria.readdataset("select sum(haber) as total from poliza_itemIII where UPPER(uuid)='" + textoSql(dtauditADA.Rows[i]["UUID"].ToString().ToUpper()) + "' and cxp>0", "");
                    if (bustt.Rows.Count > 0)
                        dtauditADA.Rows[i]["pago"] = milibreria.retornanumero( bustt.Rows[0]["total"].ToString() ) ;
                }
                // Both tables are bound only after marking and paid amounts are final, so the
                // loops below read finished values through the grids.
                gridpolar.DataSource = dtauditADA;
                Gridsat.DataSource = dtaudit;
                int contapoli = 0; int xpagados = 0;
                // Rows whose status cell compares equal, with ==, to pbad.Image are painted
                // GreenYellow and counted as differences; rows with a positive pago are counted as
                // paid.
                for (int x = 0; x < gridpolar.Rows.Count; x++)
                {
                    if (gridpolar.Rows[x].Cells["status"].FormattedValue == pbad.Image)
                    {
                        gridpolar.Rows[x].DefaultCellStyle.BackColor = Color.GreenYellow;
                        contapoli = contapoli + 1;
                    }
                    if (milibreria.retornanumero(gridpolar.Rows[x].Cells["pago"].FormattedValue.ToString()) > 0)
                        xpagados = xpagados + 1;
                }
                // Rows.Count - 1 leaves the grid's last row out of the reported file count.
                label65.Text = "Imterpretacion, se encontro " + contapoli.ToString() + " diferencias entre los XML de EvsaRel a los bajados del SAT se localizaron " + (gridpolar.Rows.Count - 1).ToString() + " XML y pagados son " + xpagados.ToString();
                contapoli = 0;
                // The same count is run for the downloaded-file side; contapoli was reset just
                // above, so the two labels report separate totals.
                for (int x = 0; x < Gridsat.Rows.Count; x++)
                {
                    if (Gridsat.Rows[x].Cells["status"].FormattedValue == pbad.Image)
                    {
                        Gridsat.Rows[x].DefaultCellStyle.BackColor = Color.GreenYellow;
                        contapoli = contapoli + 1;
                    }
                }
                label66.Text = "Imterpretacion, Rensaren encontro " + contapoli.ToString() + " diferencias entre los XML del SAT con EvsaRel";
            }
            tabControl1.Enabled = true;
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        void button35_Click(object sender, EventArgs e)
        {
            panel5.Visible = false;
        }

        void button29_Click(object sender, EventArgs e)
        {
            DataTable buso = new DataTable();
            // Loads diot rows whose fecha falls in the month and year chosen in cbomes and
            // cboanio, both converted through retornaentero, and shows them in griddiot.
            buso = milibreria.readdataset("Select * from diot where month(fecha)=" + milibreria.retornaentero(cbomes.Text).ToString() +" and year(fecha)=" + milibreria.retornaentero(cboanio.Text), "");
            griddiot.DataSource = buso;
            buso.Dispose();
        }

        void ayudaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            groupBox5.Visible = true;
        }

        void button36_Click(object sender, EventArgs e)
        {
            groupBox5.Visible = false;
        }

        /// <summary>
        /// Opens the help page in the default browser when the node labeled Diot is clicked; other
        /// nodes do nothing.
        /// </summary>
        void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if(e.Node.Text == "Diot")
            {
                System.Diagnostics.Process.Start("https://www.help-portal.example/single-blog.html");
            }
        }
        /// <summary>
        /// Loads nomina XML files. tipoxml "N" is read by popxml's concept handling and also
        /// retitles the descuento column below. The grids are bound to dtada, dtimpuestos,
        /// dtadaerror and dt_descuentos only after downmifile finishes, and contador and label27
        /// show the start and end times.
        /// </summary>
        async void nominaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tipoxml = "N";
            Ltipocomprobante.Text = "Nomina";
            dlg.Filter = "Xml | *.xml";
            dlg.Multiselect = true;
            dlg.ShowDialog();
            dtimpuestos.Clear();
            dt_descuentos.Clear();
            if (dlg.SafeFileNames.Length != 0)
            {
                contador.Text = (DateTime.Now).ToShortTimeString();
                muestra();
                // new Task plus Start runs downmifile on a thread-pool thread, so the window keeps
                // processing messages. The await resumes on the UI thread before cierras and the
                // grid binding.
                Task otask = new Task(downmifile);
                otask.Start();
                await otask;
                cierras();
                label27.Text = (DateTime.Now).ToShortTimeString();
                Gridxml.DataSource = dtada;
                gridauditoria.DataSource = dtimpuestos;
                griderror.DataSource = dtadaerror;
                griddescuentos.DataSource = dt_descuentos;
                griddescuentos.Refresh();
                if (tipoxml == "N")
                    griddescuentos.Columns["descuento"].HeaderText = "NOMINA";
                enviarServidorToolStripMenuItem.Enabled = true;
            }
        }
        /// <summary>
        /// Shows a modal dialog with one labeled text box and one labeled date picker; labels come
        /// from titulos[0] and titulos[1], and the text box is pre-filled from valores[0]. Results
        /// are not written back into valores. The text and the picker's text are stored in
        /// memoria_pago and memoria_fecha whichever button closes the form, and the returned
        /// DialogResult tells the caller whether to use them.
        /// </summary>
        private static DialogResult InputBox2date(string title, bool ispassword, ArrayList titulos, ref ArrayList valores)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Label label2 = new Label();
            DateTimePicker dateTimePicker = new DateTimePickerTexto();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = titulos[0].ToString();
            textBox.Text = valores[0].ToString();
            label2.Text = titulos[1].ToString();
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 10, 372, 13);
            textBox.SetBounds(12, 25, 372, 30);
            label2.SetBounds(9, 60, 172, 13);
            dateTimePicker.SetBounds(12, 75, 372, 20);
            dateTimePicker.CustomFormat = "dd-MM-yyyy";
            if (ispassword) textBox.PasswordChar = '*';
            buttonOk.SetBounds(228, 250, 75, 23);
            buttonCancel.SetBounds(309, 250, 75, 23);
            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            label2.AutoSize = true;
            dateTimePicker.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            form.ClientSize = new Size(450, 307);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel, label2, dateTimePicker});
            // The width is at least 400 and grows to fit the first label plus a 10-pixel margin,
            // replacing the 450 set above.
            form.ClientSize = new Size(Math.Max(400, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // AcceptButton and CancelButton make Enter act as OK and Escape as Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            memoria_pago = textBox.Text;
            memoria_fecha = dateTimePicker.Text;
            return dialogResult;
        }
        /// <summary>
        /// Clicking column 0 of a data row opens InputBox2date for that row's UUID; header clicks
        /// have RowIndex -1 and are ignored. On OK, the typed amount goes to the pago cell. The
        /// chosen date is reparsed with Convert.ToDateTime, formatted dd/MM/yyyy and written to
        /// fechapago. These are the cells button22_Click saves as pago and fecha_pago.
        /// </summary>
        void gridauditoria_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                string titulo = "";
                    lasopciones.Clear();
                    lasopciones.Add("Monto Pago"); lasopciones.Add("Fecha Pago");
                    valores.Clear();
                    valores.Add("0"); valores.Add("Fecha Pago");
                    string respu = gridauditoria.CurrentRow.Cells["uuid"].EditedFormattedValue.ToString();
                    if (InputBox2date("Folio:" + respu, false, lasopciones, ref valores) != DialogResult.OK) return;
                        gridauditoria.CurrentRow.Cells["pago"].Value = memoria_pago;
                    gridauditoria.CurrentRow.Cells["fechapago"].Value = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(memoria_fecha));
            }
        }
        /// <summary>
        /// In the Ver column, lists the ivaFactura entries separated by commas (16 and 8 show as
        /// "16,8,"), but only when the current row's id is 1. For any other row, an empty message
        /// box appears.
        /// </summary>
        void gridimpuestos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridimpuestos.Columns[e.ColumnIndex].Name == "Ver")
            {
                string valor = "";
                if (milibreria.retornaentero(gridimpuestos.CurrentRow.Cells["id"].EditedFormattedValue.ToString()) == 1)
                {
                    for (int t = 0; t < ivaFactura.Count; t++)
                        valor = valor + ivaFactura[t].ToString() + ",";
                }
                MessageBox.Show(valor);
            }
        }
        /// <summary>
        /// Nothing is awaited here; procesaexcel is called directly on the UI thread.
        /// </summary>
        async void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            procesaexcel();
        }
        /// <summary>
        /// Searches filesxml for records whose cheque column contains the typed text anywhere,
        /// using LIKE with % on both sides. It fills the directo grid and recalculates through
        /// calcula_RE. The shown count leaves out the grid's last row, and button13 and button14
        /// become visible only after a search is confirmed.
        /// </summary>
        void porFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string buscar = "";
            if (milibreria.InputBox("No Cheque", "Escribe el texto a buscar!", ref buscar, true) == DialogResult.OK)
            {
                ocupado.Image = test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                milibreria.llenargrid(directo, "select * from filesxml where cheque like '%" + textoSql(buscar) + "%'");
                directo.Refresh();
                calcula_RE();
                cuantos.Text = (directo.Rows.Count - 1).ToString();
                ocupado.Image = test2.Properties.Resources.HAPPY;
                button13.Visible = true; button14.Visible = true;
            }
        }
    }
}
