/*
 * Runs a purchasing workflow over per-user SQL Server tables. Budget lines for a cost center come
 * from an Excel sheet and are listed in a grid. They are then turned into a numbered requisition,
 * and chosen requisition items become a numbered purchase order, with PDF reports and an email
 * when order prices differ from requisition prices. Handlers share state through form labels: nocc
 * holds the cost center, noreqs the requisition, monto and montooc running totals. A Lavender row
 * background marks selected rows. The expected order is: choose a cost center, load it, generate a
 * requisition, pick it, mark items, then open Generar OC and accept.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net.Mail;
using System.Reflection;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data;
using System.Collections.Generic;
namespace test2
{
    /// <summary>
    /// One form holds all three stages. Handlers read their inputs from the form's controls and the
    /// static per-user table names rather than passing values to one another, so a value shown in a
    /// label is what the next step uses.
    /// </summary>
    public class Budgets : Form
    {
        MenuStrip menuStrip1;
        ToolStripMenuItem configuracionToolStripMenuItem;
        
        ToolStripMenuItem toolStripMenuItem2;
        ToolStripMenuItem importarExcelToolStripMenuItem;
        ToolStripMenuItem catalogosToolStripMenuItem;
        ToolStripMenuItem ayudaToolStripMenuItem;
        ToolStripMenuItem irPaginaWebToolStripMenuItem;
        ToolStripMenuItem paginaVersionProgramaToolStripMenuItem;
        GroupBox groupBox1;
        /// <summary>
        /// Budget lines of the loaded cost center. The designer puts the Selecciona, Cant and
        /// NuevaDescripcion columns first. The requisition builders read the user-typed Cant and
        /// NuevaDescripcion cells alongside the queried cantidad and presupuesto cells.
        /// </summary>
        DataGridView gridbudget;
        ComboBox cbobudget;
        Label label1;
        System.Data.DataTable dtgrid = new System.Data.DataTable();
        /// <summary>
        /// Selected cost center id as text, starting at "0". It is set from cbobudget and pasted
        /// unquoted into SQL, so it must stay numeric; button2_Click refuses to save an order while
        /// it reads 0.
        /// </summary>
        Label nocc;
        ToolStripMenuItem generarOCToolStripMenuItem;
        /// <summary>
        /// Receives each newly generated requisition or order number. The requisition builders read
        /// it back as the noreq of every row they insert, so it must be set before their loops
        /// start.
        /// </summary>
        Label consecutivo;
        Label label2;
        DateTimePicker fecha;
        /// <summary>
        /// Running total of budget rows picked through the Selecciona column. The requisition
        /// builders store it as precio2 on every requisition row they write.
        /// </summary>
        Label monto;
        TextBox diascred;
        Label label23;
        Label label3;
        ComboBox finder;
        Label label8;
        Button button1;
        Label label4;
        /// <summary>
        /// Current requisition number, used by both reports, the order email and the movements
        /// grid. It is set when a requisition is created or clicked in gridreq. The Excel import
        /// also writes row progress text here while it runs.
        /// </summary>
        Label noreqs;
        GroupBox groupBox2;
        DataGridView gridreq;
        GroupBox groupBox3;
        private DataGridView gridmov;
        Label label5;
        DataGridViewImageColumn Selection;
        ToolStripMenuItem generarOCToolStripMenuItem1;
        /// <summary>
        /// Order panel: hidden by the constructor, shown by Generar OC and hidden again by its
        /// Cerrar button.
        /// </summary>
        GroupBox groupBox4;
        TextBox passw;
        Label label6;
        Button button2;
        Label label7;
        ComboBox cbocliente;
        Button button3;
        /// <summary>
        /// Order total. Clicks in gridmov add to it and Generar OC recomputes it; button2_Click
        /// refuses to save while it is 0 and stores it as precio2 on each order row.
        /// </summary>
        Label montooc;
        Label label13;
        Label label12;
        Label label11;
        Label label10;
        TextBox montocred;
        TextBox textBox1;
        internal DateTimePicker DtpFecha;
        ComboBox cboalmacen;
        Label label9;
        /// <summary>
        /// Busy indicator: button2_Click swaps in a loader image before saving and the HAPPY image
        /// after.
        /// </summary>
        PictureBox ocupado;
        /// <summary>
        /// Purchase order number. It becomes the middle four digits of claveoc and the oc value
        /// written back to the movement rows.
        /// </summary>
        Label ocompra;
        Label label14;
        TextBox TC;
        Label label32;
        ComboBox moneda;
        Label label31;
        /// <summary>
        /// Supplier id from cbocliente. It is inserted unquoted into orden_compra, so it stays "0"
        /// until the supplier combo is left with an item selected.
        /// </summary>
        Label nocliente;
        /// <summary>
        /// Shows the composed claveoc of the last saved order.
        /// </summary>
        Label nocode;
        DataGridViewImageColumn dataGridViewImageColumn1;
        DataGridViewImageColumn dataGridViewImageColumn2;
        ToolStripMenuItem reporteToolStripMenuItem;
        ToolStripMenuItem requisicionToolStripMenuItem;
        DataGridViewImageColumn Selecciona;
        DataGridViewTextBoxColumn Cant;
        DataGridViewTextBoxColumn NuevaDescripcion;
        /// <summary>
        /// Recipient of the price-difference email. Generar OC fills it with the manager address,
        /// and leaving the supplier combo then replaces it with that supplier's email. Whichever
        /// ran last wins.
        /// </summary>
        Label emailgere;
        Label label15;
        /// <summary>
        /// Order number quoted in the price-difference email body.
        /// </summary>
        Label newoc;
        Label label16;
        DataGridViewCheckBoxColumn OC;
        DataGridViewTextBoxColumn CantOC;
        DataGridViewTextBoxColumn PrecOC;
        ToolStripMenuItem porCapturaToolStripMenuItem;
        ToolStripMenuItem porPresupuestoOriginalToolStripMenuItem;
        ToolStripMenuItem existenciaAlmacenToolStripMenuItem;
        bool usefisrt = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static initializers run once, the first time Budgets is touched, so milibreria.Usuario
        /// must already be set by then. Every later instance keeps names built from that first
        /// user; user "u1" gives req_u1, Noreq_u1, movreq_u1, reqdesc_u1 and prov_u1.
        /// </summary>
        static String tablarequisition = "req_" + milibreria.Usuario;
        static String tablanorequisition = "Noreq_" + milibreria.Usuario;
        static String tablaMOVnorequisition = "movreq_" + milibreria.Usuario;
        static String tablarequisition_newdesc = "reqdesc_" + milibreria.Usuario;
        static String tablaprov = "prov_" + milibreria.Usuario;
        static String directorio = Application.StartupPath + "\\COMPRAS\\";
        /// <summary>
        /// The tables are created before any query runs, so the combo fills below can read them.
        /// The cost-center combo lists only this user's centers, ordered by id.
        /// </summary>
        public Budgets()
        {
            InitializeComponent();
            creartablas.budget();
            creartablas.requisition(tablarequisition);
            creartablas.norequisition(tablanorequisition);
            creartablas.mov_requisition(tablaMOVnorequisition);
            creartablas.requisition_newdesc(tablarequisition_newdesc);
            creartablas.centrocostos();
            milibreria.llenacombo(cbobudget, "select id,centro from centrocostos where usuario='" + milibreria.Usuario + "' order by id",
             "centrocostos", "id", "centro", 2);

            System.Data.DataTable dt = new System.Data.DataTable();
            dt = milibreria.readdataset("SELECT DISTINCT almacen FROM articul_almacen WHERE usuario='" + milibreria.Usuario + "'",
            "articul_almacen");

            // Both warehouse combos bind to the same DataView, so within the form's BindingContext
            // they share one current position. If the query returns no rows neither combo gets a
            // source, and cboalmacen stays empty unless a warehouse is typed, which stops
            // button2_Click at its first check.
            if (dt.Rows.Count > 0)
            {
                finder.DisplayMember = "Todos";
                finder.DataSource = dt.DefaultView;
                // Setting DisplayMember after DataSource is what makes the combos show the almacen
                // column.
                finder.DisplayMember = "almacen";


                cboalmacen.DisplayMember = "Todos";
                cboalmacen.DataSource = dt.DefaultView;
                cboalmacen.DisplayMember = "almacen";
            }
            dt.Dispose();
            // The order panel stays hidden until Generar OC is used.
            groupBox4.Visible = false;
            // Suppliers are listed by name, with noprov as the value that cbocliente_Leave later
            // copies into nocliente.
            milibreria.llenacombo(cbocliente, "select noprov,nombre from " + tablaprov + " where usuario='" + milibreria.Usuario + "' order by nombre", "proveedores", "noprov", "nombre", 2);

        }


        /// <summary>
        /// Reloads the two upper grids for the cost center in nocc. First come this user's budget
        /// lines, then the distinct requisitions stored for that cost center, one row per noreq,
        /// nick, user and precio2 combination.
        /// </summary>
        void velinea()
        {
            milibreria.llenargrid(gridbudget, "select codigo,descripcion,presupuesto,cantidad,requis,consecutivo,oc from budget where usuario='" +
              milibreria.Usuario + "' and cc=" + nocc.Text);

            milibreria.llenargrid(gridreq, "select DISTINCT noreq,nick,usuario,precio2 from " + tablarequisition + " where usuario='" + milibreria.Usuario + "' and cc=" + nocc.Text);
        }

        /// <summary>
        /// Salir menu item: closes the form.
        /// </summary>
        private void configuracionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void importarExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Imports budget lines from the first worksheet of an .xlsx file into the budget table for
        /// the cost center selected in cbobudget. A fixed password typed into an InputBox is
        /// required first. Each data row becomes one insert, and a failed insert is reported but
        /// does not stop the import.
        /// </summary>
        private void importarExcelToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

            string titulo = "";
            // InputBox hands the typed text back through titulo. Cancelling, or typing anything
            // other than the expected text, ends the method before the file dialog opens.
            if (milibreria.InputBox("PASSWORD", "Favor de escribir el password de acceso", ref titulo, true) ==
               DialogResult.OK)
            {
                if (titulo != "Budgets")
                {
                    MessageBox.Show("cuidado no es el password de UPLOAD");
                    return;
                }

            }
            else
            {
                return;
            }

            OpenFileDialog of = new OpenFileDialog();
            of.Filter = "XLSX|*.xlsx";
            of.Multiselect = false;
            DialogResult respuesta;
            String directorio, archivo, archivo2, imagenes;

            // The dialog result is not consulted. After a cancel, SafeFileNames is empty, so the
            // loop body never runs and only the final message appears.
            respuesta = of.ShowDialog();
            directorio = of.InitialDirectory;

            String carga;

            String qcodigo = "";
            String qdes = "";
            String quni = "";
            String qcant = "";
            String qpre = "";
            String qinx = "";
            String sql = "";

            // checafechamex leaves its result in milibreria.fechamex instead of returning it, so
            // each call must be followed by reading that field before the next call overwrites it.
            // f1 is the date from the fecha picker and f2 is today.
            String f1 = fecha.Text;
            milibreria.checafechamex(f1);
            f1 = milibreria.fechamex;
            String f2 = System.DateTime.Now.ToShortDateString();
            milibreria.checafechamex(f2);
            f2 = milibreria.fechamex;
            String cuantos = "";
            String qsol = "";
            String qreq = "";
            String qcredito = "";
            String qdias = "";
            String qlin = "";
            foreach (string name1 in of.SafeFileNames)
            {
                // Multiselect is off, so the loop runs at most once and FileNames[0] is the chosen
                // workbook.
                carga = of.FileNames[0].ToString();
                Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();

                Microsoft.Office.Interop.Excel.Workbook workbook = excelApp.Workbooks.Open(carga, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                          Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                Microsoft.Office.Interop.Excel.Worksheet workSheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets.get_Item(1);
                Microsoft.Office.Interop.Excel.Range range = workSheet.UsedRange;
                string myStringValue = "";
                // Row 1 is taken as headers, so data starts at row 2 and runs to the last used
                // row.
                for (int rowCnt = 2; rowCnt <= range.Rows.Count; rowCnt++)
                {
                    // Defaults are reset for every row, so an empty cell yields 0 or an empty
                    // string instead of the previous row's value.
                    qcant = "0"; qdes = ""; qpre = "0"; qcodigo = ""; qcredito = "0";
                    for (int colCnt = 1; colCnt <= range.Columns.Count; colCnt++)
                    {
                        if (range.Cells[rowCnt, colCnt] != null && range.Cells[rowCnt, colCnt].Value != null)
                        {
                            Console.Write(range.Cells[rowCnt, colCnt].Value.ToString() + "\t");
                            noreqs.Text = "Registro " + rowCnt.ToString() + " de " + range.Rows.Count.ToString();
                            noreqs.Refresh();
                            ocupado.Refresh();
                            myStringValue = range.Cells[rowCnt, colCnt].Value.ToString();
                            // Column layout: 1 quantity, 2 description, 3 budget price, 4 code, 5
                            // credit amount. Any columns beyond 5 are read but ignored.
                            switch (colCnt)
                            {
                                case 1:
                                    qcant = milibreria.retornanumero(myStringValue).ToString();
                                    break;
                                case 2:
                                    qdes = milibreria.quitaespeciales(myStringValue);
                                    break;
                                case 3:
                                    qpre = milibreria.retornanumero(myStringValue).ToString();
                                    break;
                                case 4:
                                    // The code keeps its text but has single quotes doubled, so it
                                    // survives inside a quoted SQL literal; the description is
                                    // passed through quitaespeciales instead.
                                    qcodigo = myStringValue.Replace("'", "''");
                                    break;
                                case 5:
                                    qcredito = milibreria.retornanumero(myStringValue).ToString();
                                    break;
                                    
                            }


                        }
                    }
                    // The credit amount goes to the real column and noitem is the Excel row minus
                    // one, so Excel row 2 becomes item 1. The cost center comes from
                    // cbobudget.SelectedValue, which must hold a selection or ToString throws.
                    carga = "insert into budget(codigo,descripcion,usuario,cc,presupuesto,real,cantidad,noitem,fecha_solicitud,fechacaptura) values ('" + qcodigo + "','" + qdes +
                                     "','" + milibreria.Usuario + "','" + cbobudget.SelectedValue.ToString() + "'," + qpre + "," + milibreria.retornanumero(qcredito).ToString() + "," + qcant + "," + (rowCnt - 1) +
                                     ",'" + f1 + "','" + f2 + "')";

                    if (milibreria.insertaregistro(carga) != "OK")
                    {
                        MessageBox.Show("Cuidado no se almaceno una cuenta al catalogo " + carga);
                    }

                }
                // Each workbook is closed without saving and Excel is quit once per file.
                workbook.Close(false, Missing.Value, Missing.Value);
                excelApp.Quit();

            }
            MessageBox.Show("Proceso finalizado... ");


        }


        /// <summary>
        /// Copies the chosen cost center id into nocc without reloading the grids. That reload
        /// happens through the Presupuesto menu.
        /// </summary>
        private void cbobudget_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbobudget.SelectedValue == null)
            {
                MessageBox.Show("Cuidado selecciona un centro de costos");
                return;
            }
            nocc.Text = cbobudget.SelectedValue.ToString();
        }

        /// <summary>
        /// Presupuesto menu: syncs nocc with the combo and reloads both upper grids.
        /// </summary>
        private void catalogosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cbobudget.SelectedValue == null)
            {
                MessageBox.Show("Cuidado selecciona un centro de costos");
                return;
            }
            nocc.Text = cbobudget.SelectedValue.ToString();
            velinea();


        }

        private void generarOCToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Click on the Selecciona image column adds the row's budget amount to monto and paints
        /// the row Lavender. The color is the only record that the row was picked. There is no way
        /// to unpick, and monto is not reset here.
        /// </summary>
        private void gridbudget_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.ColumnIndex >= 0)
            {
                if (gridbudget.Columns[e.ColumnIndex].Name == "Selecciona")
                {
                    Double monto1 = 0;



                    // Rows whose requis reads SI (any case) already belong to a requisition, and
                    // the message names the order stored in oc.
                    if (gridbudget.Rows[e.RowIndex].Cells["requis"].FormattedValue.ToString().ToUpper() == "SI")
                    {
                        MessageBox.Show("CUidado ese renglon ya fue adquirido en la oc " +
                          gridbudget.Rows[e.RowIndex].Cells["oc"].FormattedValue.ToString());
                    }
                    else if (gridbudget.Rows[e.RowIndex].DefaultCellStyle.BackColor != System.Drawing.Color.Lavender)
                    {
                        // The row's presupuesto times cantidad is added to monto. For example,
                        // with monto 100, presupuesto 25 and cantidad 4, monto becomes 200.
                        monto1 = milibreria.retornanumero(monto.Text);
                        Double pp = milibreria.retornanumero(gridbudget.Rows[e.RowIndex].Cells["presupuesto"].FormattedValue.ToString());
                        Double ca = milibreria.retornanumero(gridbudget.Rows[e.RowIndex].Cells["cantidad"].FormattedValue.ToString());
                        monto1 = monto1 + (pp*ca);
                        monto.Text = monto1.ToString();
                        gridbudget.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Lavender;
                    }
                    else
                    {
                        MessageBox.Show("Cuidado ese renglon ya fue seleccionado");
                    }


                }
            }
           
        }

        private void button1_Click(object sender, EventArgs e)
        {

            for (int rx = 0; rx < (gridbudget.Rows.Count - 1); rx++)
            {
                if (gridbudget.Rows[rx].Cells["requis"].FormattedValue.ToString().ToUpper() != "SI")
                {

                }

            }

        }

        /// <summary>
        /// Fills the movements grid. For a positive requisition number it joins the movement rows
        /// with their reqdesc rows on noreq and codigo, so an item appears only when a reqdesc row
        /// exists for it, and both descriptions are shown. For zero or less it lists every movement
        /// of this user without the join.
        /// </summary>
        void fillgridmov(int numren)
        {
            if (numren > 0)
                milibreria.llenargrid(gridmov, "select " + tablaMOVnorequisition + ".Cant," + tablaMOVnorequisition + ".Codigo," + tablaMOVnorequisition + ".Descripcion," +
                tablarequisition_newdesc + ".descripcion," + tablaMOVnorequisition + ".Precio," + tablaMOVnorequisition +
                ".ID," + tablaMOVnorequisition + ".NoReq," + tablaMOVnorequisition + ".OC from " + tablaMOVnorequisition + "," + tablarequisition_newdesc + " where " + tablaMOVnorequisition
                + ".noreq=" + numren.ToString() + " and " + tablaMOVnorequisition + ".noreq=" + tablarequisition_newdesc + ".noreq and " + tablaMOVnorequisition +
                ".usuario='" + milibreria.Usuario + "' and " + tablaMOVnorequisition + ".codigo=" + tablarequisition_newdesc + ".codigo");
            else
                milibreria.llenargrid(gridmov, "select Cant,Codigo,Descripcion,Precio,ID,NoReq,OC from " + tablaMOVnorequisition + " where " +
                  "usuario='" + milibreria.Usuario + "'");


        }

        /// <summary>
        /// Click on the Selection image column reads that row's noreq, makes it the current
        /// requisition in noreqs and loads its items into gridmov.
        /// </summary>
        private void gridreq_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.ColumnIndex >= 0)
                if (gridreq.Columns[e.ColumnIndex].Name == "Selection")
                {
                    int row = milibreria.retornaentero(gridreq.Rows[e.RowIndex].Cells["noreq"].FormattedValue.ToString());
                    noreqs.Text = row.ToString();


                    fillgridmov(row);



                }
        }

        /// <summary>
        /// Opens the order panel with the manager's email as recipient. It recomputes montooc from
        /// the Lavender rows of gridmov, so the total shown matches the marked rows even if earlier
        /// clicks were counted differently.
        /// </summary>
        private void generarOCToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            emailgere.Text = milibreria.emailgerente;
            groupBox4.Visible = true;

            Double subtotal, cancl;
            Double acumulado = 0;
            // Rows.Count - 1 skips the grid's trailing new-row placeholder. With two marked rows
            // of precoc 10 × cantoc 3 and 2.5 × 4, montooc becomes 40.
            for (int rx = 0; rx < (gridmov.Rows.Count - 1); rx++)
            {
                if (gridmov.Rows[rx].DefaultCellStyle.BackColor != System.Drawing.Color.Lavender)
                    continue;


                subtotal = milibreria.retornanumero(gridmov.Rows[rx].Cells["precoc"].FormattedValue.ToString());
                cancl = milibreria.retornanumero(gridmov.Rows[rx].Cells["cantoc"].FormattedValue.ToString());
                acumulado = acumulado + (subtotal * cancl);
            }
            montooc.Text = acumulado.ToString();
            cbocliente.Focus();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            groupBox4.Visible = false;
        }
        /// <summary>
        /// Sends a plain-text email listing item price differences between the requisition in
        /// noreqs and the order in newoc. It goes from milibreria.emailcliente to whatever
        /// emailgere shows. Any send failure is only shown in a message box, so the caller carries
        /// on either way.
        /// </summary>
        void otroemail(String diferencias)
        {

            MailMessage correo = new MailMessage();
            correo.From = new MailAddress(milibreria.emailcliente);
            correo.To.Add(emailgere.Text);
            correo.Subject = "Diferencias entre Requisicion y Orden De Compra";
            String comentario = "";
            // The timestamp is converted to UTC and written as dd/MM/yyyy HH:mm:ss. comentario is
            // empty, so the body starts with blank lines and the time.
            correo.Body = "\n\nFecha y hora GMT: " + DateTime.Now.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss") + " \n\n" +
                comentario + "\n\n Hay problemas con la Orden de Compra No. " +
              newoc.Text + " y las Requisiciones No. " + noreqs.Text + " \n\n" + diferencias;
            correo.IsBodyHtml = false;
            correo.Priority = MailPriority.Normal;

            // Server, port, credentials and the SSL flag are fixed here rather than read from
            // configuration.
            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
            smtp.Host = "mail.compras-correo.example";
            smtp.Credentials = new System.Net.NetworkCredential("compras@compras-correo.example", "SMTP_PASSWORD");
            smtp.EnableSsl = false;
            smtp.Port = 587;
            try
            {
                smtp.Send(correo);
                MessageBox.Show("Mensaje enviado satisfactoriamente");


            }
            catch (Exception ERROR)
            {
                MessageBox.Show("ERROR: " + ERROR.Message);
            }


        }
        
    
        /// <summary>
        /// Saves the order. Inputs are checked first, then a new order number is drawn. Each
        /// Lavender row of gridmov becomes an orden_compra row and updates its movement row with
        /// the order data. Price differences are collected from every row and emailed at the end.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

            // Checks run in this order and each stops the save: warehouse chosen, credit days,
            // credit amount, non-zero total, cost center set, password. The two credit boxes are
            // reset to "0" when their check fails.
            if (string.IsNullOrEmpty(cboalmacen.Text))
            {
                MessageBox.Show("Cuidado selecciona el almacen a donde se entregara la mercancia");
                return;
            }
            
            String f1 = DtpFecha.Text;
            milibreria.checafechamex(f1);
            f1 = milibreria.fechamex;
            String f2 = System.DateTime.Now.ToShortDateString();
            milibreria.checafechamex(f2);
            f2 = milibreria.fechamex;
         
            if (!milibreria.validar_texto(diascred))
            {
                MessageBox.Show("Cuidado capturar dias credito ");
                diascred.Text = "0";
                return;
            }
            if (!milibreria.validar_texto(montocred))
            {
                MessageBox.Show("Cuidado capturar monto credito");
                montocred.Text = "0";
                return;
            }
            if (milibreria.retornanumero(montooc.Text) == 0)
            {
                MessageBox.Show("Cuidado las partidas no pueden ser igual a 0");
                return;


            }
            if (milibreria.retornaentero(nocc.Text) == 0)
            {
                MessageBox.Show("Cuidado selecciona el centro de costos a trabajar.");
                return;
            }

            // The panel password must equal a fixed text. It is compared exactly, with case.
            if (passw.Text != "MagicWord")
            {
                MessageBox.Show("no es el password de acceso");
                return;
            }
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();

            int nocomp = 0;
            String consecutivoactivo = "0";
            // The order number comes from an identity insert. The row only carries the user as
            // nick, via a SQL parameter.
            String carga = "Insert into noordencompra(nick) Values(@nick)";
            SqlConnection conexionSql = new SqlConnection(milibreria.strCadConexion);
            try
            { conexionSql.Open(); }
            catch (Exception) { MessageBox.Show("Error al abrir la base de datos NORODENCOMPRA"); }
            SqlCommand sqlComm = new SqlCommand(carga, conexionSql);
            sqlComm.Parameters.AddWithValue("@nick", milibreria.Usuario);
            try
            {
                // @@IDENTITY is read on the same open connection, so it returns the identity
                // generated in this session. That value becomes consecutivo, newoc and ocompra.
                // Any failure here shows the exception and ends the save with the busy image still
                // showing.
                nocomp = Convert.ToInt32(sqlComm.ExecuteNonQuery());
                SqlCommand sqlComm1 = new SqlCommand("select @@IDENTITY", conexionSql);
                consecutivoactivo = Convert.ToString(sqlComm1.ExecuteScalar());
                consecutivo.Text = consecutivoactivo;
                newoc.Text = consecutivoactivo;

                ocompra.Text = consecutivo.Text;

            }
            catch (Exception ex) { MessageBox.Show("ERROR " + ex); return; }
         
            // claveoc is the cost center padded to four digits, the order number padded to four,
            // then month and day without padding. Cost center 7, order 123 on March 5 gives
            // 0007012335.
            String nooc = string.Format("{0:0000}", Convert.ToInt32(nocc.Text)) + string.Format("{0:0000}", Convert.ToInt32(ocompra.Text)) +
             System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString();
            nocode.Text = nooc;
            String mensajeadicional = "";
            // All rows are visited, including unmarked ones. Only Lavender rows are written to the
            // order, but the price comparison below runs on every row.
            for (int m = 0; m < gridmov.Rows.Count; m++)
            {
                if (gridmov.Rows[m].DefaultCellStyle.BackColor == System.Drawing.Color.Lavender)
                {



                    // id is the grid position plus one, so ids can skip numbers when rows in
                    // between are not marked. precio1 is the row's order price and precio2 the
                    // whole order total. The diascred column takes textBox1, the box under the
                    // panel's Dias Credito label. iva is fixed at 0.16, and both cantcliente and
                    // cantidad take cantoc.
                    carga = " Insert into orden_compra(usuario,id,nick,nopedido,nocliente,nombrecliente,tipo,fechaentrega," +
                        "precio1,precio2,fechaalta,diascred,credito,pago,almacen,moneda,paridad,slinea,codigo,descripcion,cantcliente,claveoc,iva,cantidad) " +
                      " Values ('" + milibreria.Usuario + "'," + (m + 1).ToString() + ",'" + milibreria.NickUser + "'," +
                      consecutivoactivo + "," + nocliente.Text + ",'" + cbocliente.Text.Replace("'", "''") + "','B','" + f1 + "'," +
                        milibreria.retornanumero(gridmov.Rows[m].Cells["precoc"].FormattedValue.ToString()) + "," + montooc.Text + ",'" + f2 +
                        "'," + milibreria.retornanumero(textBox1.Text).ToString() + "," + milibreria.retornanumero(montocred.Text).ToString() + ",0,'" + cboalmacen.Text.Replace("'", "''") + "','" + moneda.Text.Replace("'", "''") +
                        "'," + milibreria.retornanumero(TC.Text).ToString() + ",1,'" +
                      gridmov.Rows[m].Cells["codigo"].FormattedValue.ToString().Replace("'", "''") + "','" + gridmov.Rows[m].Cells["descripcion"].FormattedValue.ToString().Replace("'", "''") + "'," +
                      milibreria.retornanumero(gridmov.Rows[m].Cells["cantoc"].FormattedValue.ToString()).ToString() + ",'" + nooc + "'," +
                      ".16," + milibreria.retornanumero(gridmov.Rows[m].Cells["cantoc"].FormattedValue.ToString()).ToString() + ")";

                    if (milibreria.insertaregistro(carga) != "OK")
                        MessageBox.Show("no se almaceno la orden de compra");

                    // The movement row, located by its id cell, records the order number and the
                    // quantity and price actually ordered.
                    milibreria.actualiza("update " + tablaMOVnorequisition + " set oc=" + ocompra.Text + ",cantoc=" + milibreria.retornanumero(gridmov.Rows[m].Cells["cantoc"].FormattedValue.ToString()).ToString() + ",precoc=" + milibreria.retornanumero(gridmov.Rows[m].Cells["precoc"].FormattedValue.ToString()).ToString() + " where id=" +
                       gridmov.Rows[m].Cells["id"].FormattedValue.ToString(), tablaMOVnorequisition);

                }

                // A difference is recorded whenever the requisition price and the order price
                // parse to different numbers. Each one adds the description and both prices,
                // separated by a blank line.
                if (milibreria.retornanumero(gridmov.Rows[m].Cells["precio"].FormattedValue.ToString()) != milibreria.retornanumero(gridmov.Rows[m].Cells["precoc"].FormattedValue.ToString()))
                {
                    mensajeadicional = mensajeadicional + " Partida:" + gridmov.Rows[m].Cells["descripcion"].FormattedValue.ToString() + " costo Req:" +
                    gridmov.Rows[m].Cells["precio"].FormattedValue.ToString() + " Nuevo Costo " + gridmov.Rows[m].Cells["precoc"].FormattedValue.ToString() +
                    "\n\n";

                }


            }
            // The connection is closed before the email is sent, so a slow or failing send does
            // not hold it open.
            sqlComm.Dispose();
            conexionSql.Close();
            if (mensajeadicional.Length > 0)
            {
                otroemail(mensajeadicional);
            }
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
            MessageBox.Show("Orden de Compra Almacenada");
            

        }

        /// <summary>
        /// When the supplier combo loses focus with a selection, its noprov goes into nocliente.
        /// That supplier's row is then read, and its email replaces the recipient in emailgere.
        /// </summary>
        private void cbocliente_Leave(object sender, EventArgs e)
        {
            if (cbocliente.SelectedValue != null)
            {
              

                nocliente.Text = cbocliente.SelectedValue.ToString();

                System.Data.DataTable dtp = new System.Data.DataTable();
                dtp = milibreria.readdataset("select * from " + tablaprov + " where usuario='" + milibreria.Usuario + "' and noprov=" + nocliente.Text + " order by nombre", tablaprov);
                if (dtp.Rows.Count > 0)
                {


                    emailgere.Text = dtp.Rows[0]["email"].ToString();

                }
                dtp.Dispose();
            }
        }
        /// <summary>
        /// Writes a Letter-size PDF of one requisition's movement rows to the user's report folder
        /// and opens it. The PDF shows code, description, cost, quantity, amount and the row's
        /// reqdesc description. A subtotal sums cost times quantity over the listed rows.
        /// </summary>
        void reporte(String numeroreq, String qformato)
        {

            System.Data.DataTable dt = milibreria.readdataset("select * from " + tablaMOVnorequisition +
               " where noreq=" + numeroreq + " and usuario='" + milibreria.Usuario + "' order by id", tablaMOVnorequisition);

            int n;


            Document document;
            String pdfpath, pathimage;
            n = dt.Rows.Count;
            // The empty check comes before Convert.ToInt32 below, so the initial "0" in noreqs
            // ends here instead of reaching the number conversion.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("cuidado nohay datos orden de compra..");
                return;
            }
            document = new Document(PageSize.Letter, 1, 1, 1, 1);
            // The file name is P plus the requisition number padded to six digits; requisition 42
            // gives P000042.pdf. reporteExiste uses the same name, so each report overwrites the
            // other.
            pdfpath = directorio + milibreria.Usuario + "\\P" + string.Format("{0:000000}", Convert.ToInt32(numeroreq)) + ".pdf";
            pathimage = directorio + milibreria.Usuario + "\\logo.jpg";


            // The folders are created before the logo check, so a first run leaves the folders in
            // place and then stops because logo.jpg is missing.
            if (!Directory.Exists(directorio))
            {
                Directory.CreateDirectory(directorio);
            }
            if (!Directory.Exists(directorio + milibreria.Usuario))
            {
                Directory.CreateDirectory(directorio + milibreria.Usuario);
            }
            if (!File.Exists(pathimage))
            {
                MessageBox.Show("cuidado el logo no existe ");
                return;
            }



            try
            {
                // A failure to create the file stream is taken to mean the PDF is still open in a
                // viewer, and the user is asked to close it.
                PdfWriter.GetInstance(document, new FileStream(pdfpath, FileMode.Create));
            }
            catch (Exception)
            {
                MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }

            PdfPCell pdfCell = new PdfPCell(new Phrase("Header spanning 3 columns"));
            document.Open();

            PdfPTable tbl2 = new PdfPTable(1);


            tbl2.HorizontalAlignment = 0;
            tbl2.TotalWidth = 650f;
            tbl2.LockedWidth = true;

            // The logo is loaded from its bytes and scaled to fit 380 by 260 points.
            Image gif = Image.GetInstance(File.ReadAllBytes(pathimage));
            gif.ScaleToFit(380f, 260F);
            gif.SpacingBefore = 330f;
            gif.SpacingAfter = 1f;
            gif.Alignment = Element.ALIGN_CENTER;

            document.Add(gif);

            tbl2 = new PdfPTable(1);
            float[] widths2 = new float[] { 450f };

            tbl2.SetWidths(widths2);

            milibreria.addCell(tbl2, "No Requisicion " + numeroreq, 2, 1, 14, "Izquierda", 0);

            // The heading date comes from the first movement row's fecha and is printed as
            // dd-MM-yyyy.
            String s = dt.Rows[0]["fecha"].ToString();
            DateTime ds = Convert.ToDateTime(s);
            milibreria.addCell(tbl2, "Fecha Alta: " + string.Format("{0:dd-MM-yyyy}", ds), 2, 0, 9, "Derecha", 0);

            milibreria.addCell(tbl2, "Presupuesto de: " + cbobudget.Text, 2, 0, 9, "Izquierda", 0);
            milibreria.addCell(tbl2, "", 2, 0, 9, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 9, "Derecha", 0);

            document.Add(tbl2);


            // The six relative widths split the table; the two description columns get the most
            // room.
            tbl2 = new PdfPTable(6);
            float[] widths1 = new float[] { 48f, 100f, 40f, 30f, 40f, 100f };

            tbl2.SetWidths(widths1);

            int ftsize = 5;

            milibreria.addCell(tbl2, "CODIGO", 2, 0, ftsize, "Izquierda", 1);

            milibreria.addCell(tbl2, "DESCRIPCION", 2, 0, ftsize, "Izquierda", 1);

            milibreria.addCell(tbl2, "COSTO", 2, 0, ftsize, "Izquierda", 1);


            milibreria.addCell(tbl2, "CANT.", 2, 0, ftsize, "Izquierda", 1);


            milibreria.addCell(tbl2, "IMPORTE", 2, 0, ftsize, "Izquierda", 1);

            milibreria.addCell(tbl2, "DESCRIPCION2", 2, 0, ftsize, "Izquierda", 1);


            Double totalm = 0, totem = 0;
            Double preci = 0;
            Double tots = 0;
            Double totalf = 0;
            Double total = 0;
            String noped = "";
            int can = 0;
            Double parcial = 0;
            Double sumatoria = 0;
            Double cantrecibida = 0;
            Double totalant = 0;
            Double totalanti = 0;
            Double totanticipos = 0;
            Double total1 = 0;
            Double total3 = 0;
            Double totaliva = 0;
            Double subtotal = 0;
            

            System.Data.DataTable dts = new System.Data.DataTable();
            String dessub = "";
            // Y aqui vamos poniendo el valor de cada celda
            for (int n1 = 0; n1 < n; n1++)
            {
                // Rows without a code are left out of both the table and the subtotal.
                if (dt.Rows[n1]["codigo"].ToString().Length == 0)
                    continue;

                milibreria.addCell(tbl2, dt.Rows[n1]["codigo"].ToString(), 2, 0, ftsize, "Izquierda", 1);
                milibreria.addCell(tbl2, dt.Rows[n1]["descripcion"].ToString(), 2, 0, ftsize, "Izquierda", 1);
                preci = milibreria.retornanumero(dt.Rows[n1]["precio"].ToString());

                Double cantr = milibreria.retornanumero(dt.Rows[n1]["cant"].ToString());
                // The number is turned into text before string.Format sees it, so the n specifier
                // has no effect; 1234.5 prints as 1234.5, not 1,234.50.
                String mo = string.Format("{0:n}", Math.Round(preci, 2).ToString());

                milibreria.addCell(tbl2, mo, 2, 0, ftsize, "Derecha", 1);

                mo = string.Format("{0:n}", Math.Round(milibreria.retornanumero(dt.Rows[n1]["cant"].ToString()), 2).ToString());

                milibreria.addCell(tbl2, mo, 2, 0, ftsize, "Derecha", 1);
                // For example, rows of 10 × 3 and 2.5 × 4 print amounts 30 and 10 and bring the
                // subtotal to 40.
                subtotal += preci * cantr;

                milibreria.addCell(tbl2, (preci * cantr).ToString(), 2, 0, ftsize, "Derecha", 1);

                // One query per row looks up the new description saved for this code in the same
                // requisition. When none exists the last column stays blank.
                dts = milibreria.readdataset("select * from " + tablarequisition_newdesc + " where noreq=" + numeroreq +
                    " and usuario='" + milibreria.Usuario + "' and codigo='" + dt.Rows[n1]["codigo"].ToString() + "'",
                    tablarequisition_newdesc);
                if (dts.Rows.Count == 0)
                    dessub = "";
                else
                    dessub = dts.Rows[0]["descripcion"].ToString();

                milibreria.addCell(tbl2, dessub, 2, 0, ftsize, "Derecha", 1);


                can++;


            }

            totaliva = totalf * 0.16;
            double totalivaapagar = 0;


            totanticipos = System.Math.Round(total, 2);
            total1 = System.Math.Round(total1, 2);

            // Cells fill the six columns left to right. Four blanks, the label and the amount make
            // exactly one row, with the label in column five and the figure in column six.
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            milibreria.addCell(tbl2, "Subtotal", 2, 0, 7, "Derecha", 0);
            milibreria.addCell(tbl2, string.Format("{0:n}", Math.Round(subtotal, 2).ToString()), 2, 0, 7, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "Descuento", 2, 0, 7, "Derecha", 0);
            // total1 keeps its initial 0 in this method, so the Descuento figure prints as 0.
            milibreria.addCell(tbl2, string.Format("{0:n}", Math.Round(total1, 2).ToString()), 2, 0, 7, "Derecha", 0);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            // These twenty blank cells add three empty rows of six plus two more cells.
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            document.Add(tbl2);


            // A one-column table after the items carries a fixed credit line.
            tbl2 = new PdfPTable(1);
            float[] widths3 = new float[] { 450f };

            tbl2.SetWidths(widths3);
            milibreria.addCell(tbl2, "Desarrollado por Ejemplo Sistemas   www.sistemas-ejemplo.example", 2, 0, 10, "Izquierda", 0);

            document.Add(tbl2);


            document.Close();

            // Starting the PDF path as the process file name opens it with the program associated
            // with .pdf files.
            Process proc = new Process();
            proc.StartInfo.FileName = pdfpath;
            proc.Start();
            proc.Close();

            MessageBox.Show("proceso finalizado...");

        }


        /// <summary>
        /// Reporte &gt; Requisicion: prints the requisition currently shown in noreqs.
        /// </summary>
        private void requisicionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reporte(noreqs.Text,"2");
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
           
            
        }

        /// <summary>
        /// Clicking a cell in the OC column adds the row's precoc times cantoc to montooc and
        /// paints the row Lavender, which marks it for button2_Click. The amount is taken at click
        /// time, so quantity and price must be typed first; later edits change the saved row but
        /// not this running total.
        /// </summary>
        private void gridmov_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0)
            {
                if (gridmov.Columns[e.ColumnIndex].Name == "OC") 
                {
                    Double moncot = 0;
                    if (gridmov.Rows[e.RowIndex].DefaultCellStyle.BackColor != System.Drawing.Color.Lavender)
                    {
                        moncot = milibreria.retornanumero(montooc.Text);
                        Double costo = milibreria.retornanumero(gridmov.Rows[e.RowIndex].Cells["precoc"].FormattedValue.ToString());
                        Double canti = milibreria.retornanumero(gridmov.Rows[e.RowIndex].Cells["cantoc"].FormattedValue.ToString());
                        moncot = moncot + (costo*canti);
                        montooc.Text = moncot.ToString();
                        gridmov.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Lavender;
                    }
                    else
                    {
                        MessageBox.Show("Cuidado ese renglon ya fue seleccionado");
                    }


                }
            }
        }

        /// <summary>
        /// Creates a requisition from the loaded budget grid using the quantities typed in the Cant
        /// column. For each row not yet requisitioned it writes a requisition row and a movement
        /// row, marks the budget line SI, and optionally saves a reqdesc row holding the typed
        /// description.
        /// </summary>
        private void porCapturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string titulo = "";
            if (milibreria.InputBox("Generar Requisicion", "Estas seguro de crear the Requisition?", ref titulo) ==
             System.Windows.Forms.DialogResult.OK)
            {
                // The user must type SI (any case) in the confirmation box; any other text does
                // nothing.
                if (titulo.ToUpper() == "SI")
                {
                    int nocomp = 0;

                    // The requisition number comes from an identity insert into this user's Noreq
                    // table, read back with @@IDENTITY on the same connection. It is shown in
                    // consecutivo and noreqs.
                    String carga = "Insert into " + tablanorequisition + "(nick) Values(@nick)";
                    SqlConnection conexionSql = new SqlConnection(milibreria.strCadConexion);
                    try
                    { conexionSql.Open(); }
                    catch (Exception) { MessageBox.Show("Error al abrir la base de datos NORODENCOMPRA"); }
                    SqlCommand sqlComm = new SqlCommand(carga, conexionSql);
                    sqlComm.Parameters.AddWithValue("@nick", milibreria.Usuario);
                    try
                    {
                        nocomp = Convert.ToInt32(sqlComm.ExecuteNonQuery());
                        SqlCommand sqlComm1 = new SqlCommand("select @@IDENTITY", conexionSql);
                        consecutivo.Text = Convert.ToString(sqlComm1.ExecuteScalar());
                        noreqs.Text = consecutivo.Text;


                    }
                    catch (Exception ex) { MessageBox.Show("ERROR " + ex); return; }

                    String ff1 = fecha.Text;
                    milibreria.checafechamex(ff1);
                    ff1 = milibreria.fechamex;


                    // Rows.Count - 1 skips the trailing new-row placeholder. Every row not yet
                    // marked SI is processed; the Lavender highlight from the Selecciona column is
                    // not consulted.
                    for (int mx = 0; mx < (gridbudget.Rows.Count - 1); mx++)
                    {


                        if (gridbudget.Rows[mx].Cells["requis"].FormattedValue.ToString().ToUpper() != "SI")
                        {
                            System.Windows.Forms.Application.DoEvents();
                            // The id is the row index with "1" appended as text, so row 0 gives 1,
                            // row 4 gives 41 and row 12 gives 121. precio2 takes the monto total,
                            // and costo takes the row's presupuesto.
                            milibreria.insertaregistro(" insert into " + tablarequisition + "(usuario,id,nick,noreq,tipo,fechaentrega,fechaalta,precio3,precio2,diascred,pago,almacen," +
                            "moneda,paridad,cc,cantidad,costo,codigo,descripcion) values ('" + milibreria.Usuario + "'," + mx.ToString() + (1).ToString() + ",'" + milibreria.NickUser + "'," + consecutivo.Text + ",'P','" +
                            ff1 + "','" +
                             ff1 + "',0," + milibreria.retornanumero(monto.Text).ToString() + ",0,0,'" + finder.Text + "','Pesos',1," + nocc.Text + "," + gridbudget.Rows[mx].Cells["cantidad"].FormattedValue.ToString() + "," +
                             gridbudget.Rows[mx].Cells["presupuesto"].FormattedValue.ToString() + ",'" +
                             gridbudget.Rows[mx].Cells["codigo"].FormattedValue.ToString() + "','" +
                             gridbudget.Rows[mx].Cells["descripcion"].FormattedValue.ToString() + "')");
                            System.Windows.Forms.Application.DoEvents();
                            // Marking the line SI keeps it out of later requisitions and makes the
                            // Selecciona click refuse it. The grid itself still shows the old
                            // value until the budget is reloaded.
                            milibreria.actualiza("update budget set requis='SI',fecha_solicitud='" + ff1 + "' where consecutivo=" +
                             gridbudget.Rows[mx].Cells["consecutivo"].FormattedValue.ToString(), "budget");
                            System.Windows.Forms.Application.DoEvents();
                            // The movement row takes its quantity from the typed Cant cell and its
                            // price from presupuesto. These are the values gridmov and the reports
                            // show later.
                            if (milibreria.insertaregistro("insert into " + tablaMOVnorequisition + "(usuario,nick,noreq,fecha,precio,almacen,cc,cant,codigo,descripcion) values ('" + milibreria.Usuario + "','"
                        + milibreria.NickUser + "'," + consecutivo.Text + ",'" + ff1 + "'," + milibreria.retornanumero(gridbudget.Rows[mx].Cells["presupuesto"].FormattedValue.ToString()).ToString() + ",'" + finder.Text + "'," +
                        nocc.Text + "," + milibreria.retornanumero(gridbudget.Rows[mx].Cells["cant"].FormattedValue.ToString()).ToString() + ",'" + gridbudget.Rows[mx].Cells["codigo"].FormattedValue.ToString() + "','"
                        + gridbudget.Rows[mx].Cells["descripcion"].FormattedValue.ToString() + "')") != "OK")
                                MessageBox.Show("Cuidado no se almaceno el movimiento");


                            // A reqdesc row is written unless the NuevaDescripcion cell reads SI.
                            // Because fillgridmov joins on reqdesc, an item without such a row
                            // does not appear when its requisition is selected.
                            if (gridbudget.Rows[mx].Cells["NuevaDescripcion"].FormattedValue.ToString().ToUpper() != "SI")
                            {
                                if (milibreria.insertaregistro("insert into " + tablarequisition_newdesc +
                                 "(usuario,nick,noreq,codigo,descripcion) values ('" + milibreria.Usuario + "','"
                            + milibreria.NickUser + "'," + consecutivo.Text + ",'" + gridbudget.Rows[mx].Cells["codigo"].FormattedValue.ToString().Replace("'", "''") + "','"
                            + gridbudget.Rows[mx].Cells["nuevadescripcion"].FormattedValue.ToString().Replace("'", "''") + "')") != "OK")
                                    MessageBox.Show("Cuidado no se almaceno la nueva descripcion!");
                            }



                        }

                    }

                    MessageBox.Show("Termino el proceso.");
                }

            }
        }

        /// <summary>
        /// Same flow as the Por Captura option. The movement rows take their quantity from the
        /// budget's own cantidad column instead of the typed Cant cell.
        /// </summary>
        private void porPresupuestoOriginalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string titulo = "";
            if (milibreria.InputBox("Generar Requisicion", "Estas seguro de crear the Requisition?", ref titulo) ==
             System.Windows.Forms.DialogResult.OK)
            {
                if (titulo.ToUpper() == "SI")
                {
                    int nocomp = 0;

                    String carga = "Insert into " + tablanorequisition + "(nick) Values(@nick)";
                    SqlConnection conexionSql = new SqlConnection(milibreria.strCadConexion);
                    try
                    { conexionSql.Open(); }
                    catch (Exception) { MessageBox.Show("Error al abrir la base de datos NORODENCOMPRA"); }
                    SqlCommand sqlComm = new SqlCommand(carga, conexionSql);
                    sqlComm.Parameters.AddWithValue("@nick", milibreria.Usuario);
                    try
                    {
                        nocomp = Convert.ToInt32(sqlComm.ExecuteNonQuery());
                        SqlCommand sqlComm1 = new SqlCommand("select @@IDENTITY", conexionSql);
                        consecutivo.Text = Convert.ToString(sqlComm1.ExecuteScalar());
                        noreqs.Text = consecutivo.Text;


                    }
                    catch (Exception ex) { MessageBox.Show("ERROR " + ex); return; }

                    String ff1 = fecha.Text;
                    milibreria.checafechamex(ff1);
                    ff1 = milibreria.fechamex;


                    for (int mx = 0; mx < (gridbudget.Rows.Count - 1); mx++)
                    {


                        if (gridbudget.Rows[mx].Cells["requis"].FormattedValue.ToString().ToUpper() != "SI")
                        {
                            System.Windows.Forms.Application.DoEvents();
                            milibreria.insertaregistro(" insert into " + tablarequisition + "(usuario,id,nick,noreq,tipo,fechaentrega,fechaalta,precio3,precio2,diascred,pago,almacen," +
                            "moneda,paridad,cc,cantidad,costo,codigo,descripcion) values ('" + milibreria.Usuario + "'," + mx.ToString() + (1).ToString() + ",'" + milibreria.NickUser + "'," + consecutivo.Text + ",'P','" +
                            ff1 + "','" +
                             ff1 + "',0," + milibreria.retornanumero(monto.Text).ToString() + ",0,0,'" + finder.Text + "','Pesos',1," + nocc.Text + "," + gridbudget.Rows[mx].Cells["cantidad"].FormattedValue.ToString() + "," +
                             gridbudget.Rows[mx].Cells["presupuesto"].FormattedValue.ToString() + ",'" +
                             gridbudget.Rows[mx].Cells["codigo"].FormattedValue.ToString() + "','" +
                             gridbudget.Rows[mx].Cells["descripcion"].FormattedValue.ToString() + "')");
                            System.Windows.Forms.Application.DoEvents();
                            milibreria.actualiza("update budget set requis='SI',fecha_solicitud='" + ff1 + "' where consecutivo=" +
                             gridbudget.Rows[mx].Cells["consecutivo"].FormattedValue.ToString(), "budget");
                            System.Windows.Forms.Application.DoEvents();
                            // cantidad is inserted as the cell's formatted text, without passing
                            // through retornanumero.
                            if (milibreria.insertaregistro("insert into " + tablaMOVnorequisition + "(usuario,nick,noreq,fecha,precio,almacen,cc,cant,codigo,descripcion) values ('" + milibreria.Usuario + "','"
                        + milibreria.NickUser + "'," + consecutivo.Text + ",'" + ff1 + "'," + milibreria.retornanumero(gridbudget.Rows[mx].Cells["presupuesto"].FormattedValue.ToString()).ToString() + ",'" + finder.Text + "'," +
                        nocc.Text + "," + gridbudget.Rows[mx].Cells["cantidad"].FormattedValue.ToString() + ",'" + gridbudget.Rows[mx].Cells["codigo"].FormattedValue.ToString() + "','"
                        + gridbudget.Rows[mx].Cells["descripcion"].FormattedValue.ToString() + "')") != "OK")
                                MessageBox.Show("Cuidado no se almaceno el movimiento");


                            if (gridbudget.Rows[mx].Cells["NuevaDescripcion"].FormattedValue.ToString().ToUpper() != "SI")
                            {
                                if (milibreria.insertaregistro("insert into " + tablarequisition_newdesc +
                                 "(usuario,nick,noreq,codigo,descripcion) values ('" + milibreria.Usuario + "','"
                            + milibreria.NickUser + "'," + consecutivo.Text + ",'" + gridbudget.Rows[mx].Cells["codigo"].FormattedValue.ToString() + "','"
                            + gridbudget.Rows[mx].Cells["nuevadescripcion"].FormattedValue.ToString() + "')") != "OK")
                                    MessageBox.Show("Cuidado no se almaceno la nueva descripcion!");
                            }



                        }

                    }

                    MessageBox.Show("Termino el proceso.");
                }

            }
        }
        /// <summary>
        /// Builds the same PDF as the requisition report under the same file name. The last column
        /// instead says Si or No depending on whether the user's articul table has a row with that
        /// code. The logo is scaled smaller, to fit 100 by 160 points.
        /// </summary>
        void reporteExiste(String numeroreq, String qformato)
        {

            System.Data.DataTable dt = milibreria.readdataset("select * from " + tablaMOVnorequisition +
               " where noreq=" + numeroreq + " and usuario='" + milibreria.Usuario + "' order by id", tablaMOVnorequisition);

            int n;


            Document document;
            String pdfpath, pathimage;
            n = dt.Rows.Count;
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("cuidado nohay datos orden de compra..");
                return;
            }
            document = new Document(PageSize.Letter, 1, 1, 1, 1);
            pdfpath = directorio + milibreria.Usuario + "\\P" + string.Format("{0:000000}", Convert.ToInt32(numeroreq)) + ".pdf";
            pathimage = directorio + milibreria.Usuario + "\\logo.jpg";


            if (!Directory.Exists(directorio))
            {
                Directory.CreateDirectory(directorio);
            }
            if (!Directory.Exists(directorio + milibreria.Usuario))
            {
                Directory.CreateDirectory(directorio + milibreria.Usuario);
            }
            if (!File.Exists(pathimage))
            {
                MessageBox.Show("cuidado el logo no existe ");
                return;
            }



            try
            {
                PdfWriter.GetInstance(document, new FileStream(pdfpath, FileMode.Create));
            }
            catch (Exception)
            {
                MessageBox.Show("Cuidado con seguridad el reporte esta abierto, favor de cerrarlo y nuevamente correr la opcion ");
                return;
            }

            PdfPCell pdfCell = new PdfPCell(new Phrase("Header spanning 3 columns"));
            document.Open();

            PdfPTable tbl2 = new PdfPTable(1);


            tbl2.HorizontalAlignment = 0;
            tbl2.TotalWidth = 650f;
            tbl2.LockedWidth = true;

            Image gif = Image.GetInstance(File.ReadAllBytes(pathimage));
            gif.ScaleToFit(100f, 160F);
            gif.SpacingBefore = 330f;
            gif.SpacingAfter = 1f;
            gif.Alignment = Element.ALIGN_CENTER;

            document.Add(gif);

            tbl2 = new PdfPTable(1);
            float[] widths2 = new float[] { 450f };

            tbl2.SetWidths(widths2);

            milibreria.addCell(tbl2, "No Requisicion VS Universo Articulos " + numeroreq, 2, 1, 14, "Izquierda", 0);

            String s = dt.Rows[0]["fecha"].ToString();
            DateTime ds = Convert.ToDateTime(s);
            milibreria.addCell(tbl2, "Fecha Alta: " + string.Format("{0:dd-MM-yyyy}", ds), 2, 0, 9, "Derecha", 0);

            milibreria.addCell(tbl2, "Presupuesto de: " + cbobudget.Text, 2, 0, 9, "Izquierda", 0);
            milibreria.addCell(tbl2, "", 2, 0, 9, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 9, "Derecha", 0);

            document.Add(tbl2);


            tbl2 = new PdfPTable(6);
            float[] widths1 = new float[] { 48f, 100f, 40f, 30f, 40f, 100f };

            tbl2.SetWidths(widths1);

            int ftsize = 5;

            milibreria.addCell(tbl2, "CODIGO", 2, 0, ftsize, "Izquierda", 1);

            milibreria.addCell(tbl2, "DESCRIPCION", 2, 0, ftsize, "Izquierda", 1);

            milibreria.addCell(tbl2, "COSTO", 2, 0, ftsize, "Izquierda", 1);


            milibreria.addCell(tbl2, "CANT.", 2, 0, ftsize, "Izquierda", 1);


            milibreria.addCell(tbl2, "IMPORTE", 2, 0, ftsize, "Izquierda", 1);

            milibreria.addCell(tbl2, "EXISTE", 2, 0, ftsize, "Izquierda", 1);

            Double totalm = 0, totem = 0;
            Double preci = 0;
            Double tots = 0;
            Double totalf = 0;
            Double total = 0;
            String noped = "";
            int can = 0;
            Double parcial = 0;
            Double sumatoria = 0;
            Double cantrecibida = 0;
            Double totalant = 0;
            Double totalanti = 0;
            Double totanticipos = 0;
            Double total1 = 0;
            Double total3 = 0;
            Double totaliva = 0;
            Double subtotal = 0;


            System.Data.DataTable dts = new System.Data.DataTable();
            String dessub = "";
            // Y aqui vamos poniendo el valor de cada celda
            for (int n1 = 0; n1 < n; n1++)
            {
                if (dt.Rows[n1]["codigo"].ToString().Length == 0)
                    continue;

                milibreria.addCell(tbl2, dt.Rows[n1]["codigo"].ToString(), 2, 0, ftsize, "Izquierda", 1);
                milibreria.addCell(tbl2, dt.Rows[n1]["descripcion"].ToString(), 2, 0, ftsize, "Izquierda", 1);
                preci = milibreria.retornanumero(dt.Rows[n1]["precio"].ToString());

                Double cantr = milibreria.retornanumero(dt.Rows[n1]["cant"].ToString());
                String mo = string.Format("{0:n}", Math.Round(preci, 2).ToString());

                milibreria.addCell(tbl2, mo, 2, 0, ftsize, "Derecha", 1);

                mo = string.Format("{0:n}", Math.Round(milibreria.retornanumero(dt.Rows[n1]["cant"].ToString()), 2).ToString());

                milibreria.addCell(tbl2, mo, 2, 0, ftsize, "Derecha", 1);
                subtotal += preci * cantr;

                milibreria.addCell(tbl2, (preci * cantr).ToString(), 2, 0, ftsize, "Derecha", 1);

                // Any row found for the code counts as existing; stock quantities are not
                // examined.
                dts = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario +
                    "' and codigo='" + dt.Rows[n1]["codigo"].ToString() + "'",
                    "articul");
                if (dts.Rows.Count == 0)
                    dessub = "No";
                else
                    dessub = "Si";

                milibreria.addCell(tbl2, dessub, 2, 0, ftsize, "Derecha", 1);


                can++;


            }

            totaliva = totalf * 0.16;
            double totalivaapagar = 0;


            totanticipos = System.Math.Round(total, 2);
            total1 = System.Math.Round(total1, 2);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            milibreria.addCell(tbl2, "Subtotal", 2, 0, 7, "Derecha", 0);
            milibreria.addCell(tbl2, string.Format("{0:n}", Math.Round(subtotal, 2).ToString()), 2, 0, 7, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "Descuento", 2, 0, 7, "Derecha", 0);
            milibreria.addCell(tbl2, string.Format("{0:n}", Math.Round(total1, 2).ToString()), 2, 0, 7, "Derecha", 0);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);
            milibreria.addCell(tbl2, "", 2, 0, 10, "Derecha", 0);

            document.Add(tbl2);


            tbl2 = new PdfPTable(1);
            float[] widths3 = new float[] { 450f };

            tbl2.SetWidths(widths3);
            milibreria.addCell(tbl2, "Desarrollado por Ejemplo Sistemas   www.sistemas-ejemplo.example", 2, 0, 10, "Izquierda", 0);

            document.Add(tbl2);


            document.Close();

            Process proc = new Process();
            proc.StartInfo.FileName = pdfpath;
            proc.Start();
            proc.Close();

            MessageBox.Show("proceso finalizado...");

        }
        /// <summary>
        /// Reporte &gt; Existencia en Articulos: runs the article-existence report for the
        /// requisition in noreqs.
        /// </summary>
        private void existenciaAlmacenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reporteExiste(noreqs.Text,"2");
        }

        /// <summary>
        /// Disposes the designer component container when the form is disposed from code, then lets
        /// the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires the controls. Salir, Presupuesto, Importar Excel, the two requisition
        /// options, Generar OC and both reports are bound to their handlers. The handlers read
        /// cells as cantoc, precoc and nuevadescripcion, and DataGridView name lookups ignore case,
        /// so these match the CantOC, PrecOC and NuevaDescripcion columns declared here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            menuStrip1 = new MenuStrip();
            configuracionToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            importarExcelToolStripMenuItem = new ToolStripMenuItem();
            catalogosToolStripMenuItem = new ToolStripMenuItem();
            generarOCToolStripMenuItem = new ToolStripMenuItem();
            ayudaToolStripMenuItem = new ToolStripMenuItem();
            irPaginaWebToolStripMenuItem = new ToolStripMenuItem();
            paginaVersionProgramaToolStripMenuItem = new ToolStripMenuItem();
            generarOCToolStripMenuItem1 = new ToolStripMenuItem();
            reporteToolStripMenuItem = new ToolStripMenuItem();
            requisicionToolStripMenuItem = new ToolStripMenuItem();
            groupBox1 = new GroupBox();
            gridbudget = new DataGridView();
            Selecciona = new DataGridViewImageColumn();
            Cant = new DataGridViewTextBoxColumn();
            NuevaDescripcion = new DataGridViewTextBoxColumn();
            groupBox4 = new GroupBox();
            newoc = new Label();
            label16 = new Label();
            emailgere = new Label();
            label15 = new Label();
            nocode = new Label();
            nocliente = new Label();
            TC = new TextBox();
            label32 = new Label();
            moneda = new ComboBox();
            label31 = new Label();
            cboalmacen = new ComboBox();
            label9 = new Label();
            label13 = new Label();
            label12 = new Label();
            label11 = new Label();
            label10 = new Label();
            montocred = new TextBox();
            textBox1 = new TextBox();
            DtpFecha = new DateTimePicker();
            montooc = new Label();
            button3 = new Button();
            label7 = new Label();
            cbocliente = new ComboBox();
            button2 = new Button();
            passw = new TextBox();
            label6 = new Label();
            cbobudget = new ComboBox();
            label1 = new Label();
            nocc = new Label();
            consecutivo = new Label();
            label2 = new Label();
            fecha = new DateTimePicker();
            monto = new Label();
            diascred = new TextBox();
            label23 = new Label();
            label3 = new Label();
            finder = new ComboBox();
            label8 = new Label();
            button1 = new Button();
            label4 = new Label();
            noreqs = new Label();
            groupBox2 = new GroupBox();
            gridreq = new DataGridView();
            Selection = new DataGridViewImageColumn();
            groupBox3 = new GroupBox();
            gridmov = new DataGridView();
            OC = new DataGridViewCheckBoxColumn();
            CantOC = new DataGridViewTextBoxColumn();
            PrecOC = new DataGridViewTextBoxColumn();
            label5 = new Label();
            label14 = new Label();
            ocompra = new Label();
            dataGridViewImageColumn1 = new DataGridViewImageColumn();
            dataGridViewImageColumn2 = new DataGridViewImageColumn();
            ocupado = new PictureBox();
            porCapturaToolStripMenuItem = new ToolStripMenuItem();
            porPresupuestoOriginalToolStripMenuItem = new ToolStripMenuItem();
            existenciaAlmacenToolStripMenuItem = new ToolStripMenuItem();
            menuStrip1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridbudget)).BeginInit();
            groupBox4.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridreq)).BeginInit();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridmov)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ocupado)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            menuStrip1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            menuStrip1.Items.AddRange(new ToolStripItem[] {
            configuracionToolStripMenuItem,
            toolStripMenuItem2,
            importarExcelToolStripMenuItem,
            catalogosToolStripMenuItem,
            generarOCToolStripMenuItem,
            ayudaToolStripMenuItem,
            generarOCToolStripMenuItem1,
            reporteToolStripMenuItem});
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(1236, 29);
            menuStrip1.TabIndex = 51;
            menuStrip1.Text = "menuStrip1";
            // 
            // configuracionToolStripMenuItem
            // 
            configuracionToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            configuracionToolStripMenuItem.Name = "configuracionToolStripMenuItem";
            configuracionToolStripMenuItem.Size = new System.Drawing.Size(56, 25);
            configuracionToolStripMenuItem.Text = "Salir";
            configuracionToolStripMenuItem.Click += new EventHandler(configuracionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(141, 25);
            toolStripMenuItem2.Text = "Alta Prespuesto";
            toolStripMenuItem2.Click += new EventHandler(toolStripMenuItem2_Click);
            // 
            // importarExcelToolStripMenuItem
            // 
            importarExcelToolStripMenuItem.Name = "importarExcelToolStripMenuItem";
            importarExcelToolStripMenuItem.Size = new System.Drawing.Size(189, 25);
            importarExcelToolStripMenuItem.Text = "Importar Excel Sheet1";
            importarExcelToolStripMenuItem.Click += new EventHandler(importarExcelToolStripMenuItem_Click_1);
            // 
            // catalogosToolStripMenuItem
            // 
            catalogosToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            catalogosToolStripMenuItem.Name = "catalogosToolStripMenuItem";
            catalogosToolStripMenuItem.Size = new System.Drawing.Size(116, 25);
            catalogosToolStripMenuItem.Text = "Presupuesto";
            catalogosToolStripMenuItem.Click += new EventHandler(catalogosToolStripMenuItem_Click);
            // 
            // generarOCToolStripMenuItem
            // 
            generarOCToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            porCapturaToolStripMenuItem,
            porPresupuestoOriginalToolStripMenuItem});
            generarOCToolStripMenuItem.Name = "generarOCToolStripMenuItem";
            generarOCToolStripMenuItem.Size = new System.Drawing.Size(175, 25);
            generarOCToolStripMenuItem.Text = "Generar Requisicion";
            generarOCToolStripMenuItem.Click += new EventHandler(generarOCToolStripMenuItem_Click);
            // 
            // ayudaToolStripMenuItem
            // 
            ayudaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            irPaginaWebToolStripMenuItem,
            paginaVersionProgramaToolStripMenuItem});
            ayudaToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            ayudaToolStripMenuItem.Name = "ayudaToolStripMenuItem";
            ayudaToolStripMenuItem.Size = new System.Drawing.Size(29, 25);
            ayudaToolStripMenuItem.Text = "?";
            // 
            // irPaginaWebToolStripMenuItem
            // 
            irPaginaWebToolStripMenuItem.Name = "irPaginaWebToolStripMenuItem";
            irPaginaWebToolStripMenuItem.Size = new System.Drawing.Size(214, 26);
            irPaginaWebToolStripMenuItem.Text = "Ayuda";
            // 
            // paginaVersionProgramaToolStripMenuItem
            // 
            paginaVersionProgramaToolStripMenuItem.Name = "paginaVersionProgramaToolStripMenuItem";
            paginaVersionProgramaToolStripMenuItem.Size = new System.Drawing.Size(214, 26);
            paginaVersionProgramaToolStripMenuItem.Text = "Pagina Descargas";
            // 
            // generarOCToolStripMenuItem1
            // 
            generarOCToolStripMenuItem1.Name = "generarOCToolStripMenuItem1";
            generarOCToolStripMenuItem1.Size = new System.Drawing.Size(108, 25);
            generarOCToolStripMenuItem1.Text = "Generar OC";
            generarOCToolStripMenuItem1.Click += new EventHandler(generarOCToolStripMenuItem1_Click);
            // 
            // reporteToolStripMenuItem
            // 
            reporteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            requisicionToolStripMenuItem,
            existenciaAlmacenToolStripMenuItem});
            reporteToolStripMenuItem.Name = "reporteToolStripMenuItem";
            reporteToolStripMenuItem.Size = new System.Drawing.Size(82, 25);
            reporteToolStripMenuItem.Text = "Reporte";
            // 
            // requisicionToolStripMenuItem
            // 
            requisicionToolStripMenuItem.Name = "requisicionToolStripMenuItem";
            requisicionToolStripMenuItem.Size = new System.Drawing.Size(169, 26);
            requisicionToolStripMenuItem.Text = "Requisicion";
            requisicionToolStripMenuItem.Click += new EventHandler(requisicionToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(gridbudget);
            groupBox1.Location = new System.Drawing.Point(0, 95);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1179, 160);
            groupBox1.TabIndex = 52;
            groupBox1.TabStop = false;
            groupBox1.Text = "Presupuestos Existentes";
            // 
            // gridbudget
            // 
            gridbudget.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridbudget.Columns.AddRange(new DataGridViewColumn[] {
            Selecciona,
            Cant,
            NuevaDescripcion});
            gridbudget.Location = new System.Drawing.Point(6, 19);
            gridbudget.Name = "gridbudget";
            gridbudget.Size = new System.Drawing.Size(1167, 126);
            gridbudget.TabIndex = 0;
            gridbudget.CellContentClick += new DataGridViewCellEventHandler(gridbudget_CellContentClick);
            // 
            // Selecciona
            // 
            Selecciona.HeaderText = "Selecciona";
            Selecciona.Image = Properties.Resources.accept;
            Selecciona.Name = "Selecciona";
            // 
            // Cant
            // 
            Cant.HeaderText = "Cant";
            Cant.Name = "Cant";
            // 
            // NuevaDescripcion
            // 
            NuevaDescripcion.HeaderText = "NuevaDescripcion";
            NuevaDescripcion.Name = "NuevaDescripcion";
            // 
            // groupBox4
            // 
            groupBox4.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            groupBox4.Controls.Add(newoc);
            groupBox4.Controls.Add(label16);
            groupBox4.Controls.Add(emailgere);
            groupBox4.Controls.Add(label15);
            groupBox4.Controls.Add(nocode);
            groupBox4.Controls.Add(nocliente);
            groupBox4.Controls.Add(TC);
            groupBox4.Controls.Add(label32);
            groupBox4.Controls.Add(moneda);
            groupBox4.Controls.Add(label31);
            groupBox4.Controls.Add(cboalmacen);
            groupBox4.Controls.Add(label9);
            groupBox4.Controls.Add(label13);
            groupBox4.Controls.Add(label12);
            groupBox4.Controls.Add(label11);
            groupBox4.Controls.Add(label10);
            groupBox4.Controls.Add(montocred);
            groupBox4.Controls.Add(textBox1);
            groupBox4.Controls.Add(DtpFecha);
            groupBox4.Controls.Add(montooc);
            groupBox4.Controls.Add(button3);
            groupBox4.Controls.Add(label7);
            groupBox4.Controls.Add(cbocliente);
            groupBox4.Controls.Add(button2);
            groupBox4.Controls.Add(passw);
            groupBox4.Controls.Add(label6);
            groupBox4.Location = new System.Drawing.Point(272, 79);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(764, 309);
            groupBox4.TabIndex = 158;
            groupBox4.TabStop = false;
            groupBox4.Text = "Partidas p/Orden Compra";
            // 
            // newoc
            // 
            newoc.AutoSize = true;
            newoc.Location = new System.Drawing.Point(436, 111);
            newoc.Name = "newoc";
            newoc.Size = new System.Drawing.Size(13, 13);
            newoc.TabIndex = 182;
            newoc.Text = "0";
            // 
            // label16
            // 
            label16.BackColor = System.Drawing.Color.DodgerBlue;
            label16.BorderStyle = BorderStyle.Fixed3D;
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label16.ForeColor = System.Drawing.SystemColors.Window;
            label16.Location = new System.Drawing.Point(392, 84);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(82, 18);
            label16.TabIndex = 181;
            label16.Text = "No. OC";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // emailgere
            // 
            emailgere.BackColor = System.Drawing.Color.DodgerBlue;
            emailgere.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            emailgere.ForeColor = System.Drawing.SystemColors.Window;
            emailgere.Location = new System.Drawing.Point(189, 211);
            emailgere.Name = "emailgere";
            emailgere.Size = new System.Drawing.Size(216, 18);
            emailgere.TabIndex = 180;
            emailgere.Text = "---";
            emailgere.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            label15.BackColor = System.Drawing.Color.DodgerBlue;
            label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label15.ForeColor = System.Drawing.SystemColors.Window;
            label15.Location = new System.Drawing.Point(189, 189);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(100, 18);
            label15.TabIndex = 179;
            label15.Text = "Email Gerencial";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nocode
            // 
            nocode.AutoSize = true;
            nocode.Location = new System.Drawing.Point(447, 137);
            nocode.Name = "nocode";
            nocode.Size = new System.Drawing.Size(13, 13);
            nocode.TabIndex = 178;
            nocode.Text = "0";
            // 
            // nocliente
            // 
            nocliente.AutoSize = true;
            nocliente.Location = new System.Drawing.Point(9, 68);
            nocliente.Name = "nocliente";
            nocliente.Size = new System.Drawing.Size(13, 13);
            nocliente.TabIndex = 177;
            nocliente.Text = "0";
            // 
            // TC
            // 
            TC.Enabled = false;
            TC.Location = new System.Drawing.Point(112, 208);
            TC.MaxLength = 15;
            TC.Name = "TC";
            TC.Size = new System.Drawing.Size(71, 20);
            TC.TabIndex = 176;
            TC.Text = "1";
            // 
            // label32
            // 
            label32.BackColor = System.Drawing.Color.DodgerBlue;
            label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label32.ForeColor = System.Drawing.SystemColors.Window;
            label32.Location = new System.Drawing.Point(112, 189);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(71, 18);
            label32.TabIndex = 175;
            label32.Text = "TC";
            label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // moneda
            // 
            moneda.FormattingEnabled = true;
            moneda.Items.AddRange(new object[] {
            "PESOS",
            "USD",
            "EUROS",
            "USC"});
            moneda.Location = new System.Drawing.Point(6, 208);
            moneda.Name = "moneda";
            moneda.Size = new System.Drawing.Size(100, 21);
            moneda.TabIndex = 174;
            moneda.Text = "PESOS";
            // 
            // label31
            // 
            label31.BackColor = System.Drawing.Color.DodgerBlue;
            label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label31.ForeColor = System.Drawing.SystemColors.Window;
            label31.Location = new System.Drawing.Point(6, 189);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(100, 18);
            label31.TabIndex = 173;
            label31.Text = "Moneda";
            label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboalmacen
            // 
            cboalmacen.FormattingEnabled = true;
            cboalmacen.Location = new System.Drawing.Point(6, 160);
            cboalmacen.Name = "cboalmacen";
            cboalmacen.Size = new System.Drawing.Size(215, 21);
            cboalmacen.TabIndex = 170;
            // 
            // label9
            // 
            label9.BackColor = System.Drawing.Color.DodgerBlue;
            label9.BorderStyle = BorderStyle.Fixed3D;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label9.ForeColor = System.Drawing.SystemColors.Window;
            label9.Location = new System.Drawing.Point(6, 137);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(215, 18);
            label9.TabIndex = 169;
            label9.Text = "ENTREGAR EN ALMACEN";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            label13.BackColor = System.Drawing.Color.DodgerBlue;
            label13.BorderStyle = BorderStyle.Fixed3D;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label13.ForeColor = System.Drawing.SystemColors.Window;
            label13.Location = new System.Drawing.Point(304, 84);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(82, 18);
            label13.TabIndex = 168;
            label13.Text = "Total OC";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            label12.BackColor = System.Drawing.Color.DodgerBlue;
            label12.BorderStyle = BorderStyle.Fixed3D;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label12.ForeColor = System.Drawing.SystemColors.Window;
            label12.Location = new System.Drawing.Point(192, 84);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(106, 18);
            label12.TabIndex = 167;
            label12.Text = "Monto Credito";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            label11.BackColor = System.Drawing.Color.DodgerBlue;
            label11.BorderStyle = BorderStyle.Fixed3D;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label11.ForeColor = System.Drawing.SystemColors.Window;
            label11.Location = new System.Drawing.Point(97, 84);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(89, 18);
            label11.TabIndex = 166;
            label11.Text = "Dias Credito";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            label10.BackColor = System.Drawing.Color.DodgerBlue;
            label10.BorderStyle = BorderStyle.Fixed3D;
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label10.ForeColor = System.Drawing.SystemColors.Window;
            label10.Location = new System.Drawing.Point(9, 84);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(82, 18);
            label10.TabIndex = 165;
            label10.Text = "F. Entrega";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // montocred
            // 
            montocred.Location = new System.Drawing.Point(195, 105);
            montocred.Name = "montocred";
            montocred.Size = new System.Drawing.Size(103, 20);
            montocred.TabIndex = 164;
            montocred.Text = "1";
            // 
            // textBox1
            // 
            textBox1.Location = new System.Drawing.Point(97, 105);
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(89, 20);
            textBox1.TabIndex = 163;
            textBox1.Text = "1";
            // 
            // DtpFecha
            // 
            DtpFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DtpFecha.Format = DateTimePickerFormat.Short;
            DtpFecha.Location = new System.Drawing.Point(9, 105);
            DtpFecha.Name = "DtpFecha";
            DtpFecha.Size = new System.Drawing.Size(82, 20);
            DtpFecha.TabIndex = 159;
            // 
            // montooc
            // 
            montooc.AutoSize = true;
            montooc.Location = new System.Drawing.Point(373, 111);
            montooc.Name = "montooc";
            montooc.Size = new System.Drawing.Size(13, 13);
            montooc.TabIndex = 158;
            montooc.Text = "0";
            // 
            // button3
            // 
            button3.Location = new System.Drawing.Point(648, 104);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(75, 23);
            button3.TabIndex = 156;
            button3.Text = "Cerrar";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new EventHandler(button3_Click);
            // 
            // label7
            // 
            label7.BackColor = System.Drawing.Color.DodgerBlue;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label7.ForeColor = System.Drawing.SystemColors.Window;
            label7.Location = new System.Drawing.Point(6, 19);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(726, 18);
            label7.TabIndex = 155;
            label7.Text = "Proveedor";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbocliente
            // 
            cbocliente.FormattingEnabled = true;
            cbocliente.Location = new System.Drawing.Point(6, 40);
            cbocliente.Name = "cbocliente";
            cbocliente.Size = new System.Drawing.Size(726, 21);
            cbocliente.TabIndex = 154;
            cbocliente.Leave += new EventHandler(cbocliente_Leave);
            // 
            // button2
            // 
            button2.Location = new System.Drawing.Point(648, 79);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(75, 23);
            button2.TabIndex = 153;
            button2.Text = "Aceptar";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            // 
            // passw
            // 
            passw.Location = new System.Drawing.Point(535, 104);
            passw.MaxLength = 9;
            passw.Name = "passw";
            passw.PasswordChar = '*';
            passw.Size = new System.Drawing.Size(94, 20);
            passw.TabIndex = 152;
            // 
            // label6
            // 
            label6.BackColor = System.Drawing.Color.DodgerBlue;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label6.ForeColor = System.Drawing.SystemColors.Window;
            label6.Location = new System.Drawing.Point(539, 80);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(73, 18);
            label6.TabIndex = 151;
            label6.Text = "Password";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbobudget
            // 
            cbobudget.FormattingEnabled = true;
            cbobudget.Location = new System.Drawing.Point(123, 39);
            cbobudget.Name = "cbobudget";
            cbobudget.Size = new System.Drawing.Size(121, 21);
            cbobudget.TabIndex = 49;
            cbobudget.SelectedIndexChanged += new EventHandler(cbobudget_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(46, 46);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(79, 13);
            label1.TabIndex = 50;
            label1.Text = "Proceso Activo";
            // 
            // nocc
            // 
            nocc.AutoSize = true;
            nocc.Location = new System.Drawing.Point(250, 44);
            nocc.Name = "nocc";
            nocc.Size = new System.Drawing.Size(13, 13);
            nocc.TabIndex = 53;
            nocc.Text = "0";
            // 
            // consecutivo
            // 
            consecutivo.AutoSize = true;
            consecutivo.Location = new System.Drawing.Point(690, 29);
            consecutivo.Name = "consecutivo";
            consecutivo.Size = new System.Drawing.Size(94, 13);
            consecutivo.TabIndex = 54;
            consecutivo.Text = "Orden Requisicion";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(269, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(77, 13);
            label2.TabIndex = 55;
            label2.Text = "Fecha Entrega";
            // 
            // fecha
            // 
            fecha.Format = DateTimePickerFormat.Short;
            fecha.Location = new System.Drawing.Point(352, 38);
            fecha.Name = "fecha";
            fecha.Size = new System.Drawing.Size(96, 20);
            fecha.TabIndex = 56;
            // 
            // monto
            // 
            monto.AutoSize = true;
            monto.Location = new System.Drawing.Point(731, 72);
            monto.Name = "monto";
            monto.Size = new System.Drawing.Size(13, 13);
            monto.TabIndex = 58;
            monto.Text = "0";
            // 
            // diascred
            // 
            diascred.Location = new System.Drawing.Point(795, 69);
            diascred.Name = "diascred";
            diascred.Size = new System.Drawing.Size(71, 20);
            diascred.TabIndex = 60;
            diascred.Text = "0";
            // 
            // label23
            // 
            label23.BackColor = System.Drawing.Color.DodgerBlue;
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label23.ForeColor = System.Drawing.SystemColors.Window;
            label23.Location = new System.Drawing.Point(782, 46);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(97, 18);
            label23.TabIndex = 149;
            label23.Text = "Dias Credito";
            label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.DodgerBlue;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.ForeColor = System.Drawing.SystemColors.Window;
            label3.Location = new System.Drawing.Point(703, 46);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(73, 18);
            label3.TabIndex = 150;
            label3.Text = "Monto";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // finder
            // 
            finder.FormattingEnabled = true;
            finder.Location = new System.Drawing.Point(885, 68);
            finder.Name = "finder";
            finder.Size = new System.Drawing.Size(215, 21);
            finder.TabIndex = 152;
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.Color.DodgerBlue;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.ForeColor = System.Drawing.SystemColors.Window;
            label8.Location = new System.Drawing.Point(885, 46);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(215, 18);
            label8.TabIndex = 151;
            label8.Text = "ENTREGAR EN ALMACEN";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(464, 37);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 153;
            button1.Text = "Checar Totales";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(562, 43);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(82, 13);
            label4.TabIndex = 154;
            label4.Text = "No. Requisicion";
            // 
            // noreqs
            // 
            noreqs.AutoSize = true;
            noreqs.Location = new System.Drawing.Point(661, 43);
            noreqs.Name = "noreqs";
            noreqs.Size = new System.Drawing.Size(13, 13);
            noreqs.TabIndex = 155;
            noreqs.Text = "0";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(gridreq);
            groupBox2.Location = new System.Drawing.Point(0, 261);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(1152, 210);
            groupBox2.TabIndex = 156;
            groupBox2.TabStop = false;
            groupBox2.Text = "Requisiciones Elaboradas";
            // 
            // gridreq
            // 
            gridreq.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridreq.Columns.AddRange(new DataGridViewColumn[] {
            Selection});
            gridreq.Location = new System.Drawing.Point(0, 19);
            gridreq.Name = "gridreq";
            gridreq.Size = new System.Drawing.Size(1137, 185);
            gridreq.TabIndex = 0;
            gridreq.CellContentClick += new DataGridViewCellEventHandler(gridreq_CellContentClick);
            // 
            // Selection
            // 
            Selection.HeaderText = "Selection";
            Selection.Image = Properties.Resources.accept;
            Selection.Name = "Selection";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(gridmov);
            groupBox3.Controls.Add(label5);
            groupBox3.Location = new System.Drawing.Point(6, 471);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(1146, 313);
            groupBox3.TabIndex = 157;
            groupBox3.TabStop = false;
            groupBox3.Text = "Relacion de Material por Requisicion, Primero escribe la cantidad y el precio antes de seleccionar el renglon";
            // 
            // gridmov
            // 
            headerStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.ActiveCaption;
            headerStyle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            gridmov.ColumnHeadersDefaultCellStyle = headerStyle;
            gridmov.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridmov.Columns.AddRange(new DataGridViewColumn[] {
            OC,
            CantOC,
            PrecOC});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            gridmov.DefaultCellStyle = cellStyle;
            gridmov.Location = new System.Drawing.Point(10, 59);
            gridmov.Name = "gridmov";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            gridmov.RowHeadersDefaultCellStyle = rowHeaderStyle;
            gridmov.Size = new System.Drawing.Size(1121, 201);
            gridmov.TabIndex = 1;
            gridmov.CellContentClick += new DataGridViewCellEventHandler(gridmov_CellContentClick);
            // 
            // OC
            // 
            OC.HeaderText = "OC";
            OC.Name = "OC";
            OC.Resizable = DataGridViewTriState.True;
            OC.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // CantOC
            // 
            CantOC.HeaderText = "CantOC";
            CantOC.Name = "CantOC";
            // 
            // PrecOC
            // 
            PrecOC.HeaderText = "PrecOC";
            PrecOC.Name = "PrecOC";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(7, 19);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(47, 13);
            label5.TabIndex = 0;
            label5.Text = "No. Req";
            // 
            // label14
            // 
            label14.BackColor = System.Drawing.Color.DodgerBlue;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label14.ForeColor = System.Drawing.SystemColors.Window;
            label14.Location = new System.Drawing.Point(3, 59);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(73, 18);
            label14.TabIndex = 171;
            label14.Text = "No. OC";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ocompra
            // 
            ocompra.AutoSize = true;
            ocompra.Location = new System.Drawing.Point(33, 79);
            ocompra.Name = "ocompra";
            ocompra.Size = new System.Drawing.Size(13, 13);
            ocompra.TabIndex = 172;
            ocompra.Text = "0";
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewImageColumn1.HeaderText = "Selecciona";
            dataGridViewImageColumn1.Image = Properties.Resources.accept;
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            // 
            // dataGridViewImageColumn2
            // 
            dataGridViewImageColumn2.HeaderText = "Selection";
            dataGridViewImageColumn2.Image = Properties.Resources.accept;
            dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            // 
            // ocupado
            // 
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Location = new System.Drawing.Point(6, 34);
            ocupado.Name = "ocupado";
            ocupado.Size = new System.Drawing.Size(30, 26);
            ocupado.TabIndex = 159;
            ocupado.TabStop = false;
            // 
            // porCapturaToolStripMenuItem
            // 
            porCapturaToolStripMenuItem.Name = "porCapturaToolStripMenuItem";
            porCapturaToolStripMenuItem.Size = new System.Drawing.Size(180, 26);
            porCapturaToolStripMenuItem.Text = "Por Captura";
            porCapturaToolStripMenuItem.Click += new EventHandler(porCapturaToolStripMenuItem_Click);
            // 
            // porPresupuestoOriginalToolStripMenuItem
            // 
            porPresupuestoOriginalToolStripMenuItem.Name = "porPresupuestoOriginalToolStripMenuItem";
            porPresupuestoOriginalToolStripMenuItem.Size = new System.Drawing.Size(270, 26);
            porPresupuestoOriginalToolStripMenuItem.Text = "Por Presupuesto Original";
            porPresupuestoOriginalToolStripMenuItem.Click += new EventHandler(porPresupuestoOriginalToolStripMenuItem_Click);
            // 
            // existenciaAlmacenToolStripMenuItem
            // 
            existenciaAlmacenToolStripMenuItem.Name = "existenciaAlmacenToolStripMenuItem";
            existenciaAlmacenToolStripMenuItem.Size = new System.Drawing.Size(252, 26);
            existenciaAlmacenToolStripMenuItem.Text = "Existencia en Articulos";
            existenciaAlmacenToolStripMenuItem.Click += new EventHandler(existenciaAlmacenToolStripMenuItem_Click);
            // 
            // Budgets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1236, 750);
            this.Controls.Add(groupBox4);
            this.Controls.Add(ocupado);
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox2);
            this.Controls.Add(noreqs);
            this.Controls.Add(ocompra);
            this.Controls.Add(label4);
            this.Controls.Add(label14);
            this.Controls.Add(button1);
            this.Controls.Add(finder);
            this.Controls.Add(label8);
            this.Controls.Add(label3);
            this.Controls.Add(label23);
            this.Controls.Add(diascred);
            this.Controls.Add(monto);
            this.Controls.Add(fecha);
            this.Controls.Add(label2);
            this.Controls.Add(consecutivo);
            this.Controls.Add(nocc);
            this.Controls.Add(menuStrip1);
            this.Controls.Add(groupBox1);
            this.Controls.Add(cbobudget);
            this.Controls.Add(label1);
            this.Name = "Budgets";
            this.Text = "Budgets";
            this.WindowState = FormWindowState.Maximized;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridbudget)).EndInit();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridreq)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(gridmov)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ocupado)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
