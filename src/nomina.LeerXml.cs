/*
 * Reads payroll CFDI XML files the user picks, takes the receiver attributes from the
 * cfdi:Receptor and nomina12:Receptor elements, and compares them with the nom_empleados row that
 * has the same RFC, asking whether to overwrite that row with the XML values. arriba_xml runs the
 * file dialog and calls descomponexml once per selected file, with the form disabled for the
 * batch. abremdb follows a separate path: it opens an attendance workbook through Excel Interop,
 * turns each data row into a check_in row, and binds check_in to gridasistencia. The remaining
 * handlers react to a regimen grid click and to leaving the vacation-days box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;
using System.Data.SqlTypes;
using System.Drawing.Drawing2D;
using System.Xml;

using System.Windows.Forms.DataVisualization.Charting;
using Excel=Microsoft.Office.Interop.Excel;
using System.Net.Mail;
using System.Net.Mime;
using System.IO;
using System.Runtime.InteropServices;
using Ionic.Zip;
namespace test2
{
    public partial class nomina : Form
    {
        #region Variables y Syncro
        /// <summary>
        /// Streams one XML file forward-only and fills local strings from attributes on matching
        /// elements. Any attribute the file lacks stays "", so it is later compared to the database
        /// value as an empty string.
        /// </summary>
        private void descomponexml(string archivo2)
        {           
            XmlTextReader reader = null;
            int i;
            Application.DoEvents();
            reader = new XmlTextReader(archivo2);
            reader.WhitespaceHandling = WhitespaceHandling.None;
            // These locals belong to one call, so values never carry over between files.
            // NoCertificado is the exception: it is a form member, and the last file processed
            // overwrites it.
            string rfc = "", ee = "", domiciliofiscal = "", regimenfiscal = "", curp = "", numss = "", fec_alta = "";
            string tipocontrato = "", registropatronal = "", tipojornada = "", tiporegimen ="", departamento = "", puesto = "", riesgopuesto = "", periodicidad = "",sdi = "";
            DataTable empleados;
            // Only Element nodes are looked at, and for each one attributes are walked by index
            // with MoveToAttribute, because element names and attribute names are both read
            // through reader.Name.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {                        
                    case XmlNodeType.Element:
                        if (reader.Name == "cfdi:Comprobante")
                        {
                            for (i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);                                
                                if (reader.Name == "noCertificado")
                                {
                                    // The attribute name is matched case-sensitively, so only the
                                    // exact spelling noCertificado is picked up.
                                    NoCertificado = reader.Value;
                                }                                
                            }
                        }
                        if (reader.Name == "cfdi:Receptor")
                        {
                            for (i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);
                                // Only RFC is compared in upper case, so Rfc, rfc and RFC all
                                // match. Every other attribute name must match exactly.
                                if (reader.Name.ToUpper() == "RFC")
                                {
                                    rfc = reader.Value;
                                }
                                if (reader.Name == "Nombre")
                                {
                                    ee = reader.Value;
                                }
                                if (reader.Name == "DomicilioFiscalReceptor")
                                {
                                    domiciliofiscal = reader.Value;
                                }
                                if (reader.Name == "RegimenFiscalReceptor")
                                {
                                    regimenfiscal = reader.Value;
                                }
                            }
                        }
                        // The nomina12 receiver holds the employment data. Only the fields
                        // compared or written further down are kept, apart from sdi, which is
                        // captured here.
                        if (reader.Name == "nomina12:Receptor")
                        {
                            for (i = 0; i <= reader.AttributeCount - 1; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.Name == "Curp")
                                {
                                    curp = reader.Value;
                                }
                                if (reader.Name == "NumSeguridadSocial")
                                {
                                    numss = reader.Value;
                                }
                                if (reader.Name == "FechaInicioRelLaboral")
                                {
                                    fec_alta = reader.Value;
                                }
                                if (reader.Name == "TipoContrato")
                                {
                                    tipocontrato = reader.Value;
                                }
                                if (reader.Name == "Sindicalizado")
                                {
                                    // The Sindicalizado attribute is stored in registropatronal,
                                    // which is then compared with the sindicalizado column and
                                    // written to it.
                                    registropatronal = reader.Value;
                                }
                                if (reader.Name == "TipoJornada")
                                {
                                    tipojornada = reader.Value;
                                }
                                if (reader.Name == "TipoRegimen")
                                {
                                    tiporegimen = reader.Value;
                                }
                                if (reader.Name == "Departamento")
                                {
                                    departamento = reader.Value;
                                }
                                if (reader.Name == "Puesto")
                                {
                                    puesto = reader.Value;
                                }
                                if (reader.Name == "RiesgoPuesto")
                                {
                                    riesgopuesto = reader.Value;
                                }
                                if (reader.Name == "PeriodicidadPago")
                                {
                                    periodicidad = reader.Value;
                                }
                                if (reader.Name == "SalarioBaseCotApor")
                                {
                                    sdi = reader.Value;
                                }
                            }
                        }
                        break;
                }

            }
            Enabled = true;
            empleados = new DataTable();
            
            // The employee is found by RFC alone. If several rows share that RFC, only Rows[0] is
            // used in the comparisons below. An RFC that was never found is looked up as an empty
            // string.
            empleados = milibreria.readdataset("select * from nom_empleados where rfc='" + sqltexto(rfc) + "'", "");
            // With no match, the method only shows the RFC and name from the XML and returns
            // without offering an update.
            if (empleados.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no existe el rfc:" + rfc + "\n Nombre:" + ee);
            }
            else
            {
                // Each mismatch appends one line of the form field XML-value VS db-value.
                // Comparison is exact string equality against the column's ToString(), so
                // differences in format or case also count as mismatches.
                string Warnmsg = "";
                if (ee != empleados.Rows[0]["nombre"].ToString()) Warnmsg = Warnmsg + "diferencia en nombre " + ee + "VS" + empleados.Rows[0]["nombre"].ToString() + "\n";
                if (domiciliofiscal != empleados.Rows[0]["cp"].ToString()) Warnmsg = Warnmsg + "cp " + domiciliofiscal + "VS" + empleados.Rows[0]["cp"].ToString() + "\n";
                if (tiporegimen != empleados.Rows[0]["regimencontratacion"].ToString()) Warnmsg = Warnmsg + "regimen " + tiporegimen + "VS" + empleados.Rows[0]["regimencontratacion"].ToString() + "\n";
                if (curp != empleados.Rows[0]["curp"].ToString()) Warnmsg = Warnmsg + "curp " + curp + "VS" + empleados.Rows[0]["curp"].ToString() + "\n";
                if (numss != empleados.Rows[0]["imss"].ToString()) Warnmsg = Warnmsg + "imss " + curp + "VS" + empleados.Rows[0]["imss"].ToString() + "\n";
                if (fec_alta != empleados.Rows[0]["fecha_alta"].ToString()) Warnmsg = Warnmsg + "alta " + fec_alta + "VS" + empleados.Rows[0]["fecha_alta"].ToString() + "\n";                
                if (tipocontrato != empleados.Rows[0]["tipocontrato"].ToString()) Warnmsg = Warnmsg + "tipo contrato " + tipocontrato + "VS" + empleados.Rows[0]["tipocontrato"].ToString() + "\n";
                if (registropatronal != empleados.Rows[0]["sindicalizado"].ToString()) Warnmsg = Warnmsg + "sindicalizado " + registropatronal + "VS" + empleados.Rows[0]["sindicalizado"].ToString() + "\n";
                if (tipojornada != empleados.Rows[0]["tipojornada"].ToString()) Warnmsg = Warnmsg + "tipojornada " + tipojornada + "VS" + empleados.Rows[0]["tipojornada"].ToString() + "\n";
                // The prompt starts at N. The update runs only when the dialog returns OK and the
                // text is exactly an uppercase S. Cancel, or any other text, leaves the row
                // unchanged.
                string sw = "N";
                if (milibreria.InputBox("Actualizar", "Quieres Actualizar el Empleado por el XML? S/N:", ref sw, false) == DialogResult.OK)
                {
                    // The busy image is swapped in before the update and back to the other image
                    // afterwards, with Refresh forcing a repaint because the UI thread stays busy.
                    ocupado.Image = test2.Properties.Resources.loader_white;
                    ocupado.Refresh();
                    if (sw == "S")
                    {
                        // Writes nombre, cp, regimencontratacion, curp, imss, tipocontrato,
                        // sindicalizado and tipojornada for every row with this RFC. Each value
                        // passes through sqltexto before it is concatenated into the statement.
                        milibreria.actualiza("update nom_empleados set nombre='" + sqltexto(ee) + "',cp='" + sqltexto(domiciliofiscal) + "',regimencontratacion='" + sqltexto(tiporegimen) + "',curp='" + sqltexto(curp) + "',imss='" + sqltexto(numss) + "',tipocontrato='" + sqltexto(tipocontrato) + "',sindicalizadO='" + sqltexto(registropatronal) + "',tipojornada='" + sqltexto(tipojornada)  + "' where rfc='" + sqltexto(rfc) + "'","nom_empleados");                        
                    }
                    ocupado.Image = test2.Properties.Resources.HAPPY;
                    ocupado.Refresh();
                }
            }
        }

        private void arriba_xml(string qwildcard, Boolean todo)
        {
            OpenFileDialog file = new OpenFileDialog();            
            file.Filter = qwildcard;
            file.Multiselect = todo;
            file.ShowDialog();
            // The form is disabled while files are processed, although descomponexml sets Enabled
            // back to true at the end of each file.
            Enabled = false;
            int j = 0;
            string nomarchi = "";

                // Makes sure a per-user folder named after milibreria.Usuario exists before any
                // file is read.
                if (!Directory.Exists(@"c:\galbelix\XMLFILES\" + milibreria.Usuario))
                {
                    Directory.CreateDirectory(@"c:\galbelix\XMLFILES\" + milibreria.Usuario);
                }
           
            // SafeFileNames and FileNames share their order, so counter j picks the full path that
            // matches each short name. For example, with three files selected, j runs 0, 1, 2.
            foreach (string safeFileName in file.SafeFileNames)
            {
                if (safeFileName != null)
                {
                    nomarchi = file.FileNames[j].ToString();
                    Application.DoEvents();
                    descomponexml(nomarchi);
                    j = j + 1;
                }                                                  
            }
            Enabled = true;
            MessageBox.Show("terminado...");
        }

        
        private void leerXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            arriba_xml("Xml|*.xml", true);
        }

        private void gridregimen_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void gridregimen_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // Copies the regimen name and code from the clicked row into the two text boxes before
            // tocfdi runs. DoEvents lets the boxes repaint, then the selection panel is hidden.
            regimensele.Text = gridregimen.CurrentRow.Cells["regimen"].EditedFormattedValue.ToString();
            coderegimen.Text = gridregimen.CurrentRow.Cells["coderegimen"].EditedFormattedValue.ToString();
            Application.DoEvents();
            tocfdi("ver2", "");
            Application.DoEvents();
            groupBox14.Visible = false;
        }

        /// <summary>
        /// Fills the check_in table from the first sheet of one chosen workbook. Each data row
        /// becomes either an absence row or an attendance row with an hour difference.
        /// </summary>
        private void abremdb()
        {
            OpenFileDialog file = new OpenFileDialog();
            file.Filter = "XLSX|*.xlsx";
            file.Multiselect = false;
            file.ShowDialog();
            string fname, ff, fechaasistencia = "", nombre = "";
            string checkin = "";
            string j = "";
            string nscc="", mscc="", fnacmm="", rfcscc="";
            string nom="";
            string proveedor="";
            string atencion ="",asunto="";
           
            // check_in is cleared first, so each run replaces the grid contents instead of adding
            // to them.
            check_in.Clear();           
            foreach (string nArchivo in file.SafeFileNames)
            {
                ff = nArchivo.ToString();
                if (ff != null)
                {
                    // Multiselect is off, so FileNames[0] is the single chosen file and the loop
                    // runs at most once.
                    fname = file.FileNames[0].ToString();
                    Microsoft.Office.Interop.Excel.Application appxl = new Microsoft.Office.Interop.Excel.Application();                    
                    Microsoft.Office.Interop.Excel.Workbook workbook = appxl.Workbooks.Open(fname);
                    Microsoft.Office.Interop.Excel._Worksheet t = workbook.Sheets[1];
                    Microsoft.Office.Interop.Excel.Range excelRange = t.UsedRange;
                    // Data starts at row 4 of the used range and column 2, so the switch never
                    // reaches case 1. Columns 2, 3, 10, 11 and 12 feed nombre, atencion, rfcscc,
                    // mscc and asunto. The other columns go into nom, which each later column
                    // overwrites.
                    for (int i = 4; i <= excelRange.Rows.Count; i++)
                    {
                        for (int k = 2; k <= excelRange.Columns.Count; k++)
                        {
                            // Empty cells are skipped without resetting the variable, so a blank
                            // cell keeps the value read from the previous row.
                            if (excelRange.Cells[i, k] != null && excelRange.Cells[i, k].Value2 != null)
                            {
                                j = excelRange.Cells[i,k].Value2.ToString();
                                switch (k)
                                {
                                   case 1:
                                        nom = j;
                                        break;
                                   case 2:
                                        nombre = j;
                                        break;
                                   case 3:
                                        atencion = j;
                                        break;
                                    case 4:
                                        nom = j;
                                        break;
                                    case 5:
                                        nom = j;
                                        break;
                                    case 6:
                                        nom = j;
                                        break;
                                    case 7:
                                        nom = j;
                                        break;
                                    case 8:
                                        nom = j;
                                        break;
                                    case 9:
                                        nom = j;
                                        break;
                                    case 10:
                                        rfcscc = j;
                                        break;
                                    case 11:
                                        mscc = j;
                                        break;
                                    case 12:
                                        asunto = j;
                                        break;
                                }
                            }
                        }
                        checkin = nombre + " " + atencion;                        
                        // When column 11 converts to the integer 1, the row is added as Falta with
                        // empty date fields and a difference of 0.
                        if (milibreria.retornaentero(mscc)==1)
                        {
                            proveedor = "Falta";
                            check_in.Rows.Add(new object[] { checkin, rfcscc ,proveedor,"","","0"});
                        }
                        else
                        {
                            string restoasunto = asunto;
                            string campo = "";
                            nscc = "";
                            fnacmm = "";
                            fechaasistencia = "";
                            bool db = true;
                            int x;
                            int numcampo = 0;
                            char[] separadores = { ',' };
                            proveedor = "Asistencia";
                            // Splits asunto on commas. The text before the first comma becomes
                            // fnacmm, and once the remainder holds no further comma, its first 8
                            // characters become fechaasistencia. Traced with P,Q,R: the first pass
                            // gives fnacmm P and leaves Q,R; the second pass leaves R, so
                            // fechaasistencia is the first 8 characters of R.
                            while (db)
                            {
                                x = restoasunto.IndexOfAny(separadores);
                                // A comma at index 0 or no comma at all ends the loop at once.
                                // fnacmm then stays empty and the row is dropped by the length
                                // check below.
                                if (x > 0)
                                {
                                    campo = restoasunto.Substring(0, x);
                                    if (numcampo == 0) fnacmm = campo;
                                    
                                    numcampo = numcampo + 1;
                                    Application.DoEvents();
                                    restoasunto = restoasunto.Substring(x + 1, restoasunto.Length - x - 1);
                                    Application.DoEvents();
                                    if (restoasunto.IndexOfAny(separadores) <= 0)
                                    {
                                        db = false;
                                        // This Substring needs the last field to have at least 8
                                        // characters.
                                        fechaasistencia = restoasunto.Substring(0, 8);
                                    }
                                }
                                else
                                {
                                    db = false;
                                }

                            }
                            // Rows whose first field is shorter than 10 characters are skipped
                            // with continue and get no check_in entry.
                            if (fnacmm.Length < 10) continue;
                            DateTime fNac = DateTime.Parse(fnacmm);
                            DateTime fNac2 = DateTime.Parse(fechaasistencia);
                            TimeSpan ts = new TimeSpan();
                             ts = fNac2 - fNac;
                            // ts.Hours is only the hours part of the difference, from 0 to 23, not
                            // the total number of hours. A gap of 1 day and 3 hours yields 3.
                            int d2 = ts.Hours;
                            check_in.Rows.Add(new object[] { checkin, rfcscc, proveedor, fnacmm, fechaasistencia, d2.ToString()});

                        }
                    }
                    // The workbook is closed without saving, Excel is quit, and the Application
                    // COM object is released. The workbook, sheet and range references are not
                    // released here.
                    workbook.Close(false);
                    appxl.Quit();
                    if (Marshal.IsComObject(appxl)) Marshal.ReleaseComObject(appxl);
                    // Binding happens after all rows are added, so the grid shows the whole sheet
                    // in one refresh.
                    gridasistencia.DataSource = check_in;
                    gridasistencia.Refresh();
                    MessageBox.Show("procedure finish ..... ");
                }
            }
        }

        private void leerAsistenciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abremdb();
        }

        private void tdiasvaca_Leave(object sender, EventArgs e)
        {            
            // Leaving the vacation-days box triggers seekvacaiones with true, so the lookup reruns
            // whenever focus leaves that field.
            seekvacaiones(true);   

        }
        #endregion
    }
}
