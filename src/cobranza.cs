/*
 * Loads a selected invoice's order lines from the database and works out its balance and tax
 * figures. It then appends one row for each invoice and series to the static table dtcobros before
 * filling the payment and complement grids. When the upxml setting and a checkbox allow it, it
 * offers to fetch evidence files or a zipped invoice from an FTP server on a background task.
 * Meanwhile muestra shows a waiting overlay and cierras hides it; the static fields svin and sname
 * carry the evidence key from the UI thread to that task. Other helpers build a PDF report, export
 * a grid to an Excel workbook, upload a picked file by FTP and clean up strings.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using test2;
using System.Drawing.Imaging;
using System.Net;
using System.Security.Policy;
using System.ServiceModel.Channels;
using Ionic.Zip;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Linq;
using System.Security.AccessControl;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Windows.Forms.DataVisualization.Charting;
using Excel = Microsoft.Office.Interop.Excel;

namespace test2
{
    public partial class cobranza : Form
    {
        /// <summary>
        /// Runs on the worker thread started from gridcobra_CellContentClick, through downmifile.
        /// It has no await inside, so it runs to the end before that task completes, and the
        /// caller's await therefore waits for the whole fetch.
        /// </summary>
        public async void downevidencias(string vinnum, string name_file)
        {
            string namefile = "";

            // The local target is a fixed root folder with a subfolder named after the invoice
            // number. Both folders are created when absent, so the later path has somewhere to
            // land.
            string directorio = @"c:\Galbelix\";
            if (Directory.Exists(directorio) == false)
            {
                Directory.CreateDirectory(directorio);
            }
            // Controls may only be read on the UI thread, so the invoice number is fetched through
            // Invoke rather than read directly from this worker thread.
            string factura = (string)this.Invoke((Func<string>)(() => this.qfactura.Text));
            string subdirectorio = directorio + factura;
            if (Directory.Exists(subdirectorio) == false)
            {
                Directory.CreateDirectory(subdirectorio);
            }

            namefile = subdirectorio + @"\";

            string destino = namefile;

            string url = "http://www.evsarel.net/lema/" + vinnum + @"/evidencia/" + name_file;

            string subcadena = @"/evsarel.net/wwwroot/lema/" + vinnum + @"/evidencia/";

            // DisplayFileFromServer gets the FTP root, the backup credentials, the local folder
            // and the remote folder built from the VIN. The target file is opened only when it
            // returns true.
            if (DisplayFileFromServer(@"ftp://files.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, destino, subcadena,  name_file))
            {
                Process proc = new Process();
                string cadena2 = directorio;
                // Rebuilds the full local path, root plus invoice folder plus file name, so
                // Process.Start can open the fetched file.
                cadena2 = directorio + @"\" + factura + @"\" + name_file;
                proc.StartInfo.FileName = cadena2;
                proc.Start();
                proc.Close();

            }

            // Restores the idle image and re-enables the form through Invoke, because this code is
            // still on the worker thread. This runs whether or not the file was fetched.
            this.Invoke((Action)(() =>
            {
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
            }));
        }
       

        /// <summary>
        /// Reacts only to clicks on the "Seleccionar" column, and a client must be chosen first. It
        /// fills the header fields from the clicked row, recomputes totals from the pedidos table
        /// and adds one entry to dtcobros unless that invoice and series is already there.
        /// Afterwards it loads the payment and complement grids and may offer the downloads.
        /// </summary>
        public async void gridcobra_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.cbocli.SelectedValue == null)
            {
                MessageBox.Show("Cuidado selecciona el cliente primero!");
                return;
            }
            this.moneda.Text = "Peso mexicano";
            this.label39.Text = "Descripcion";
            this.label41.Text = "";
            bool sievidencia = false;
            double vsut = 0.0;
            if (e.ColumnIndex >= 0 && this.gridcobra.Columns[e.ColumnIndex].Name == "Seleccionar")
            {   
                // Rows without a UUID are refused before the form is disabled, so this early
                // return needs no re-enable.
                if(this.gridcobra.CurrentRow.Cells["uuid"].EditedFormattedValue.ToString().Length == 0)
                {
                    milibreria.mensajeerror("Cuidado", "Esta factura no esta timbrada no cuenta con el UUID!!!!");
                    return;
                }
                // The form stays disabled while the data loads. Each later early return (no rows,
                // missing article) sets Enabled back to true before leaving.
                this.Enabled = false;
                bool porgalbelix = false;
                this.qfactura.Text = this.gridcobra.CurrentRow.Cells["nofactura"].EditedFormattedValue.ToString();
                this.tfact.Text = this.qfactura.Text;
                this.lseriefac.Text = this.gridcobra.CurrentRow.Cells["seriefac"].EditedFormattedValue.ToString();
                this.debe.Text = this.gridcobra.CurrentRow.Cells["precio2"].EditedFormattedValue.ToString();
                this.haber.Text = this.gridcobra.CurrentRow.Cells["pago"].EditedFormattedValue.ToString();
                this.nocli.Text = this.gridcobra.CurrentRow.Cells["nocliente"].EditedFormattedValue.ToString();
                this.nomcli.Text = this.gridcobra.CurrentRow.Cells["nombrecliente"].EditedFormattedValue.ToString();
                this.uuid.Text = this.gridcobra.CurrentRow.Cells["uuid"].EditedFormattedValue.ToString();
                this.ctacont.Text = this.gridcobra.CurrentRow.Cells["descripcion"].EditedFormattedValue.ToString();
                this.aplicationm.Text = this.gridcobra.CurrentRow.Cells["metodopago"].EditedFormattedValue.ToString();
                this.tcdata.Text = this.gridcobra.CurrentRow.Cells["paridad"].EditedFormattedValue.ToString();
                this.nopolant.Text = this.gridcobra.CurrentRow.Cells["nopoliza"].EditedFormattedValue.ToString();          
                string llave = "";
                string vtipofactor = "";
                string vimpuesto = "";
                string viva = "";
                string vtipofactorivar = "";
                string vimpuestoivar = "";
                string vivaivar = "";
                string vtipofactorisrr = "";
                string vimpuestoisrr = "";
                string vivaisrr = "";
                string vlinea_descripisrr = "";
                string vc_objetoimp = "";

                
                // The series filter is added only when the row has a series. sqlnumero turns a
                // non-numeric invoice number into NULL; "nofactura=NULL" matches no rows in SQL,
                // so that case ends at the "no hay informacion" message.
                if (this.lseriefac.Text.Length == 0)
                    llave = "select cantidad,precio2,iva,cantidad*precio2 as subtot1,costo,id,isrretenido,ivaretenido,impuesto,tipofactor,line_desc,c_objetoimp,precio1*cantidad as antesiva,isr,descripcion,codigo,pago,paridad,precio1 from pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and rfc='" + this.cbocli.SelectedValue.ToString() + "' and nofactura=" + sqlnumero(this.qfactura.Text);
                else
                    llave = "select cantidad,precio2,iva,cantidad*precio2 as subtot1,costo,id,isrretenido,ivaretenido,impuesto,tipofactor,line_desc,c_objetoimp,precio1*cantidad as antesiva,isr,descripcion,codigo,pago,paridad,precio1 from pedidos where usuario='" + milibreria.Usuario + "' and tipo='F' and rfc='" + this.cbocli.SelectedValue.ToString() + "' and nofactura=" + sqlnumero(this.qfactura.Text) + " and seriefac='" + this.lseriefac.Text.Replace("'", "''") + "'";
                DataTable dt = new DataTable();
                Application.DoEvents();
                dt = milibreria.readdataset(llave, "pedidos");
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Cuidado no hay informacion o no seleccionaste al cliente!");
                    this.Enabled = true;
                    return;
                }
                double medebe = 0.0;
                double sumdebe = 0.0;
                double sumvsut = 0.0;
                double vcantidad = 0.0;
                double vivaret = 0.0;
                double visrret = 0.0;
                double vtotalantesiva = 0.0;
                double vivatrasladado = 0.0;

                double elporcentajeiva = 0.0;
                double vprecio = 0d;
                double vivas = 0d;
                double vsub = 0d;
                string porcentajeiva = "";

                // Sums cantidad*precio1 over every line into vsub; for example, lines (2 × 50) and
                // (1 × 100) give 200. vcantidad and vivas are overwritten each pass, so vivas ends
                // holding the last line's iva value.
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    vcantidad = (milibreria.retornanumero(dt.Rows[k]["cantidad"].ToString()));
                    vprecio = (milibreria.retornanumero(dt.Rows[k]["precio1"].ToString()));
                    vivas = (milibreria.retornanumero(dt.Rows[k]["iva"].ToString()));
                    vsub += vcantidad * vprecio;
                }
                // Takes only the first line: (precio2 − pago) × paridad, divided by 1.16 and
                // rounded to 2 places. For example, precio2 1160, pago 0 and paridad 1 give 1000.
                vtotalantesiva += (Math.Round(((milibreria.retornanumero(dt.Rows[0]["precio2"].ToString()) - milibreria.retornanumero(dt.Rows[0]["pago"].ToString())) * milibreria.retornanumero(dt.Rows[0]["paridad"].ToString())) / 1.16, 2));
                if (dt.Rows.Count > 0)
                {
                    bool localizado = false;
                    // This loop runs for row 0 only, so every per-line figure below comes from the
                    // first order line.
                    for (int i = 0; i < 1; i++)
                    {
                        // An empty c_objetoimp on the line is looked up in articul by matching
                        // codesersat against the line's codigo. localizado then stops the empty
                        // line value from overwriting the one found.
                        if (dt.Rows[i]["c_objetoimp"].ToString().Length == 0)
                        {
                            DataTable dtart = new DataTable();
                            dtart = milibreria.readdataset("select * from articul where codesersat='" + dt.Rows[i]["codigo"].ToString() + "'", "");
                            if (dtart.Rows.Count == 0)
                            {
                                // When the article is missing, one specific user value gets the
                                // fixed code "02"; every other user is shown the article code and
                                // description, and the click is abandoned.
                                if (milibreria.Usuario == "ACERO")
                                {
                                    vc_objetoimp = "02";
                                    dtart.Dispose();
                                    localizado = true;
                                }
                                else
                                {
                                    MessageBox.Show("Cuidado el articulo no existe un articulo que no cuenta con objeto de impuesto favor de corregir." + dt.Rows[i]["codigo"].ToString() + " -y- " + dt.Rows[i]["descripcion"].ToString());
                                    this.Enabled = true;
                                    return;
                                }
                            }
                            else
                            {
                                vc_objetoimp = dtart.Rows[0]["c_objetoimp"].ToString();
                                dtart.Dispose();
                                localizado = true;
                            }
                        }

                        vcantidad = (milibreria.retornanumero(dt.Rows[i]["cantidad"].ToString()));
                        if (vcantidad == 0.0)
                        {
                            vcantidad = 1.0;
                        }
                        // porgalbelix is true when the line's id is non-zero. It picks which
                        // formula below turns precio2 into the tax amount vsut.
                        porgalbelix = (milibreria.retornanumero(dt.Rows[i]["id"].ToString()) == 0.0 ? false : true);

                        if (!porgalbelix)
                        {
                            // In this branch vsut and elporcentajeiva are both the raw iva value
                            // of the line. The carried tax is vtotalantesiva × iva, for example
                            // 1000 × 0.16 = 160.
                            medebe = (Math.Round(milibreria.retornanumero(dt.Rows[i]["precio2"].ToString()), 2));
                            vsut = (milibreria.retornanumero(dt.Rows[i]["iva"].ToString()));
                            elporcentajeiva = (milibreria.retornanumero(dt.Rows[i]["iva"].ToString()));
                            vivaret = milibreria.retornanumero(dt.Rows[i]["ivaretenido"].ToString());
                            visrret = milibreria.retornanumero(dt.Rows[i]["isrretenido"].ToString());
                            vtipofactor = (dt.Rows[i]["tipofactor"].ToString());
                            vimpuesto = (dt.Rows[i]["impuesto"].ToString());
                            vivatrasladado = (vtotalantesiva) * (vsut);
                            if (!localizado)
                            {
                                vc_objetoimp = (dt.Rows[i]["c_objetoimp"].ToString());
                            }
                                porcentajeiva = (dt.Rows[i]["isr"].ToString());
                            viva = (dt.Rows[i]["iva"].ToString());
                            if (visrret > 0)
                            {
                                // line_desc is kept only when some ISR is retained; otherwise this
                                // branch stores an empty string.
                                vlinea_descripisrr = (dt.Rows[i]["line_desc"].ToString());
                            }
                            else
                            {
                                vlinea_descripisrr = "";
                            }
                        }
                        else
                        {
                            medebe = Math.Round(milibreria.retornanumero(dt.Rows[i]["precio2"].ToString()),2);
                            // Takes the gross precio2 back to its net with iva and keeps the
                            // difference as the tax. For example, 116 with iva 0.16 gives a net of
                            // 100, so vsut is 16.
                            vsut = Math.Round(medebe / (1 + milibreria.retornanumero(dt.Rows[i]["iva"].ToString())), 2);
                            elporcentajeiva = (milibreria.retornanumero(dt.Rows[i]["iva"].ToString()));
                            vsut = medebe - vsut;
                            vivaret = milibreria.retornanumero(dt.Rows[i]["ivaretenido"].ToString());
                            visrret = milibreria.retornanumero(dt.Rows[i]["isrretenido"].ToString());
                            vtipofactor = (dt.Rows[i]["tipofactor"].ToString());
                            vimpuesto = (dt.Rows[i]["impuesto"].ToString());
                            vivatrasladado = (vtotalantesiva) * (milibreria.retornanumero(dt.Rows[i]["iva"].ToString()));
                            if (!localizado)
                            {
                               vc_objetoimp = (dt.Rows[i]["c_objetoimp"].ToString());
                            }
                            porcentajeiva = (dt.Rows[i]["isr"].ToString());
                            viva = (dt.Rows[i]["iva"].ToString());
                            if (visrret > 0)
                            {
                                vlinea_descripisrr = (dt.Rows[i]["line_desc"].ToString());
                            }
                            else
                            {
                                // Unlike the other branch, no ISR retention here stores "0" rather
                                // than an empty string.
                                vlinea_descripisrr = "0";
                            }

                        }
                        sumdebe += medebe;
                        sumvsut += vsut;
                    }
                }
                else
                {
                    sumvsut = 0.0;
                }
                // Reads debe while it still holds the grid's precio2 text; the next lines replace
                // it with sumdebe. The formula takes the 16% part out of a gross amount, for
                // example 116 / 1.16 × 0.16 = 16.
                this.iva.Text = (milibreria.retornanumero(debe.Text) / 1.16 * .16).ToString();
                this.ivaret.Text = vivaret.ToString();
                this.isrret.Text = visrret.ToString();
                this.debe.Text = sumdebe.ToString();
                dt.Dispose();
                // saldo is worked out after debe was replaced by the summed precio2 from the
                // database, less the grid's pago in haber.
                this.saldo.Text = (milibreria.retornanumero(debe.Text) - milibreria.retornanumero(haber.Text)).ToString();
                double resulta = 0;
                resulta = milibreria.retornanumero(debe.Text) - milibreria.retornanumero(haber.Text);

                milibreria.llenargrid(this.gridpagos, "select * from mov_cobros where usuario='" + milibreria.Usuario + "' and nofactura=" + this.qfactura.Text + " and serie='" + this.lseriefac.Text.Replace("'", "''") + "'");


                double sumpagos = 0.0;
                // Stops one short of Rows.Count, leaving out the final grid row. The same Count −
                // 1 test decides whether the column header is renamed.
                for(int k = 0; k < (gridpagos.Rows.Count) - 1; k++)
                {
                    sumpagos += milibreria.retornanumero(this.gridpagos.Rows[k].Cells["cobro"].FormattedValue.ToString());
                }
                if ((this.gridpagos.Rows.Count) - 1 > 0)
                {
                    this.gridpagos.Columns[8].HeaderText = "No. Complemento";
                }
                    // Takes the payments already made, reduced by 1.16, out of the net subtotal.
                    // For example, vsub 1000 and payments of 580 leave 1000 − 500 = 500.
                    vsub = Math.Round((vsub - (sumpagos / 1.16)), 2);
                bool existe = false;
                // dtcobros is static, so it keeps its rows between clicks and between form
                // instances. A row with the same invoice number and series is never added twice.
                for (int jt = 0; jt < cobranza.dtcobros.Rows.Count; jt++)
                {
                    if (this.qfactura.Text == cobranza.dtcobros.Rows[jt]["factura"].ToString() && this.lseriefac.Text == cobranza.dtcobros.Rows[jt]["seriefac"].ToString())
                    {
                        existe = true;
                    }
                }
                if(!existe)
                {
                    double eltcq = 0.0;
                    double paraiva = 0;
                    if (this.checkBox14.Checked)
                    {
                        // When checkBox14 is ticked the exchange rate is inverted to 6 places, for
                        // example 20 becomes 0.05. Otherwise it is used as typed.
                        eltcq = Math.Round(1/milibreria.retornanumero(this.eltc.Text),6);
                    }
                    else
                    {
                        eltcq = milibreria.retornanumero(this.eltc.Text);
                    }
                    paraiva = milibreria.retornanumero(this.saldo.Text) + milibreria.retornanumero(this.isrret.Text);
                    paraiva /= 1.16;
                    paraiva = vivatrasladado;

                    double pagoiva = vivas;
                    if (pagoiva > 0)
                    {
                        pagoiva = 1 + vivas;
                    }
                    if(elporcentajeiva > 0)
                    {
                        pagoiva = Math.Round((vsub * (milibreria.retornanumero(this.eltc.Text)) - (milibreria.retornanumero(this.haber.Text))) * vivas,2);
                    }

                    // The tax on the remaining subtotal at the typed rate, for example 0.16 × 500
                    // × 1 = 80, before mitrunk is applied.
                    double resultado = vivas * vsub * (milibreria.retornanumero(this.eltc.Text));
                    resultado = mitrunk(resultado);
                    // Values are positional, so their order and count must match the column order
                    // of dtcobros. Several amounts are the saldo scaled by the typed exchange rate
                    // in eltc, while eltcq is stored on its own.
                    cobranza.dtcobros.Rows.Add(new object[]
                    {
                        this.qfactura.Text,
                        this.lseriefac.Text,
                        milibreria.retornanumero(this.debe.Text) * milibreria.retornanumero(this.eltc.Text),
                        milibreria.retornanumero(this.saldo.Text) * milibreria.retornanumero(this.eltc.Text),
                        milibreria.Usuario,
                        resultado,
                        resultado,
                        milibreria.retornanumero(this.ivaret.Text),
                        milibreria.retornanumero(this.ivaret.Text),
                        milibreria.retornanumero(this.isrret.Text),
                        milibreria.retornanumero(this.isrret.Text),
                        milibreria.retornanumero(this.saldo.Text) * milibreria.retornanumero(this.eltc.Text),
                        milibreria.retornanumero(this.saldo.Text) * milibreria.retornanumero(this.eltc.Text),
                        0,
                        1,
                        uuid.Text,
                        this.gridcobra.CurrentRow.Cells["moneda"].EditedFormattedValue.ToString(),
                        eltcq,
                        this.gridcobra.CurrentRow.Cells["metodopago"].EditedFormattedValue.ToString(),
                        this.gridcobra.CurrentRow.Cells["fechafactura"].EditedFormattedValue.ToString(),
                        vimpuesto,
                        vtipofactor,
                        viva,
                        "",
                        "",
                        "",
                        "",
                        vlinea_descripisrr,
                        "",
                        vc_objetoimp,
                        vtotalantesiva,
                        vlinea_descripisrr,
                        porcentajeiva,
                        vsub,
                        milibreria.retornanumero(this.saldo.Text) * milibreria.retornanumero(this.eltc.Text)
                    });
            }
            // mtoiva copies ivatot only after sumamat has run, so this order is kept.
            this.sumamat();
                this.mtoiva.Text = this.ivatot.Text;
                DataTable dtc = new DataTable();
                // Complement records for the invoice come newest first by mynumero. Both grids
                // share the same DataTable, and lcomplesel takes the UUID of the newest record.
                dtc = milibreria.readdataset($"Select * from {milibreria.Complemento_cobranza_CFDI} where nofactura={sqlnumero(this.qfactura.Text)} order by mynumero desc", milibreria.Complemento_cobranza_CFDI);
                this.gridcomplemento.DataSource = dtc;
                this.gridcomplementos.DataSource = dtc;
                if(dtc.Rows.Count > 0)
                {
                    this.lcomplesel.Text = dtc.Rows[0]["uuid"].ToString();
                }
                dtc.Dispose();

                this.Enabled = true;
                Application.DoEvents();
                // The download prompts appear only when the upxml setting is "SI" and checkBox2 is
                // ticked. The two prompts are independent, and both use the same dato buffer.
                if (milibreria.upxml == "SI")
                {
                    if (this.checkBox2.Checked)
                    {
                        string dato = "";
                        if (milibreria.InputBox("Descarga Evidencias", "SI", ref dato, false) == DialogResult.OK)
                        {
                            // Only the first matching evidence record is used. Its VIN and file
                            // name go into the static fields that downmifile reads on the worker
                            // thread.
                            string laevidencia = "select * from archivos where tipo_doc='Evidencia' and id_factura=" + this.qfactura.Text;
                            DataTable dtevi = new DataTable();
                            Application.DoEvents();
                            dtevi = milibreria.readdataset(laevidencia, laevidencia);
                            if (dtevi.Rows.Count > 0)
                            {
                                sievidencia = true;
                            }
                            if (sievidencia)
                            {
                                cobranza.svin = dtevi.Rows[0]["vinnumber"].ToString();
                                cobranza.sname = dtevi.Rows[0]["name_file"].ToString();
                                muestra();                               
                                

                                // The overlay is shown before the task starts and hidden only
                                // after the awaited task ends. Control returns to the UI thread
                                // between the two.
                                Task otask = new Task(downmifile);
                                otask.Start();


                                await otask;

                                
                                cierras();
                            }
                        }

                        if (milibreria.InputBox("Descarga Facturas", "SI", ref dato, false) == DialogResult.OK)
                        {
                            muestra();
                            Task otask = new Task(downfacturas);
                            otask.Start();
                            await otask;
                            cierras();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Same flow as downevidencias, but for a zipped invoice kept under a facturas folder and
        /// then a folder named by DirDatos. It also runs on a worker thread and ends by re-enabling
        /// the form through Invoke.
        /// </summary>
        public async void downlasfacturas()
        {
            string namefile = "";
            string directorio = @"c:\Galbelix\";
            if (Directory.Exists(directorio) == false)
            {
                Directory.CreateDirectory(directorio);
            }
            string subdirectorio = directorio + @"facturas\";
            if (Directory.Exists(subdirectorio) == false)
            {
                Directory.CreateDirectory(subdirectorio);
            }
            subdirectorio = subdirectorio + $"{milibreria.DirDatos}\\";
            if (Directory.Exists(subdirectorio) == false)
            {
                Directory.CreateDirectory(subdirectorio);
            }

            // The file name is SerieEmpresa followed by the invoice number padded to six digits,
            // for example invoice 123 becomes SerieEmpresa + "000123.zip". Convert.ToInt32 throws
            // if the invoice text is not a whole number.
            string name_file = milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32((string)this.Invoke((Func<string>)(() => this.qfactura.Text)))) + ".zip";

            namefile = subdirectorio;

            string destino = namefile;

            string url = $@"http://www.evsarel.net/lema/facturas/{name_file}";

            string subcadena = @"/evsarel.net/wwwroot/lema/facturas/";

            if (DisplayFileFromServer(@"ftp://files.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, destino, subcadena, name_file))
            {
                Process proc = new Process();
                string cadena2 = directorio;
                cadena2 = subdirectorio + @"\" + name_file;
                proc.StartInfo.FileName = cadena2;
                proc.Start();
                proc.Close();

            }

            this.Invoke((Action)(() =>
            {
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
            }));
        }
        /// <summary>
        /// Parameterless wrapper so the method fits the Task(Action) constructor used in
        /// gridcobra_CellContentClick.
        /// </summary>
        public async void downfacturas()
        {
            downlasfacturas();
        }


        /// <summary>
        /// Parameterless wrapper for the Task constructor. It takes its arguments from the static
        /// fields svin and sname set just before the task starts.
        /// </summary>
        public async void downmifile()
        {
            downevidencias(cobranza.svin, cobranza.sname);
        }

        /// <summary>
        /// Shows panel5 as an overlay at a fixed size and position, with the clock image, while a
        /// download task runs.
        /// </summary>
        void muestra()
        {
            this.panel5.Visible = true;
            this.panel5.Size = new System.Drawing.Size(674, 464);
            this.panel5.Location = new Point(308, 31);
            this.ocupadoA.Image = test2.Properties.Resources.clock;
            this.ocupadoA.Size = new System.Drawing.Size(214, 277);
            this.ocupadoA.Location = new Point(226, 74);
            this.ocupadoA.Refresh();
        }
        /// <summary>
        /// Hides the overlay and puts the HAPPY image on ocupado2. The download methods themselves
        /// reset ocupado and re-enable the form.
        /// </summary>
        void cierras()
        {
            this.panel5.Visible = false;
            this.ocupado2.Image = test2.Properties.Resources.HAPPY;
            this.ocupado2.Size = new System.Drawing.Size(37, 33);
            this.ocupado2.Location = new Point(13, 32);
            this.ocupado2.Refresh();
        }

        /// <summary>
        /// Lets only a whole number into SQL text. "0042" becomes "42", while "12a" or an empty
        /// string becomes the literal NULL.
        /// </summary>
        private static string sqlnumero(string valor)
        {
            long numero;
            return long.TryParse(valor, out numero) ? numero.ToString() : "NULL";
        }


        /// <summary>
        /// Sheet row 1 holds the first cantidad titles, and grid row i goes to sheet row i + 2. The
        /// last grid row is never written, and with one row or fewer not even the titles appear.
        /// </summary>
        private void ExportarDataGridViewExcel(System.Windows.Forms.DataGridView grd, ArrayList titulo, int cantidad)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel (*.xls)|*.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Excel.Application application = new Excel.Application();
                Excel.Workbook workbook = application.Workbooks.Add(Missing.Value);
                Excel.Worksheet worksheet = workbook.Worksheets[1];
                for (int i = 0; i < grd.Rows.Count - 1; i++)
                {
                    if (i == 0)
                    {
                        for (int j = 0; j < cantidad; j++)
                        {
                            worksheet.Cells[1, j + 1] = titulo[j];
                        }
                        for (int k = 0; k < grd.Columns.Count; k++)
                        {
                            worksheet.Cells[2, k + 1] = grd.Rows[i].Cells[k].Value.ToString();
                        }
                    }
                    else
                    {
                        for (int l = 0; l < grd.Columns.Count; l++)
                        {
                            worksheet.Cells[i + 2, l + 1] = grd.Rows[i].Cells[l].Value.ToString();
                        }
                    }
                }
                // Saves in the older workbook format to match the .xls filter, then closes the
                // workbook and quits the Excel instance that was started.
                workbook.SaveAs(saveFileDialog.FileName, Excel.XlFileFormat.xlWorkbookNormal, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                workbook.Close(true, Missing.Value, Missing.Value);
                application.Quit();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a PDF of the selected client's orders with the chosen status between the two
        /// dates, one line per order with its age in days, and then opens the file.
        /// </summary>
        private void reporte2()
        {
            string text = "";
            string text2 = this.fecini.Text;
            // Turns the day/month/year text into month/day/year for the SQL date compare. Each
            // date box needs at least 10 characters or Substring throws.
            text2 = text2.Substring(3, 2) + "/" + text2.Substring(0, 2) + "/" + text2.Substring(6, 4);
            string text3 = this.fecfin.Text;
            string text4 = "";
            // Status text maps to the tipo code: Facturado to F, Pendiente or empty to P,
            // Cancelado to B. Any other text leaves an empty code.
            if (this.comboBox1.Text == "Facturado")
            {
                text4 = "F";
            }
            if (this.comboBox1.Text == "Pendiente" || this.comboBox1.Text == "")
            {
                text4 = "P";
            }
            if (this.comboBox1.Text == "Cancelado")
            {
                text4 = "B";
            }
            text3 = text3.Substring(3, 2) + "/" + text3.Substring(0, 2) + "/" + text3.Substring(6, 4);
            DataTable dataTable = milibreria.readdataset(string.Concat(new string[]
            {
                "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,factshcp,uuid,fechaalta,qserie,tipo,timbrado,precio2 FROM pedidos where nocliente=",
                this.combocliente.SelectedValue?.ToString(),
                " and usuario='" + milibreria.Usuario + "' and tipo='",
                text4,
                "' and fechaalta>='",
                text2,
                "' and fechaalta<='",
                text3,
                "'"
            }), "pedidos");
            if (dataTable.Rows.Count == 0)
            {
                MessageBox.Show("cuidado nohay datos ..");
                return;
            }
            int count = dataTable.Rows.Count;
            // Letter page with zero margins. The file is created or overwritten in a folder named
            // after the user under cobranza.directorio.
            Document document = new Document(PageSize.Letter, 0f, 0f, 0f, 0f);
            string path = cobranza.directorio + milibreria.Usuario + "\\cobranza.pdf";
            string filePath = cobranza.directorio + milibreria.Usuario + "\\logo.jpg";
            PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
            PdfPCell cell = new PdfPCell(new Phrase("Header spanning 3 columns"));
            document.Open();
            PdfPTable pdfPTable = new PdfPTable(1);
            pdfPTable.HorizontalAlignment = 0;
            pdfPTable.TotalWidth = 550f;
            pdfPTable.LockedWidth = true;
            pdfPTable = new PdfPTable(2);
            float[] widths = new float[]
            {
                150f,
                150f
            };
            pdfPTable.SetWidths(widths);
            milibreria.addCell(pdfPTable, "Reporte de Cobranza", 2, 0, 14, "Izquierda", 1);
            milibreria.addCell(pdfPTable, "Pendiente Por Cobrar:", 2, 0, 9, "Derecha", 1);
            milibreria.addCell(pdfPTable, "Fecha Impresion: " + string.Format("{0:dd-MM-yyyy}", DateTime.Now), 2, 0, 9, "Izquierda", 2);
            milibreria.addCell(pdfPTable, "", 2, 0, 9, "Derecha", 2);
            milibreria.addCell(pdfPTable, dataTable.Rows[0]["nombrecliente"].ToString(), 2, 0, 9, "Izquierda", 2);
            milibreria.addCell(pdfPTable, "", 2, 0, 9, "Derecha", 2);
            document.Add(pdfPTable);
            pdfPTable = new PdfPTable(4);
            widths = new float[]
            {
                40f,
                40f,
                40f,
                40f
            };
            pdfPTable.SetWidths(widths);
            milibreria.addCell(pdfPTable, "Factura", 2, 0, 10, "Izquierda", 0);
            milibreria.addCell(pdfPTable, "Fecha", 2, 0, 10, "Izquierda", 0);
            milibreria.addCell(pdfPTable, "Monto",2, 0, 10, "Izquierda", 0);
            milibreria.addCell(pdfPTable, "Dias", 2, 0, 10, "Izquierda", 0);
            double num = 0.0;
            DateTime now = DateTime.Now;
            // Dias is the whole days from fechaalta to now, rounded; for example, 30.6 days prints
            // as 31.
            for (int i = 0; i < count; i++)
            {
                DateTime d = Convert.ToDateTime(dataTable.Rows[i]["fechaalta"].ToString());
                double value = now.Subtract(d).TotalDays;
                milibreria.addCell(pdfPTable, dataTable.Rows[i]["nofactura"].ToString(), 2, 0, 10, "Izquierda", 1);
                milibreria.addCell(pdfPTable, dataTable.Rows[i]["fechaalta"].ToString(), 2, 0, 10, "Izquierda", 1);
                num = milibreria.retornanumero(dataTable.Rows[i]["precio2"].ToString());
                // The amount is rounded to 2 decimal places before it is written to the cell.
                milibreria.addCell(pdfPTable, string.Format("{0:n}", Math.Round(num, 2).ToString()), 2, 0, 10, "Izquierda", 1);
                milibreria.addCell(pdfPTable, Math.Round(value, 0).ToString(), 2, 0, 10, "Izquierda", 1);
            }
            document.Add(pdfPTable);
            document.Close();
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo(path);
            process.Start();
            process.Close();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            this.reporte2();
        }

        /// <summary>
        /// The eleven titles follow the same order as the eleven columns reporte2 selects, and the
        /// count passed must match the list.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            ArrayList arrayList = new ArrayList();
            arrayList.Add("No. Pedido");
            arrayList.Add("No. Cliente");
            arrayList.Add("Cliente");
            arrayList.Add("No. Factura");
            arrayList.Add("FACSHCP");
            arrayList.Add("UUID");
            arrayList.Add("Fecha Alta");
            arrayList.Add("Serie");
            arrayList.Add("Tipo");
            arrayList.Add("Timbrado");
            arrayList.Add("Monto");
            this.ExportarDataGridViewExcel(this.gridpedido, arrayList, 11);
        }

        /// <summary>
        /// Uploads a local file with FTP STOR, in passive binary mode, to server + folder + "/" +
        /// name. The whole file is read into memory first. It returns 1 on success; any exception
        /// shows a message and returns 0.
        /// </summary>
        private int listarFTP(string server, string user, string pass, string origen, string rutadestino, string nombredestino)
        {
            int result;
            try
            {
                FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(server + rutadestino + "/" + nombredestino);
                ftpWebRequest.Method = "STOR";
                ftpWebRequest.Credentials = new NetworkCredential(user, pass);
                ftpWebRequest.UsePassive = true;
                ftpWebRequest.UseBinary = true;
                ftpWebRequest.KeepAlive = true;
                FileStream fileStream = System.IO.File.OpenRead(origen);
                byte[] array = new byte[fileStream.Length];
                fileStream.Read(array, 0, array.Length);
                fileStream.Close();
                Stream requestStream = ftpWebRequest.GetRequestStream();
                requestStream.Write(array, 0, array.Length);
                requestStream.Flush();
                requestStream.Close();
                result = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("error en el respaldo " + ex?.ToString());
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Copies a file the user picks into a per-user IMAGENES folder under the startup path,
        /// overwriting a file of the same name. It then uploads that copy by FTP to a backup folder
        /// named by DirDatos.
        /// </summary>
        private void arriba(string qwildcard)
        {
            string text = System.Windows.Forms.Application.StartupPath + "\\IMAGENES\\" + milibreria.Usuario + "\\";
            if (System.IO.File.Exists(text) == false)
            {
                Directory.CreateDirectory(text);
            }
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = qwildcard;
            openFileDialog.ShowDialog();
            string text2 = openFileDialog.FileName;
            // An empty FileName means the dialog was cancelled, so nothing is copied or sent.
            if (text2 != "")
            {
                string destFileName = openFileDialog.SafeFileName;
                System.IO.File.Copy(text2, Path.Combine(text, destFileName), true);
                string text3 = text + destFileName;
                string destino = "/evsarel.net/backup/" + milibreria.DirDatos;
                string origen = text2;
                if (System.IO.File.Exists(text3) == false)
                {
                    MessageBox.Show("Cuidado el archivo jpg no existe");
                    return;
                }
                System.Windows.Forms.Application.DoEvents();
                // "archivo transferido" is shown only when listarFTP reports 1; on failure
                // listarFTP has already shown its own error.
                if (this.listarFTP("ftp://www.evsarel.net", "BACKUP_FTP_USER", "BACKUP_FTP_PASSWORD", text3, destino, destFileName) != 1)
                {
                    return;
                }
                MessageBox.Show("archivo transferido ");
            }
        }

        private void upcert_Click(object sender, EventArgs e)
        {
        }

        private void gridpedido_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void button6_Click(object sender, EventArgs e)
        {
        }

        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void facturacionToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces the lowercase acute vowels with plain ones and uppercases the result, so
        /// "Querétaro" becomes "QUERETARO". Uppercase accented letters are left as they are.
        /// </summary>
        private string checaestado(string qestado)
        {
            string text = qestado;
            text = text.Replace('á', 'a');
            text = text.Replace('ó', 'o');
            text = text.Replace('í', 'i');
            text = text.Replace('é', 'e');
            text = text.Replace('ú', 'u');
            return text.ToUpper();
        }

        /// <summary>
        /// Keeps only the ASCII digits 0–9 (codes 48–57) in their original order, so "A-12 b3"
        /// gives "123" and an input with no digits gives "".
        /// </summary>
        private string delchar(string cadena)
        {
            string text = "";
            ArrayList arrayList = new ArrayList();
            int num = 0;
            string str = cadena;
            for (int i = 0; i < cadena.Length; i++)
            {
                char c = cadena[i];
                int num2 = (int)Convert.ToChar(c);
                if (num2 >= 48 && num2 <= 57)
                {
                    arrayList.Add(c);
                }
            }
            for (int j = 0; j < arrayList.Count; j++)
            {
                text += arrayList[j].ToString();
            }
            return text;
        }

        /// <summary>
        /// cuantosmodopago and cantidadmetodopago are parallel static lists: index i of one names a
        /// payment method, and index i of the other holds its total. A known method has the amount
        /// added to every matching entry. For example, "01" with 100, then "01" with 50, leaves a
        /// single total of 150.
        /// </summary>
        private void buscametodopago(string metodo, double cantidad)
        {
            bool flag = false;
            for (int i = 0; i < cobranza.cuantosmodopago.Count; i++)
            {
                if (cobranza.cuantosmodopago[i].ToString() == metodo)
                {
                    cobranza.cantidadmetodopago[i] = milibreria.retornanumero(cobranza.cantidadmetodopago[i].ToString()) + cantidad;
                    flag = true;
                }
            }
            if (flag)
            {
                return;
            }
            // Both lists grow together, so their indexes keep lining up.
            cobranza.cantidadmetodopago.Add(cantidad);
            cobranza.cuantosmodopago.Add(metodo);
        }
    }
}
