/*
 * Form handlers that build a colour-coded expense grid from stored invoice records and their
 * payment complements, open the Compras3 dialog with values taken from this form, start an
 * external program through a parameter file, and audit a month's XML invoice files against
 * database records and orders. porPeriodoToolStripMenuItem_Click resets shared counters, runs
 * crearexcel through continuaegresos on the UI thread, and then colours each grid row and writes
 * the tallies into labels. crearexcel fills the shared dtjoin table and the vdepositos,
 * vmonto_complementos and nocomplementos fields that the click handler reads afterwards. The two
 * XML audit handlers call descomponexml for each file, which fills shared fields such as
 * NumeroFactura and TipodeComprobante, and they append rows to the shared dtada table shown in
 * gridaudit. Text values placed into SQL here pass through escapasql before concatenation.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Net.Mail;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using test2;
using System.Diagnostics.Eventing.Reader;
using System.Security.Policy;
using Ionic.Zip;
using rutinamodule1;
using System.IO.Compression;
using iTextSharp.text.xml;
using System.Threading.Tasks;
using System.Security.Cryptography;
using ThoughtWorks.QRCode.Codec;
using System.DirectoryServices.ActiveDirectory;
using System.Reflection.Emit;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.Windows.Forms.DataVisualization.Charting;


namespace test2
{
    public partial class ctrlftp : Form
    {

        /// <summary>
        /// Builds the expense view for the period: deletes any previous Egresos.xls, resets the
        /// counters, runs the query and join, then colours each grid row and writes the tallies
        /// into labels. IngresoEgreso is set to "E" here because crearexcel reads it to choose the
        /// table and the tipo filter.
        /// </summary>
        private async void porPeriodoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            lini2.Text = System.DateTime.Now.ToShortTimeString();
            IngresoEgreso = "E";
            vfileexcel = "Egresos.xls";
            label9.Text = "Egresos";
            dtjoin.Clear();
            vprocesados = 0;
            // If the spreadsheet exists and File.Delete throws, for example because another
            // program holds it open, the handler shows a warning and returns before any counter is
            // reset or any query runs.
            if (File.Exists(@"c:\polarisstar\" + vfileexcel))
                {
                    try

                    {
                        File.Delete(@"c:\polarisstar\" + vfileexcel);

                    }
                    catch (Exception x5)
                    {
                        milibreria.mensajeerror("CUIDADO", "esposible que el archivo de excel Egresos este abierto!, por lo que no se puede continuar!");
                        return;
                    }
                }

            // These shared fields are reset here because crearexcel only adds to them; without the
            // reset, a second run would add onto the totals of the first.
            nocomplementos = 0;
            vdepositos = 0;
            vmonto_complementos = 0;
            muestra();

            // RunSynchronously executes continuaegresos on the current UI thread, so crearexcel
            // has finished before the await line, and the await then completes at once. The UI
            // stays responsive during the query only through the Application.DoEvents calls inside
            // crearexcel.
            var otask = new Task(continuaegresos);
            otask.RunSynchronously();
            await otask;



            cierras();
            // An empty join ends the handler here, after cierras, and the summary labels keep
            // whatever values they held from an earlier run.
            if (dtjoin.Rows.Count==0)
            {
                milibreria.mensajeerror("Cuidado", "no hay informacion solicitada");
                return;
            }
            directo.DataSource = dtjoin;
            directo.Refresh();
            int vcanceldos = 0;
            int vblack = 0;
            int vFcomple = 0;
            int erroresmetodoforma = 0;
            // vdepositos is recomputed from the grid, which discards the sum crearexcel built from
            // dt2, so the label shows only the deposits of the rows visited in the loop below.
            vdepositos = 0;
            // The loop stops at Count-1, so the last grid row is neither coloured nor counted,
            // while the cuantos label shows the full Rows.Count.
            for (int i = 0; i< directo.Rows.Count-1;i++) 
            {
                // The checks run in this fixed order and each later match overwrites BackColor, so
                // a row's final colour comes from the last rule that applies, while every counter
                // is incremented on its own. Example: a row with modo "C", blacklist "SI" and a
                // nopoliza ends up LightGray, yet it still adds one to vcanceldos, to vblack and
                // to vprocesados.
                if (directo.Rows[i].Cells["modo"].FormattedValue.ToString()=="C") 
                {
                  directo.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
                    vcanceldos++;
                }
                if (directo.Rows[i].Cells["tipo"].FormattedValue.ToString().Length==0)
                {
                    directo.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                }
                // retornanumero turns the formatted cell text into a number; only a positive
                // deposit colours the row and is added to vdepositos.
                if (milibreria.retornanumero(directo.Rows[i].Cells["depositos"].FormattedValue.ToString())>0)
                {
                    directo.Rows[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                    vdepositos += milibreria.retornanumero(directo.Rows[i].Cells["depositos"].FormattedValue.ToString());
                }
                // Rows with tipo "P" add to nocomplementos on top of the complement count
                // crearexcel already added, so lcomplemento shows both. Example: 3 joined
                // complement rows plus 2 invoices of tipo "P" display 5.
                if (directo.Rows[i].Cells["tipo"].FormattedValue.ToString()=="P") 
                {
                    directo.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                    nocomplementos++;
                }
                if (directo.Rows[i].Cells["blacklist"].FormattedValue.ToString()=="SI") 
                {
                    directo.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                    vblack++;
                }
                if (directo.Rows[i].Cells["nopoliza"].FormattedValue.ToString().Length>0) 
                {
                    directo.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    vprocesados++;
                }
                // The error texts compared here must be exactly the strings crearexcel writes into
                // the error column; changing one side and not the other stops the BurlyWood and
                // Orange colouring and counting.
                if (directo.Rows[i].Cells["error"].FormattedValue.ToString()== "E=F Comp")
                {
                    directo.Rows[i].DefaultCellStyle.BackColor = Color.BurlyWood;
                    vFcomple++;
                }
                if (directo.Rows[i].Cells["error"].FormattedValue.ToString()== "E=PUE con 99" || directo.Rows[i].Cells["error"].FormattedValue.ToString()== "E=PPD sin 99")
                {
                    directo.Rows[i].DefaultCellStyle.BackColor = Color.Orange;
                    erroresmetodoforma++;
                }
            }

            cancelados.Text = vcanceldos.ToString();
            cancelados.BackColor = Color.Pink;
            cuantos.Text = string.Format("{0:n}",directo.Rows.Count);
            lingresos.Text = string.Format("{0:n}",vdepositos);
            lingresos.BackColor = Color.AliceBlue;
            mcomplementos.Text =  string.Format("{0:n}",vmonto_complementos);
            lcomplemento.Text =  string.Format("{0:n}",nocomplementos);
            procesados.Text = string.Format("{0:n}",vprocesados);
            lblacklist.Text =  string.Format("{0:n}",vblack);
            button13.Visible = true;
            button14.Visible = true;
            lfin2.Text = System.DateTime.Now.ToShortTimeString();
            fcompl.Text = string.Format("{0:n}", vFcomple);
            fcompl.BackColor = Color.BurlyWood;
            label61.BackColor = Color.BurlyWood;
            errmet_form.Text = string.Format("{0:n}", erroresmetodoforma);
            errmet_form.BackColor = Color.DarkOrange;
            label62.BackColor= Color.DarkOrange;
        }
        /// <summary>
        /// Disables its own menu item, runs pushdata on a thread-pool thread through Task.Start,
        /// and awaits it without blocking the UI. The item is not re-enabled in this handler.
        /// </summary>
        private async void enviarServidorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            enviarServidorToolStripMenuItem.Enabled= false;
            linicio.Text = System.DateTime.Now.ToShortTimeString();
            muestra();
            var otask = new Task(pushdata);
            otask.Start();
            await otask;
            cierras();
            // errores is read after pushdata has finished; when it is positive, the text file is
            // opened with whatever program the shell associates with it, and the Process handle is
            // released at once without waiting.
            if (errores>0) 
            {
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = @"c:\galbelix\dontup.txt";
                proc.Start();
                proc.Close();
            }
            lfin.Text = System.DateTime.Now.ToShortTimeString();
        }
        /// <summary>
        /// Reads the invoice records for the fechini to fechfin range, adds one dtjoin row per
        /// record plus one per linked payment complement, and labels each row's payment method and
        /// payment form combination in the error column.
        /// </summary>
        private void crearexcel() 
        {
            // checafechamex leaves its converted result in the shared milibreria.fechamex, so each
            // date has to be read back right after its own call, before the next conversion
            // overwrites it.
            string sfind = fechini.Text;
            milibreria.checafechamex(sfind);
            sfind = milibreria.fechamex;
            string sfin = fechfin.Text;
            milibreria.checafechamex(sfin);
            sfin = milibreria.fechamex;
            string tipoord = "";
            // User NOTA30, compared upper-cased, gets filesxml rows with tipo RV or E in both
            // directions. Everyone else gets filesxml_ingresos for "I" or filesxml otherwise,
            // filtered to tipo equal to IngresoEgreso or "P". The dates are compared as text in
            // the converted format.
            if (IngresoEgreso == "E" || IngresoEgreso == "I") 
            {
                if (milibreria.Usuario.ToUpper() == "NOTA30")
                {
                    tipoord = "select id,nombrefile,proveedor_cliente,factura,monto,cheque,uuid,tipo,ruta," +
                           "fechafac,fechaup,serie,moneda,tc,rfc,depositos,modo,blacklist,nopoliza,iva,isrret,ivaret,subtotal,metodopago,formapago " +
                           "from filesxml where (tipo='RV' or tipo='E') and fechafac>='" + escapasql(sfind) + "' and fechafac<='" + escapasql(sfin) + "'";
                }
                else tipoord = "select id,nombrefile,proveedor_cliente,factura,monto,cheque,uuid,tipo,ruta," +
                    "fechafac,fechaup,serie,moneda,tc,rfc,depositos,modo,blacklist,nopoliza,iva,isrret,ivaret,subtotal,metodopago,formapago " +
                    "from " + (IngresoEgreso == "I" ? "filesxml_ingresos" : "filesxml") + " where (tipo='" + IngresoEgreso + "' or tipo='P') and fechafac>='" + escapasql(sfind) + "' and fechafac<='" + escapasql(sfin) + "'";
            }
            //mandamos a analizar los complementos


            dtanalisis.Clear();
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            string vdocs = string.Format("{0:MM/dd/yyyy}", DateTime.Now);
            string vfecha = "";

            Application.DoEvents();
            dt2 = milibreria.readdataset(tipoord, "");
            // dtjoin is cleared again here, so the rows added below are its only content when the
            // caller binds it.
            dtjoin.Clear();
            for (int n = 0; n < dt2.Rows.Count; n++)
            {
                vmonto += milibreria.retornanumero(dt2.Rows[n]["monto"].ToString());
                vdepositos += milibreria.retornanumero(dt2.Rows[n]["depositos"].ToString());
                // Despite its name, vfecha carries the invoice uuid; it is the key for the
                // complementos lookup below through the uuidingreso column.
                vfecha = dt2.Rows[n]["uuid"].ToString();
                try
                {



                    // A fechaup shorter than 10 characters is replaced by "01/01/1900" so the
                    // column always holds a full date text. Apart from that, both branches add the
                    // same values in the same positional order, which has to match the column
                    // order of dtjoin.
                    if (dt2.Rows[n]["fechaup"].ToString().Length >= 10)
                    {
                        dtjoin.Rows.Add(dt2.Rows[n]["id"].ToString(),//1
                                                dt2.Rows[n]["nombrefile"].ToString(),//2
                                                dt2.Rows[n]["proveedor_cliente"].ToString(),//3
                                                dt2.Rows[n]["factura"].ToString(),//4
                                                dt2.Rows[n]["monto"].ToString(),//5
                                                dt2.Rows[n]["cheque"].ToString(),//6
                                                dt2.Rows[n]["uuid"].ToString(),//7
                                                dt2.Rows[n]["tipo"].ToString(),//8
                                                dt2.Rows[n]["ruta"].ToString(), //9
                                                dt2.Rows[n]["fechafac"].ToString(), //10
                                                dt2.Rows[n]["fechaup"].ToString(), //11
                                                dt2.Rows[n]["serie"].ToString(),  //12
                                                dt2.Rows[n]["moneda"].ToString(), //13
                                                dt2.Rows[n]["tc"].ToString(), //14
                                                dt2.Rows[n]["rfc"].ToString(), //15
                                                dt2.Rows[n]["modo"].ToString(), //16
                                                milibreria.retornanumero(dt2.Rows[n]["depositos"].ToString()), //17
                                                dt2.Rows[n]["blacklist"].ToString(), //18
                                                "", //19
                                                "", //20
                                                "", //21
                                                0, //22
                                                "", //23
                                                0, //24
                                                "", //25
                                                dt2.Rows[n]["nopoliza"].ToString(),//26
                                                milibreria.retornanumero(dt2.Rows[n]["iva"].ToString()),//27
                                                milibreria.retornanumero(dt2.Rows[n]["isrret"].ToString()),//28
                                                milibreria.retornanumero(dt2.Rows[n]["ivaret"].ToString()),//29
                                                milibreria.retornanumero(dt2.Rows[n]["subtotal"].ToString()),//30
                                                dt2.Rows[n]["formapago"].ToString(),  //31
                                                dt2.Rows[n]["metodopago"].ToString()  //32
                                                , "");  //33




                    }
                    else
                    {
                        dtjoin.Rows.Add(dt2.Rows[n]["id"].ToString(),//1
                                                dt2.Rows[n]["nombrefile"].ToString(),//2
                                                dt2.Rows[n]["proveedor_cliente"].ToString(),//3
                                                dt2.Rows[n]["factura"].ToString(),//4
                                                dt2.Rows[n]["monto"].ToString(),//5
                                                dt2.Rows[n]["cheque"].ToString(),//6
                                                dt2.Rows[n]["uuid"].ToString(),//7
                                                dt2.Rows[n]["tipo"].ToString(),//8
                                                dt2.Rows[n]["ruta"].ToString(), //9
                                                dt2.Rows[n]["fechafac"].ToString(), //10
                                                "01/01/1900", //11
                                                dt2.Rows[n]["serie"].ToString(),  //12
                                                dt2.Rows[n]["moneda"].ToString(), //13
                                                dt2.Rows[n]["tc"].ToString(), //14
                                                dt2.Rows[n]["rfc"].ToString(), //15
                                                dt2.Rows[n]["modo"].ToString(), //16
                                                milibreria.retornanumero(dt2.Rows[n]["depositos"].ToString()), //17
                                                dt2.Rows[n]["blacklist"].ToString(), //18
                                                "", //19
                                                "", //20
                                                "", //21
                                                0, //22
                                                "", //23
                                                0, //24
                                                "", //25
                                                dt2.Rows[n]["nopoliza"].ToString(),//26
                                                milibreria.retornanumero(dt2.Rows[n]["iva"].ToString()),//27
                                                milibreria.retornanumero(dt2.Rows[n]["isrret"].ToString()),//28
                                                milibreria.retornanumero(dt2.Rows[n]["ivaret"].ToString()),//29
                                                milibreria.retornanumero(dt2.Rows[n]["subtotal"].ToString()),//30
                                                dt2.Rows[n]["formapago"].ToString(),//31
                                                dt2.Rows[n]["metodopago"].ToString()  //32
                                                , "");   //33



                    }
                    
                }
                catch (Exception x3)
                {
                    // A failed Add only shows a warning; the loop goes on, and the complement
                    // lookup still runs for this invoice.
                    milibreria.mensajeerror("CUIDADO", "problemas en el record memory! dtjoin");
                }



                Application.DoEvents();
                // One query per invoice: each complement whose uuidingreso matches this invoice's
                // uuid becomes an extra dtjoin row carrying the invoice id, file name, party and
                // uuid, with the complement's ObjetoImpDR, fecha, uuid and monto in positions 19
                // to 22 and neutral values elsewhere.
                dt = milibreria.readdataset("select * from complementos where uuidingreso='" + escapasql(vfecha) + "'", "");

                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    try
                    {
                        dtjoin.Rows.Add(dt2.Rows[n]["id"].ToString(),//1
                            dt2.Rows[n]["nombrefile"].ToString(),//2
                            dt2.Rows[n]["proveedor_cliente"].ToString(),//3
                            "",//4
                            0,//5
                            "",//6
                            dt2.Rows[n]["uuid"].ToString(),//7
                            "",//8
                            "", //9
                            "01/01/1900", //10
                            "01/01/1900", //11
                            "",  //12
                            "", //13
                            "", //14
                            "", //15
                            "", //16
                            0, //17
                            "", //18
                            dt.Rows[m]["ObjetoImpDR"].ToString(),//19
                            dt.Rows[m]["fecha"].ToString(), //20
                            dt.Rows[m]["uuid"].ToString(), //21
                            dt.Rows[m]["monto"].ToString(), //22
                            "",//23
                            0, //24
                            "", //25
                            "",//26
                            "",//27
                            "",//28
                            "");   //29

                    }
                    catch (Exception x3)
                    {
                        milibreria.mensajeerror("CUIDADO", "problemas en el record memory! dtjoin complementos");
                    }

                    // The complement amount is added even when its Add failed, so
                    // vmonto_complementos can include amounts that have no visible row.
                    vmonto_complementos += milibreria.retornanumero(dt.Rows[m]["monto"].ToString());
                }
                // Counts the complements of this invoice; across the whole loop this adds up every
                // complement of every invoice in the range.
                nocomplementos += dt.Rows.Count;
                int idok = 0;
                string am1 = "";
                // This pass scans all of dtjoin after each invoice, so earlier rows are labelled
                // again each time with the same result. PUE with form 99 gets "E=PUE con 99", PPD
                // with any other form gets "E=PPD sin 99", and PPD with 99 gets "E=F Comp". Any
                // other method value, including the empty one on complement rows, leaves error
                // untouched.
                for (int l = 0;l < dtjoin.Rows.Count;l++)
                {
                    if (dtjoin.Rows[l]["metodopago"].ToString()=="PUE" &&
                        dtjoin.Rows[l]["formapago"].ToString()=="99") 
                    {
                        dtjoin.Rows[l]["error"] = "E=PUE con 99";
                    }
                    if (dtjoin.Rows[l]["metodopago"].ToString() == "PPD" &&
                        dtjoin.Rows[l]["formapago"].ToString() != "99")
                    {
                        dtjoin.Rows[l]["error"] = "E=PPD sin 99";
                    }
                    if (dtjoin.Rows[l]["metodopago"].ToString() == "PPD" &&
                        dtjoin.Rows[l]["formapago"].ToString() == "99")
                        dtjoin.Rows[l]["error"] = "E=F Comp";
                }

            }
        }
        /// <summary>
        /// Wraps crearexcel so it can be passed as a Task action; the body has no await, so it runs
        /// entirely on whatever thread starts the task.
        /// </summary>
        public async void continuaegresos() 
        {
            crearexcel();
        }
        /// <summary>
        /// Each header click on the directo grid triggers calcula_RE.
        /// </summary>
        private void directo_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            calcula_RE();
        }
        /// <summary>
        /// Loads into directo the filesxml rows of the current RFC within the date range whose file
        /// name starts with "E". Then, for each row whose tipo is "EGRESO" in any case, it looks up
        /// nom_empleados_historia by uuid and, when a record exists, compares that record's
        /// receptor with the row's uuid and shows one message for a match or a mismatch.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            string sql = "";
            string fechainicial = fechini.Text;
            milibreria.checafechamex(fechainicial);
            fechainicial = milibreria.fechamex;
            string fechafinal = fechfin.Text;
            milibreria.checafechamex(fechafinal);
            fechafinal = milibreria.fechamex;
            sql = "select id,proveedor_cliente,cheque,factura,serie,fechafac,monto,nombrefile,tipo,ruta,uuid,readtype," +
                "receptor,cuentabanco,moneda,tc,nopoliza,depositos,rfc,iva from filesxml where usuario='" +
                escapasql(milibreria.MiRFC) + "' and fechafac>='" + escapasql(fechainicial) + "' and fechafac<='" + escapasql(fechafinal) + "' and substring(nombrefile,1,1)='E'";
            milibreria.llenargrid(directo,sql);
            string vuuid = "";
            DataTable nomina2 = new DataTable();
            
            for (int i = 0; i< directo.Rows.Count-1; i++)
            {
                if (directo.Rows[i].Cells["tipo"].FormattedValue.ToString().ToUpper()=="EGRESO")
                {
                    vuuid = directo.Rows[i].Cells["uuid"].FormattedValue.ToString();
                    nomina2 = milibreria.readdataset("select * from nom_empleados_historia where uuid='" + escapasql(vuuid) + "'", "nom_empleados_historia");
                    if (nomina2.Rows.Count>0)
                    {
                        if (nomina2.Rows[0]["receptor"].ToString()==directo.Rows[i].Cells["uuid"].FormattedValue.ToString())
                        {
                            MessageBox.Show("ien");
                        }
                        else
                        {
                            MessageBox.Show("diferente");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Requires a payment method. It then resets the records flagged leido '9' back to 'N' for
        /// the current RFC, builds the policy with makepolicy("LM"), copies this form's fields into
        /// static members of Compras3 and opens that form modally.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            if (comboBox2.Text.Length==0)
            {
                MessageBox.Show("Cuidado selecciona el metodo de pago");
                return;
            }
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            // The update and makepolicy run before the open-form check below, so they have already
            // taken effect even when the handler stops because Compras3 is open.
            milibreria.actualiza("update filesxml set leido='N' where leido='9' and usuario='"+escapasql(milibreria.MiRFC)+"'", "filesxml");
            makepolicy("LM");
            // The statics are assigned before the Compras3 instance is created and shown, so the
            // dialog sees these values when it is built or loaded. The pairing follows these
            // assignments, for example the bcodestino text goes to ReceptorNombre.
            milibreria.remarkAda_cxp = textBox1.Text;
            Compras3.EmisorNombre = comboBox2.SelectedValue.ToString();
            Compras3.ReceptorNombre = bcodestino.Text;
            Compras3.EmisorDomicilioCalle = ult4.Text;
            Compras3.EmisorDomicilioColonia = moneda.Text;
            Compras3.EmisorDomicilioMunicipio = cbobcoorigen.Text;
            Compras3.EmisorDomicilioEstado = tc.Text;
            Compras3.cuentaIEPS = beneficiario.Text;
            Compras3.descIEPS = nametv.Text;
            Compras3.cuentacompra = rfctv.Text;
            Compras3.FormaPago = comboBox2.Text;
            Compras3.numServicio = noos.Text;

            Compras3 oCompras3 = new Compras3();
            // Only one Compras3 may be open: if Application.OpenForms already holds one, the
            // handler restores the idle image and returns without showing the new instance.
            foreach (var item in Application.OpenForms)
            {
                if (item.GetType() == typeof(Compras3))
                {
                    ocupado.Image = Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    MessageBox.Show("el modulo cuentas por pagar esta abierto, favor de cerrarlo antes!", "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
            }
            DialogResult dr = oCompras3.ShowDialog();
            // Whatever the dialog returns, the busy image is replaced by the HAPPY image; the
            // branches on varcxp and on the dialog result only repeat that step.
            if (oCompras3.varcxp == "OK" || oCompras3.varcxp == null)
            {
                    ocupado.Image = Properties.Resources.HAPPY;
                    ocupado.Refresh();
            }

            if (dr == DialogResult.OK)
            {

                ocupado.Image = Properties.Resources.HAPPY;
                ocupado.Refresh();
            }
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
        }
        private void button12_Click(object sender, EventArgs e)
        {
            groupBox3.Visible= false;
        }
        /// <summary>
        /// Validates the payment method when focus leaves the combo and sets which bank fields
        /// apply. "01" disables the origin and destination bank fields and sets the origin to "NA".
        /// "02" enables the origin fields but disables and clears the destination. "03" enables
        /// everything and clears the destination values. Any other value leaves the fields as they
        /// were.
        /// </summary>
        private void comboBox2_Leave(object sender, EventArgs e)
        {
            // A null SelectedValue means the typed text matches no list item; focus goes back to
            // the combo and no field state changes.
            if (comboBox2.SelectedValue==null)
            {
                MessageBox.Show("Cuidado selecciona una opcion permitida..");
                comboBox2.Focus();
                return;
            }

            if (comboBox2.SelectedValue.ToString()=="01") 
            {
                textBox1.Enabled = true;
                cbobcoorigen.Enabled= false;
                cbobcoorigen.Text = "NA";
                beneficiario.Enabled= false;
                nametv.Enabled= true;
                rfctv.Enabled= true;
                bcodestino.Enabled= false;
                ult4.Enabled= false;
                bcodestino.Text = "";
                ult4.Text = "";
            }
            if (comboBox2.SelectedValue.ToString() == "02")
            {
                textBox1.Enabled = true;
                cbobcoorigen.Enabled = true;
                beneficiario.Enabled = true;
                nametv.Enabled = true;
                rfctv.Enabled = true;
                bcodestino.Enabled = false;
                ult4.Enabled = false;
                bcodestino.Text = "";
                ult4.Text = "";
            }
            if (comboBox2.SelectedValue.ToString() == "03")
            {
                textBox1.Enabled = true;
               cbobcoorigen.Enabled = true;
               beneficiario.Enabled = true;
               nametv.Enabled = true;
               rfctv.Enabled = true;
               bcodestino.Enabled = true;
               ult4.Enabled = true;
               bcodestino.Text = "";
               ult4.Text = "";
            }

        }
        /// <summary>
        /// Reads the current user's certificate settings, checks that the external program exists,
        /// asks for the access password, writes a one-line parameter file and starts the program
        /// without waiting for it.
        /// </summary>
        private void button23_Click(object sender, EventArgs e)
        {
            string archpfx = "";
            string passwrpfx = "";
            DataSet dtpkis = new DataSet();
            dtpkis = milibreria.traedataset("SELECT * FROM OPCIONESFE where usuario='"+escapasql(milibreria.Usuario)+"'", "opcionesfe");
                // The DataTableCollection lookup ignores case when only one table matches, so
                // "opcionesfe" and "OpcionesFE" refer to the same table. The loop reads row 0 on
                // every pass, so with several rows the first row's file and password are the ones
                // used.
                if (dtpkis.Tables["opcionesfe"].Rows.Count>0) 
            {
                for (int h = 0;h < dtpkis.Tables["OpcionesFE"].Rows.Count;h++) 
                {
                    archpfx = dtpkis.Tables["opcionesfe"].Rows[0]["ARCHIVOPFX"].ToString();
                    passwrpfx = dtpkis.Tables["opcionesfe"].Rows[0]["CONTRASEÑAPFX"].ToString();
                    // Module1.filedelpfx is a shared static built as StartupPath\PKI\DirDatos\file
                    // name, and it is also written into the parameter line below.
                    Module1.filedelpfx = Application.StartupPath + @"\PKI\"+ milibreria.DirDatos + @"\" + archpfx;
                }
            }
            else
            {
                MessageBox.Show("cuidado no hay datos del .cer o .key ");
                return;
            }
            // The presence of the program at this fixed path gates the feature; without it the
            // handler stops before asking for the password.
            string rutascrap = @"c:\galbelix\scrap2022\SATCONLIB.exe";
            if (!File.Exists(rutascrap))
            {
                MessageBox.Show("Cuidado no tienes permiso para uso del Scrap...");
                return;
            }
                    
                    string vpass = passwrpfx;



                    // The input box starts filled with the stored certificate password text;
                    // cancelling returns, and an empty answer is rejected.
                    if (milibreria.InputBox("Password", "cual es la password de acceso al SAT?", ref vpass, true) != DialogResult.OK)
                        return;
                        if (vpass.Length == 0)
                        {
                            MessageBox.Show("cuidado el password no puede estar vacio");
                            return;
                        }
                    string rutaprm = @"c:\galbelix\scrap.txt";
                    Application.DoEvents();
                    // The file is deleted first and then opened in append mode, so it ends up with
                    // exactly one line.
                    if (File.Exists(rutaprm))
                    {
                        File.Delete(rutaprm);
                    }

                    string vdesde = scrapini.Text + " 00:00:00";
                    string vhasta = scrapfin.Text + " 23:59:59";
                    Application.DoEvents();
                    StreamWriter oprm = new StreamWriter(rutaprm, true);
                    // The line is pipe-separated: RFC, company in use, entered password, start
                    // date, end date, certificate path, stored certificate password and the
                    // literal >RECIBIDAS<. The start gets " 00:00:00" appended and the end "
                    // 23:59:59", so both boundary days are covered in full.
                    oprm.WriteLine(milibreria.MiRFC + "|" + milibreria.EmpresaEnUso + "|" + vpass + "|" + vdesde + "|" + vhasta + "|" + Module1.filedelpfx + "|" + passwrpfx + "|>RECIBIDAS<");
                    oprm.Close();
                    // The process is started with no arguments, so any input it takes from this
                    // handler has to come through the file written above.
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(@"c:\galbelix\scrap2022\SATCONLIB.exe");

                    proc.StartInfo = psi;
                    proc.Start();
           
        }
        /// <summary>
        /// Scans the received-invoice folder for the month of scrapini and appends one dtada row
        /// per parsed XML file, marking whether its uuid already exists in filesxml. dtada is not
        /// cleared first, so repeated runs add the same files again.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)
        {

            string vencuentra = "";
            string vrfc = "";
            string fechapago;
            DateTime vvfacfecha = Convert.ToDateTime(scrapini.Text);
            // The month is not zero-padded, so March becomes "\3\" rather than "\03\".
            string rutacfdi433 = @"C:\buzon\" + milibreria.MiRFC + @"\recibidas\" + vvfacfecha.Year.ToString() + @"\" + vvfacfecha.Month.ToString() + @"\";
            // File.Exists returns false for a directory path, so CreateDirectory runs on every
            // call; it does nothing when the folder already exists.
            if (!File.Exists(rutacfdi433))
            {
                Directory.CreateDirectory(rutacfdi433);
            }

            // The form stays disabled while the files are scanned and is re-enabled only after the
            // loop and the grid binding.
            this.Enabled = false;
            int cuantos5;

            string vserie = "";
            String vvendedor = "";
            string vven = "";
            cuantos5 = 0;
            // Only .xml files directly inside the folder are read; subfolders are not searched.
            string[] xmlFiles = Directory.GetFiles(rutacfdi433, "*.xml");
            DataTable dtf = new DataTable();
            DataTable dtanu = new DataTable();
            foreach (string archivoxml in xmlFiles)
            {
                // These fields are shared with descomponexml; clearing them before each parse
                // keeps one file's values from carrying into the next.
                NumeroFactura = "";
                idrelacionado = "";
                foliofacturarelacionada = "";

                Application.DoEvents();
                descomponexml(archivoxml);
                fechapago = DateTime.Now.ToShortDateString();
                // The payment date defaults to today and is replaced by FECHAINICIALPAGO when
                // descomponexml found one.
                if (FECHAINICIALPAGO != "")
                {
                    fechapago = Convert.ToDateTime(FECHAINICIALPAGO).ToShortDateString();
                }
                // Issuer names longer than 200 characters are cut to their first 199.
                if (EmisorNombre != null)
                {
                    if (EmisorNombre.Length > 200) vvendedor = EmisorNombre.Substring(0, 199); else vvendedor = EmisorNombre;
                }
                else EmisorNombre = "Sin Nombre";
                vven = EmisorUUID + ".xml";





                // Payment receipts ("P") keep their type; any other document becomes "I" when this
                // company's RFC is the issuer and "E" otherwise.
                if (milibreria.MiRFC == EmisorRfc) if (TipodeComprobante != "P") TipodeComprobante = "I";


                if (milibreria.MiRFC != EmisorRfc) if (TipodeComprobante != "P") TipodeComprobante = "E";

                // A null NumeroFactura is rebuilt from FechaCertificacion characters 2-3, 5-6,
                // 8-9, 11-12 and 14-15; for a value shaped yyyy-MM-ddTHH:mm:ss this yields
                // yyMMddHHmm. Rows are added only in the else branch, so a file that reaches this
                // path is not listed.
                if (NumeroFactura == null) NumeroFactura = FechaCertificacion.Substring(2, 2) + FechaCertificacion.Substring(5, 2) + FechaCertificacion.Substring(8, 2) + FechaCertificacion.Substring(11, 2) + FechaCertificacion.Substring(14, 2);
                else
                {
                    // Otherwise the folio goes through quitaalfas and retornaentero64; when that
                    // gives 0, the certification-time digits are used instead.
                    long numfactura = milibreria.retornaentero64(milibreria.quitaalfas(NumeroFactura));
                    NumeroFactura = numfactura.ToString();
                    if (numfactura == 0)
                    {
                        NumeroFactura = FechaCertificacion.Substring(2, 2) + FechaCertificacion.Substring(5, 2) + FechaCertificacion.Substring(8, 2) + FechaCertificacion.Substring(11, 2) + FechaCertificacion.Substring(14, 2);
                    }
                    // vserie holds "Encontrado.." when a filesxml row already has this uuid, and
                    // "No" otherwise.
                    dtf = milibreria.readdataset("select * from filesxml where uuid='" + escapasql(FolioFiscal) + "'", "filesxml");
                    if (dtf.Rows.Count > 0)
                        vserie = "Encontrado..";
                    else vserie = "No";

                    Application.DoEvents();




                    // The values are positional and must follow dtada's column order; the serie
                    // slot here carries milibreria.SerieXML.
                    dtada.Rows.Add(cuantos5, archivoxml, vvendedor, vserie, NumeroFactura, "", 0, "", milibreria.Usuario, "N", TipodeComprobante, rutacfdi433, FolioFiscal, FechaEmision.ToString(), fechapago.ToString(), TotalFactura, milibreria.SerieXML, monedaxml, NombreReceptor, tipocambio, EmisorRfc, MontoIvaFactura, RetencionIVA, RetencionISR);

                    cuantos5++;
                }
            }

            // The grid is bound once after the loop, so it shows nothing new until every file has
            // been parsed.
            gridaudit.DataSource = dtada;
            gridaudit.Refresh();
            this.Enabled = true;
        }
        /// <summary>
        /// Audits issued invoices: parses every XML file in the emitidas folder for the month,
        /// totals all their amounts, lists the type "I" documents not found in xmlcxc, then matches
        /// the month's orders against the listed invoice numbers and writes the reconciliation
        /// totals.
        /// </summary>
        private void button27_Click(object sender, EventArgs e)
        {
            contaxml.Visible= true;
            dtada.Clear();
            string vencuentra = "";
            string vrfc = "";
            string fechapago;
            DateTime vvfacfecha = Convert.ToDateTime(scrapini.Text);
            // Unlike the received-invoice path, this folder is not created here; it must exist
            // before Directory.GetFiles is called.
            string rutacfdi433 = @"C:\buzon\" + milibreria.MiRFC + @"\emitidas\" + vvfacfecha.Year.ToString() + @"\" + vvfacfecha.Month.ToString() + @"\";


            this.Enabled = false;
            int cuantos5;

            string vserie = "";
            String vvendedor = "";
            string vven = "";
            string vserie2 = "";
            string vpf = "";
            string vmod = "";
            double vsuma = 0;
            double vsumaloc = 0;
            double vsuma2 = 0;
            double vsumafrac = 0;
            double vsumafantasma = 0;
            cuantos5 = 0;

            string[] xmlFiles = Directory.GetFiles(rutacfdi433, "*.xml");
            DataTable dtf = new DataTable();
            DataTable dtanu = new DataTable();
            noxml.Text = xmlFiles.Length.ToString();
            noxml.Refresh();
            foreach (string archivoxml in xmlFiles)
            {
                label32.Text = (cuantos5 + 1).ToString();
                label32.Refresh();

                NumeroFactura = "";
                idrelacionado = "";
                foliofacturarelacionada = "";

                Application.DoEvents();
                descomponexml(archivoxml);
                // vsuma totals every parsed file, including those later skipped because they are
                // in xmlcxc or are not type "I", so totalsat reflects the whole folder.
                vsuma += TotalFactura;
                fechapago = DateTime.Now.ToShortDateString();
                if (FECHAINICIALPAGO != "")
                {
                    fechapago = Convert.ToDateTime(FECHAINICIALPAGO).ToShortDateString();
                }
                if (EmisorNombre != null)
                {
                    if (EmisorNombre.Length > 200) vvendedor = EmisorNombre.Substring(0, 199); else vvendedor = EmisorNombre;
                }
                else EmisorNombre = "Sin Nombre";
                vven = EmisorUUID + ".xml";

                // Files whose uuid already exists in xmlcxc are counted in cuantos5 but are not
                // listed.
                dtanu = milibreria.readdataset("select * from xmlcxc where uuid='" + escapasql(EmisorUUID) + "'", "auditxml");
                if (dtanu.Rows.Count > 0)
                {
                    if (NumeroFactura == null) NumeroFactura = FechaCertificacion.Substring(2, 2) + FechaCertificacion.Substring(5, 2) + FechaCertificacion.Substring(8, 2) + FechaCertificacion.Substring(11, 2) + FechaCertificacion.Substring(14, 2);
                    else
                        if (milibreria.retornaentero64(milibreria.quitaalfas(NumeroFactura)) == 0)
                    {
                        NumeroFactura = FechaCertificacion.Substring(2, 2) + FechaCertificacion.Substring(5, 2) + FechaCertificacion.Substring(8, 2) + FechaCertificacion.Substring(11, 2) + FechaCertificacion.Substring(14, 2);
                    }
                    Application.DoEvents();
                    cuantos5++;
                }

                else
                {

                    if (milibreria.MiRFC == EmisorRfc) if (TipodeComprobante != "P") TipodeComprobante = "I";


                    if (milibreria.MiRFC != EmisorRfc) if (TipodeComprobante != "P") TipodeComprobante = "E";

                    if (NumeroFactura == null) NumeroFactura = FechaCertificacion.Substring(2, 2) + FechaCertificacion.Substring(5, 2) + FechaCertificacion.Substring(8, 2) + FechaCertificacion.Substring(11, 2) + FechaCertificacion.Substring(14, 2);
                    else
                    {
                        long numfactura = milibreria.retornaentero64(milibreria.quitaalfas(NumeroFactura));
                        NumeroFactura = numfactura.ToString();
                        if (numfactura == 0)
                        {
                            NumeroFactura = FechaCertificacion.Substring(2, 2) + FechaCertificacion.Substring(5, 2) + FechaCertificacion.Substring(8, 2) + FechaCertificacion.Substring(11, 2) + FechaCertificacion.Substring(14, 2);
                        }

                        vpf = "---";
                        vmod = "---";
                        vserie = "---";
                        // Only income documents are listed, with vpf, vmod and vserie fixed to
                        // "---", and with xmldescripcion in the slot where the received scan puts
                        // the serie.
                        if (TipodeComprobante == "I")
                        {


                            Application.DoEvents();




                            dtada.Rows.Add(cuantos5, archivoxml, vvendedor, vserie, NumeroFactura, "", 0, "", milibreria.Usuario, "N", TipodeComprobante, rutacfdi433, FolioFiscal, FechaEmision.ToString(), fechapago.ToString(), TotalFactura, xmldescripcion, vpf, NombreReceptor, tipocambio, vmod, MontoIvaFactura, RetencionIVA, RetencionISR);
                            cuantos5++;
                        }
                    }
                }
            }
            gridaudit.DataSource = dtada;
            gridaudit.Refresh();
            // The three total labels are written only when gridaudit has rows.
            if (gridaudit.Rows.Count > 0)
            {
                totalsat.Text = string.Format("{0:n}", vsuma);
                totalno.Text =  string.Format("{0:n}", vsuma2);
                totalloc.Text = string.Format("{0:n}", vsumaloc);
            }
            // global is first computed from whatever totalsoft showed before this run; it is
            // overwritten below once the order totals are known.
            global.Text = string.Format("{0:n}", (milibreria.retornanumero(totalsoft.Text) - vsuma));
            totsucarcos.Text = string.Format("{0:n}", (vsumafantasma));

            //buscamos los pedidos
            DataTable dtpedidos = new DataTable();
            double vtotpedpol = 0;
            double vtotpedpolexcelso = 0;
            bool encontre = false;
            Application.DoEvents();
            // Reads the current user's orders whose fechaalta falls in the same year and month as
            // scrapini; DISTINCT removes only exact duplicates of the nofactura, precio2 and UUID
            // triple.
            dtpedidos = milibreria.readdataset("select DISTINCT nofactura,precio2,UUID from pedidos where usuario='" + escapasql(milibreria.Usuario) + "' and year(fechaalta)=" + vvfacfecha.Year.ToString() + " and month(fechaalta)=" + vvfacfecha.Month.ToString(), "");
            for (int i = 0; i < dtpedidos.Rows.Count; i++)
            {
                encontre = false;
                // Compares each order's nofactura with dtada's factura column. The first match
                // copies the invoice number, amount and UUID into fact_evsarel, monto_polar and
                // UUID_polar, adds the amount rounded to 2 decimals to vtotpedpol, and setting j
                // to 10000 ends the scan.
                for (int j = 0; j < dtada.Rows.Count; j++)
                {
                    if (dtpedidos.Rows[i]["nofactura"].ToString() == dtada.Rows[j]["factura"].ToString())
                    {
                        vtotpedpol += Math.Round(milibreria.retornanumero(dtpedidos.Rows[i]["precio2"].ToString()), 2);
                        dtada.Rows[j]["fact_evsarel"] = dtada.Rows[j]["factura"].ToString();
                        dtada.Rows[j]["monto_polar"] = dtpedidos.Rows[i]["precio2"].ToString();
                        dtada.Rows[j]["UUID_polar"] = dtpedidos.Rows[i]["UUID"].ToString();
                        j = 10000;
                        encontre = true;
                    }
                }

                // Unmatched orders whose UUID is longer than 10 characters are appended to dtada
                // as rows of their own; those without such a UUID go only into vtotpedpolexcelso.
                if (encontre == false)
                {
                    if (dtpedidos.Rows[i]["UUID"].ToString().Length > 10)
                    {
                        Application.DoEvents();
                        dtada.Rows.Add(cuantos5, "", "", "", "", dtpedidos.Rows[i]["nofactura"].ToString(), milibreria.retornanumero(dtpedidos.Rows[i]["precio2"].ToString()), dtpedidos.Rows[i]["UUID"].ToString(), milibreria.Usuario, "N", "", "", "", "01/01/1900", "01/01/1900", 0, "", "", "", "", "", 0, 0, 0);
                        cuantos5++;
                    }
                    else vtotpedpolexcelso += milibreria.retornanumero(dtpedidos.Rows[i]["precio2"].ToString());
                }
            }
            // Final figures: totalsoft shows the matched order total, global shows the matched
            // total minus the folder total, and totalloc shows the unmatched orders without a
            // UUID. Example: 950.00 matched against 1,000.00 in the XML files gives global -50.00.
            totalsoft.Text = string.Format("{0:n}", vtotpedpol);
            global.Text = string.Format("{0:n}", vtotpedpol - vsuma);
            totalloc.Text = string.Format("{0:n}", vtotpedpolexcelso);
            gridaudit.DataSource = dtada;
            gridaudit.Refresh();

            this.Enabled = true;
        }

        /// <summary>
        /// Doubles every single quote so a value stays inside its SQL string literal, and turns
        /// null into an empty string. Example: a'b becomes a''b.
        /// </summary>
        private static string escapasql(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }


    }
}
