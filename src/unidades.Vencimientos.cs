/*
 * Tracks vehicle compliance deadlines for the unit form: it records physical and emissions
 * verifications, insurance policies and odometer changes, and lists verifications whose due date
 * has passed. A unit is first loaded through the search panel, which fills the shared text boxes
 * such as noeconomico and vin. The save handlers, the overdue report and the document grid all
 * read those boxes. Each save builds an SQL statement and hands it to milibreria, then reloads the
 * matching grid. A separate menu action copies employee rows from a backup server into the local
 * nom_empleados table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Net.Sockets;
using System.Net.Mail;
using System.Data.SqlClient;
using ThoughtWorks.QRCode.Codec;
using Ionic.Zip;

using System.Windows.Forms.DataVisualization.Charting;
using System.Web.Services;
using System.Web;
using Chilkat;
using System.DirectoryServices;

namespace test2
{
    public partial class unidades : Form
    {
        /// <summary>
        /// Rebuilds the overdue list in dtvence from both verification tables, tagging each row
        /// with its kind, and shows groupBox4 only when at least one verification is overdue.
        /// </summary>
        private void vencimientosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            // dtvence is a form-level table that is reused on every click, so it is emptied first;
            // otherwise a second click would list each overdue unit twice.
            dtvence.Clear();
            // Every stored physical verification row is checked, not only those of the unit on
            // screen. Because button5 keeps one row per unit, this is in effect one row per unit.
            dt = milibreria.readdataset("select * from unidades_veificacion_fisica order by fecha", "unidades_veificacion_fisica");
            int nd;
            int cuenta = dt.Rows.Count;
            string noeco = "";
            DateTime fec;
            DateTime venc = DateTime.Now;
            for (int t = 0; t < cuenta; t++)
            {
                // The due date is fecha plus (proxima × 30 − 30) days. For example, proxima 6
                // gives 150 days after fecha, and proxima 0 gives a date 30 days before fecha.
                // retornaentero turns the column text into the month count, and Convert.ToDateTime
                // throws on a fecha that does not parse.
                nd = milibreria.retornaentero(dt.Rows[t]["proxima"].ToString()) * 30 - 30;
                fec = Convert.ToDateTime(dt.Rows[t]["fecha"].ToString());
                fec = fec.AddDays(nd);
                venc = fec;
                // A row is overdue as soon as its computed date is earlier than the current
                // moment, including earlier today, because the comparison uses the time of day.
                if (venc < DateTime.Now)
                {
                    noeco = dt.Rows[t]["noeconomico"].ToString();
                    // Substring(0, 10) keeps the first ten characters of each date string, which
                    // is the date part in the usual short date formats. It throws if the text is
                    // shorter than ten characters.
                    dtvence.Rows.Add(noeco, dt.Rows[t]["fecha"].ToString().Substring(0, 10), venc.ToString().Substring(0, 10), "Verificacion Fisica");
                }
            }
            // Same calculation for the emissions table. This query has no ORDER BY, so these rows
            // come after all physical rows in no set order.
            dt = milibreria.readdataset("select * from verificacion_contaminantes ", "verificacion_contaminantes");
            cuenta = dt.Rows.Count;
            noeco = "";
            venc = DateTime.Now;
            for (int t = 0; t < cuenta; t++)
            {
                nd = milibreria.retornaentero(dt.Rows[t]["proxima"].ToString()) * 30 - 30;
                fec = Convert.ToDateTime(dt.Rows[t]["fecha"].ToString());
                fec = fec.AddDays(nd);
                venc = fec;
                if (venc < DateTime.Now)
                {
                    noeco = dt.Rows[t]["noeconomico"].ToString();
                    dtvence.Rows.Add(noeco, dt.Rows[t]["fecha"].ToString().Substring(0, 10), venc.ToString().Substring(0, 10), "Verificacion Contaminantes");
                }
            }
            // When nothing is overdue the panel is left as it was and the grid is not rebound. An
            // earlier result can therefore stay on screen, even though dtvence itself has been
            // emptied.
            if (dtvence.Rows.Count > 0)
            {
                groupBox4.Visible = true;
                groupBox4.Location = new Point(12, 91);
                groupBox4.Size = new Size(1336, 415);
                gridvence.DataSource = dtvence;
                gridvence.Refresh();
            }
        }
        /// <summary>
        /// Saves a new physical verification for the loaded unit. Any earlier rows for that unit
        /// are moved to the backup table, so the live table keeps only the newest one per unit.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (fisiomecanica.Text.Length == 0)
            {
                MessageBox.Show("Cuidado captura el numero  de aprobacion!");
                fisiomecanica.Focus();
            }
            else
            {
                // The copy to unidades_veificacion_fisica_back has to run before the delete, or
                // the earlier rows would be lost. Both steps run even if the insert below later
                // fails, and in that case the earlier rows remain only in the backup table.
                milibreria.insertaregistro("insert into unidades_veificacion_fisica_back select * from unidades_veificacion_fisica where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'");
                milibreria.eliminadatos("delete unidades_veificacion_fisica where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'");
                // checafechamex writes its result into the shared milibreria.fechamex field, so
                // each value is read right after its own call, before the next call overwrites it.
                milibreria.checafechamex(Verifica_fecha.Text);
                string fecha = milibreria.fechamex;
                milibreria.checafechamex(Verifica_vence.Text);
                string ven = milibreria.fechamex;
                // proxima is saved from tproxfisio as a whole month count. The overdue report and
                // tproxfisio_Leave later turn that count into days.
                string devo = milibreria.insertaregistroconsecutivo("insert into unidades_veificacion_fisica(noeconomico,fecha,vencimiento,nick,nodoc,proxima) values ('" + noeconomico.Text.Replace("'", "''") + "','" + fecha + "','" + ven + "','" + milibreria.NickUser + "','" + fisiomecanica.Text.Replace("'", "''") + "'," + milibreria.retornaentero(tproxfisio.Text).ToString() + ")");
                // The returned string is parsed as a 64-bit integer, and a result of 0 is taken to
                // mean the row was not stored.
                if (milibreria.retornaentero64(devo) == 0)
                    MessageBox.Show("Cuidado no se almaceno la informacion!.", "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                else
                {
                    MessageBox.Show("Informacion almacenada!!");
                    // The grid is reloaded only after a successful insert. It shows the single
                    // live row for this unit.
                    milibreria.llenargrid(gridfisiomecanica, "select consecutivo,noeconomico,fecha,vencimiento,nick,nodoc,proxima from unidades_veificacion_fisica where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'");
                }
            }
        }
        /// <summary>
        /// Fills Verifica_vence from Verifica_fecha plus tproxfisio months counted as 30 days each.
        /// For example, 6 months gives 180 days, which is 30 days later than the date the overdue
        /// report computes for the same proxima.
        /// </summary>
        private void tproxfisio_Leave(object sender, EventArgs e)
        {
            DateTime fecha = Convert.ToDateTime(Verifica_fecha.Text);
            // Non-numeric month text is passed through retornaentero. If Verifica_fecha is empty
            // or not a date, Convert.ToDateTime above throws before this line runs.
            int nd = milibreria.retornaentero(tproxfisio.Text) * 30;
            fecha = fecha.AddDays(nd);
            Verifica_vence.Text = Convert.ToString(fecha);
        }
        /// <summary>
        /// Adds an insurance policy for the loaded unit after three checks run in order: insurer
        /// name, policy number, and a non-zero premium. Only the first failing check is reported.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (aseguradora.Text.Length == 0)
            {
                MessageBox.Show("Cuidado escribe el nombre de la aseguradora contratada.");
            }
            else if (nopoliza.Text.Length == 0)
            {
                MessageBox.Show("Cuidado escribe el numero de poliza.");
            }
            else if (milibreria.retornanumero(prima_total.Text) == 0)
            {
                MessageBox.Show("Cuidado escribe el monto de la poliza de la aseguradora contratada.");
            }
            else
            {
                // Spaces are removed from the phone number and written back to the text box, so
                // the screen shows exactly what gets stored.
                tel_aseguradora.Text = tel_aseguradora.Text.Replace(" ", "");
                milibreria.checafechamex(inciso_inicio.Text);
                string fecha = milibreria.fechamex;
                milibreria.checafechamex(inciso_vence.Text);
                string ven = milibreria.fechamex;
                // Unlike the verification saves, nothing is deleted or backed up first, so every
                // save adds another policy row for the unit.
                string devo = milibreria.insertaregistroconsecutivo("insert into poliza_seguro(noeconomico,nick,poliza,aseguradora , plan_contrato , inciso , inciso_inicio , vence , tel_aseguradora , monto) values ('" + noeconomico.Text.Replace("'", "''") + "','" + milibreria.NickUser + "','" + nopoliza.Text.Replace("'", "''") + "','" + aseguradora.Text.Replace("'", "''") + "','" + plan.Text.Replace("'", "''") + "','" + inciso.Text.Replace("'", "''") + "','" + fecha + "','" + ven + "','" + tel_aseguradora.Text.Replace("'", "''") + "'," + milibreria.retornanumero(prima_total.Text).ToString() + ")");
                if (milibreria.retornaentero64(devo) == 0)
                    MessageBox.Show("Cuidado no se almaceno la informacion!.", "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                else
                {
                    MessageBox.Show("Informacion almacenada!!");
                    // The grid lists every policy stored for this unit, including the one just
                    // added.
                    milibreria.llenargrid(gridpolizas, "select * from poliza_seguro where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'");
                }
            }
        }
        /// <summary>
        /// Same flow as button5 but for emissions verifications. The approval number comes from
        /// contaminantes, the month count from textBox2, and the dates from verificacion_inicia and
        /// verificacion_vence.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (contaminantes.Text.Length == 0)
            {
                MessageBox.Show("Cuidado captura el numero  de aprobacion!");
                contaminantes.Focus();
            }
            else
            {
                // As with the physical table, the copy to the backup table must come before the
                // delete, so the live table keeps one row per unit.
                milibreria.insertaregistro("insert into verificacion_contaminantes_back select * from verificacion_contaminantes where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'");
                milibreria.eliminadatos("delete verificacion_contaminantes where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'");
                milibreria.checafechamex(verificacion_inicia.Text);
                string fecha = milibreria.fechamex;
                milibreria.checafechamex(verificacion_vence.Text);
                string ven = milibreria.fechamex;
                string devo = milibreria.insertaregistroconsecutivo("insert into verificacion_contaminantes(noeconomico,fecha,vencimiento,nick,nodoc,proxima) values ('" + noeconomico.Text.Replace("'", "''") + "','" + fecha + "','" + ven + "','" + milibreria.NickUser + "','" + contaminantes.Text.Replace("'", "''") + "'," + milibreria.retornaentero(textBox2.Text).ToString() + ")");
                if (milibreria.retornaentero64(devo) == 0)
                    MessageBox.Show("Cuidado no se almaceno la informacion!.", "CUIDADO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                else
                {
                    MessageBox.Show("Informacion almacenada!!");
                    milibreria.llenargrid(gridcontaminantes, "select consecutivo,noeconomico,fecha,vencimiento,nick,nodoc,proxima from verificacion_contaminantes where noeconomico='" + noeconomico.Text.Replace("'", "''") + "'");
                }
            }
        }
        /// <summary>
        /// Fills verificacion_vence as verificacion_inicia plus textBox2 months of 30 days each.
        /// For example, 12 months gives 360 days. It throws if the start date text does not parse.
        /// </summary>
        private void textBox2_Leave(object sender, EventArgs e)
        {
            DateTime fecha = Convert.ToDateTime(verificacion_inicia.Text);
            int nd = milibreria.retornaentero(textBox2.Text) * 30;
            fecha = fecha.AddDays(nd);
            verificacion_vence.Text = Convert.ToString(fecha);
        }
        /// <summary>
        /// Passes a file filter, false and the document type "contaminantes" to arriba, then
        /// reloads the file list for the current VIN filtered to that same type.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            arriba("| *.pdf | *.xmlx | *.docx", false, "contaminantes");
            milibreria.llenargrid(dataGridView1, "select * from archivos where vinnumber='" + vin.Text.Replace("'", "''") + "' and tipo_doc='contaminantes'");
        }
        /// <summary>
        /// Handles clicks in the document grid. The Descarga2 column downloads the row's file and
        /// opens it, and the Elimina column deletes it after confirmation. The form is disabled and
        /// shows the busy image while either action runs.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ocupado.Image = Properties.Resources.loader_white;
            ocupado.Refresh();
            // Disabling the whole form blocks further clicks until the handler restores Enabled at
            // the end.
            Enabled = false;
            string vinnumber = dataGridView1.CurrentRow.Cells["vinnumber"].EditedFormattedValue.ToString();
            string tipodoc = dataGridView1.CurrentRow.Cells["tipo_doc"].EditedFormattedValue.ToString();
            string archivo = dataGridView1.CurrentRow.Cells["name_file"].EditedFormattedValue.ToString();
            string destino = "";
            //create folder structure
            string lapath = "c:\\EvsaRel";
            // The local folder tree (root, then VIN, then document type) is created on every cell
            // click, even for columns that trigger no action.
            if (!Directory.Exists(lapath)) Directory.CreateDirectory(lapath);
            lapath = lapath + "\\" + vinnumber;
            if (!Directory.Exists(lapath)) Directory.CreateDirectory(lapath);
            lapath = lapath + "\\" + tipodoc;
            if (!Directory.Exists(lapath)) Directory.CreateDirectory(lapath);
            destino = lapath;
            if ((e.ColumnIndex >= 0))
            {
                // Only a click on a real column (index 0 or more) named Descarga2 starts a
                // download. Row header clicks have index −1 and are skipped.
                if (dataGridView1.Columns[e.ColumnIndex].Name == "Descarga2")
                {
                    string s = destino;
                    // The remote folder is built from the same VIN and document type as the local
                    // one, so both sides mirror each other.
                    string d = "/evsarel.example/wwwroot/nortex/" + vinnumber + "/" + tipodoc + "/";
                    destino = "c:\\EvsaRel";
                    string archivo2 = archivo; //get the file name from the datagrid
                    //create the folder structure in local disk:
                    if (!Directory.Exists(destino)) Directory.CreateDirectory(destino);
                    // DisplayFileFromServer receives the server, credentials, local folder s,
                    // remote folder d and file name. The file is opened only when it returns true.
                    if (DisplayFileFromServer("ftp://files.example", "FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER", s, d, archivo2) == true) //call download file from ftp
                    {
                        Process viewfile = new Process();
                        // Rebuilds the full local path. Windows accepts the mixed "\" and "/"
                        // separators.
                        destino = destino + "\\" + vinnumber + "/" + tipodoc + "\\" + archivo2;
                        viewfile.StartInfo.FileName = destino;
                        // Starting a Process with a document path opens it in the program that the
                        // shell associates with its extension.
                        viewfile.Start();
                        viewfile.Close();
                    }
                }
            }
            // Deletion is handled separately from the download branch and checks the column index
            // again before reading the column name.
            if (e.ColumnIndex >= 0 && dataGridView1.Columns[e.ColumnIndex].Name == "Elimina")
            {
                string miarchivo = destino;
                string respuesta;
                respuesta = "OK para aceptar borrado";
                // The InputBox must return DialogResult.OK. Any other result leaves the file and
                // the log untouched.
                if (milibreria.InputBox("CUIDADO", "estas seguro de borrar el archivo? oprime OK o Continuar para eliminrarlo! ", ref respuesta, false) == DialogResult.OK)
                {
                    // The document type is always passed as "contaminantes", whatever tipo_doc the
                    // clicked row holds.
                    eliminadelweb(true, "contaminantes", archivo);
                    Application.DoEvents();
                    // Records who deleted a file and when, using month-first timestamps, and
                    // attaches the unit number to the operation text.
                    milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "','Borrado Contaminantes " + noeconomico.Text.Replace("'", "''") + "')");
                    // completafill runs last so the grids reflect the deletion.
                    completafill();
                }
            }
            // Restores the idle image and re-enables the form. Both branches and plain clicks end
            // here.
            ocupado.Image = Properties.Resources.HAPPY;
            ocupado.Refresh();
            Enabled = true;
        }
        /// <summary>
        /// After a password prompt, copies employees from the backup server named by the
        /// respaldo_nomina setting into the local nom_empleados table. Only RFCs that are not
        /// already present locally are inserted.
        /// </summary>
        private void marcasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string xcaptura = "";
            if (milibreria.InputBox("Password Para", "TRANSFERENCIA DE DATOS ENTRE BASES DE DATOS", ref xcaptura, true) == DialogResult.OK)
            {
            }
            // The comparison runs whatever button closed the InputBox, so only the typed text
            // decides whether the copy proceeds.
            if (xcaptura == milibreria.pwdtransferenciadatos)
            {
                SqlConnection cnn = new SqlConnection();
                cnn.ConnectionString = System.Configuration.ConfigurationManager.AppSettings["respaldo_nomina"];
                string grabar = "";
                // If the backup server cannot be opened, the user is told and nothing else runs.
                try { cnn.Open(); } catch (Exception)
                {
                    MessageBox.Show("existe un problema con la comunicacion del servidor donde esta el respaldo");
                    return;
                }
                SqlCommand cmm;
                DataTable xdt = new DataTable();
                DataTable dt = new DataTable();
                string dia;
                string dia2;
                string dia3;
                int conta;
                string consulta = "select * from nom_empleados";
                cmm = new SqlCommand(consulta, cnn);
                // A read error is shown as a message. dt then stays empty, so the loop inserts
                // nothing and the finish message still appears.
                try
                {
                    SqlDataReader dr = cmm.ExecuteReader();
                    dt.Load(dr); dr.Close();
                }
                catch (Exception r)
                { MessageBox.Show(Convert.ToString(r)); }
                // Every writable string value has its single quotes doubled before any SQL is
                // built. This covers the inserted text and the RFC lookup below, so the loop must
                // come before them.
                foreach (DataRow fila in dt.Rows)
                    foreach (DataColumn columna in dt.Columns)
                        if (columna.DataType == typeof(string) && !columna.ReadOnly && fila[columna] != DBNull.Value)
                            fila[columna] = fila[columna].ToString().Replace("'", "''");
                var mystufff = "";
                for (conta = 0; conta < dt.Rows.Count; conta++)
                {
                    // Each date is rewritten as MM/dd/yyyy. An empty column gets a fixed
                    // far-future date instead, so the insert always carries a valid date literal.
                    if (dt.Rows[conta]["fecha_desactivado"].ToString().Length > 0) dia = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(dt.Rows[conta]["fecha_desactivado"].ToString())); else dia = "01/01/2900";
                    if (dt.Rows[conta]["fecha_alta"].ToString().Length > 0) dia2 = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(dt.Rows[conta]["fecha_alta"].ToString())); else dia2 = "01/01/2800";
                    if (dt.Rows[conta]["dob"].ToString().Length > 0) dia3 = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(dt.Rows[conta]["dob"].ToString())); else dia3 = "01/01/2800";
                    // Existence is checked by RFC against the local database through milibreria,
                    // not against the backup connection.
                    xdt = milibreria.readdataset("select * from nom_empleados where rfc='" + dt.Rows[conta]["rfc"].ToString() + "'", "nom_empleados");
                    // Rows whose RFC is already present locally are skipped, so running the copy
                    // again does not duplicate employees.
                    if (xdt.Rows.Count == 0)
                    {
                        // Numeric columns go through retornanumero so the text becomes a plain
                        // number. Text columns are copied as they are, with quotes already
                        // doubled.
                        grabar = "insert into nom_empleados(nombre , direccion , colonia , delegacion , ciudad , estado , cp , telefono , rfc , curp , imss , infonavit ," +
                            "sar , salariodiario , pago , departamento , seleccionado ,  activo , calculoimss ,csubempleo ,cisr , cimss , sneto , prestamoinfonavit ,retiroinfonavitSN ," +
                            "retiroinfonavit , saldoinfonavit , prestaciondinero , pensionados , invalidez , cesentia , Puesto , regimencontratacion , banco ," +
                            "clabe , TipoContrato , TipoJornada , riesgo , Periocidad , Timbrado , UUID , NoFacturaSHCP ," +
                            "NoFactura , elPassword ,sdn , usuario , email , diasdes , diasvac , diasagui , porvac , sdi , facint , pais , tiponomina , sindicalizado ," +
                            "moneda , regpatron , forma_infonavit , qpago_infonavit , isrcalculado , tipopercepcion , edocivil , sexo , beneficiario , parentesco," +
                            "fecha_desactivado,fecha_alta,dob )" +
                            " values('" + dt.Rows[conta]["nombre"].ToString() + "','" + dt.Rows[conta]["direccion"].ToString() + "','" + dt.Rows[conta]["colonia"].ToString() + "','" +
                            dt.Rows[conta]["delegacion"].ToString() + "','" + dt.Rows[conta]["ciudad"].ToString() + "','" + dt.Rows[conta]["estado"].ToString() + "','" + dt.Rows[conta]["cp"].ToString() + "','" +
                            dt.Rows[conta]["telefono"].ToString() + "','" + dt.Rows[conta]["rfc"].ToString() + "','" + dt.Rows[conta]["curp"].ToString() + "','" + dt.Rows[conta]["imss"].ToString() + "','" +
                            dt.Rows[conta]["infonavit"].ToString() + "','" + dt.Rows[conta]["sar"].ToString() + "','" + milibreria.retornanumero(dt.Rows[conta]["salariodiario"].ToString()).ToString() + "','" +
                            milibreria.retornanumero(dt.Rows[conta]["pago"].ToString()).ToString() + "','" + dt.Rows[conta]["departamento"].ToString() + "','" + dt.Rows[conta]["seleccionado"].ToString() + "','" +
                            dt.Rows[conta]["activo"].ToString() + "','" + dt.Rows[conta]["calculoimss"].ToString() + "','" + milibreria.retornanumero(dt.Rows[conta]["csubempleo"].ToString()).ToString() + "','" +
                            milibreria.retornanumero(dt.Rows[conta]["cisr"].ToString()).ToString() + "','" + milibreria.retornanumero(dt.Rows[conta]["cimss"].ToString()).ToString() + "','" +
                            milibreria.retornanumero(dt.Rows[conta]["sneto"].ToString()).ToString() + "','" + milibreria.retornanumero(dt.Rows[conta]["prestamoinfonavit"].ToString()).ToString() + "','" +
                            dt.Rows[conta]["retiroinfonavitSN"].ToString() + "','" + milibreria.retornanumero(dt.Rows[conta]["retiroinfonavit"].ToString()).ToString() + "','" +
                            milibreria.retornanumero(dt.Rows[conta]["saldoinfonavit"].ToString()).ToString() + "','" + milibreria.retornanumero(dt.Rows[conta]["prestaciondinero"].ToString()).ToString() + "','" +
                            milibreria.retornanumero(dt.Rows[conta]["pensionados"].ToString()).ToString() + "','" + milibreria.retornanumero(dt.Rows[conta]["invalidez"].ToString()).ToString() + "','" +
                            milibreria.retornanumero(dt.Rows[conta]["cesentia"].ToString()).ToString() + "','" + dt.Rows[conta]["Puesto"].ToString() + "','" + dt.Rows[conta]["regimencontratacion"].ToString() + "','" +
                            dt.Rows[conta]["banco"].ToString() + "','" + dt.Rows[conta]["clabe"].ToString() + "','" + dt.Rows[conta]["tipocontrato"].ToString() + "','" + dt.Rows[conta]["tipojornada"].ToString() + "','" +
                            dt.Rows[conta]["riesgo"].ToString() + "','" + dt.Rows[conta]["periocidad"].ToString() + "','" + dt.Rows[conta]["timbrado"].ToString() + "','" + dt.Rows[conta]["uuid"].ToString() + "','" +
                            dt.Rows[conta]["NoFacturaSHCP"].ToString() + "','" + dt.Rows[conta]["NoFactura"].ToString() + "','" + dt.Rows[conta]["elPassword"].ToString() + "','" +
                            milibreria.retornanumero(dt.Rows[conta]["sdn"].ToString()).ToString() + "','" + dt.Rows[conta]["usuario"].ToString() + "','" + dt.Rows[conta]["email"].ToString() + "','" +
                            dt.Rows[conta]["diasdes"].ToString() + "','" + dt.Rows[conta]["diasvac"].ToString() + "','" + dt.Rows[conta]["diasagui"].ToString() + "','" +
                            milibreria.retornanumero(dt.Rows[conta]["porvac"].ToString()).ToString() + "','" + milibreria.retornanumero(dt.Rows[conta]["sdi"].ToString()).ToString() +
                            "','" + milibreria.retornanumero(dt.Rows[conta]["facint"].ToString()).ToString() + "','" + dt.Rows[conta]["pais"].ToString() + "','" + dt.Rows[conta]["tiponomina"].ToString() + "','" +
                            dt.Rows[conta]["sindicalizado"].ToString() + "','" + dt.Rows[conta]["moneda"].ToString() + "','" + dt.Rows[conta]["regpatron"].ToString() + "','" + dt.Rows[conta]["forma_infonavit"].ToString() + "','" +
                            milibreria.retornanumero(dt.Rows[conta]["qpago_infonavit"].ToString()).ToString() + "','" + milibreria.retornanumero(dt.Rows[conta]["isrcalculado"].ToString()).ToString() + "','" +
                            dt.Rows[conta]["tipopercepcion"].ToString() + "','" + dt.Rows[conta]["edocivil"].ToString() + "','" + dt.Rows[conta]["sexo"].ToString() + "','" +
                            dt.Rows[conta]["beneficiario"].ToString() + "','" + dt.Rows[conta]["parentesco"].ToString() + "','" + dia + "','" + dia2 + "','" + dia3 + "')";
                        mystufff = milibreria.insertaregistroconsecutivo(grabar);
                    }
                }
                // Reached after every row has been checked, however many rows were inserted.
                MessageBox.Show("proceso terminado..");
                dt.Dispose();
            }
        }
        /// <summary>
        /// Looks up one unit by economic number, VIN or plates, depending on the text of Finduni.
        /// The first matching row fills the unit fields, and completafill then loads the related
        /// grids.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            // An empty search text is rejected before any query runs.
            if (textBox1.Text.Length == 0)
            {
                MessageBox.Show("Cuidado escribe la descripcion de la busqueda!");
                textBox1.Focus();
                return;
            }
            // This branch has no return at its end, but the later checks compare the same Finduni
            // text to other values, so none of them also runs.
            if (Finduni.Text == "No. Economico")
            {
                string noeco = "";
                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                Enabled = false;
                DataTable gg = new DataTable();
                gg = milibreria.readdataset("select * from unidades where noeconomico='" + textBox1.Text.Replace("'", "''") + "'", "unidades");
                // When nothing matches, the busy state is undone before the message, so the form
                // is usable again.
                if (gg.Rows.Count == 0)
                {
                    ocupado.Image = Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    Enabled = true;
                    MessageBox.Show("esa unidad no existe!");
                    return;
                }
                groupBox1.Visible = true;
                // Only row 0 is used. If several units share the searched value, the rest are
                // ignored.
                unidad.Text = gg.Rows[0]["unidad"].ToString();
                tipo.Text = gg.Rows[0]["tipo"].ToString();
                placas.Text = gg.Rows[0]["placas"].ToString();
                noeconomico.Text = gg.Rows[0]["noeconomico"].ToString();
                km.Text = gg.Rows[0]["km"].ToString();
                // servtime goes into Verifica_fecha, which is the start date tproxfisio_Leave adds
                // months to.
                Verifica_fecha.Text = gg.Rows[0]["servtime"].ToString();
                largo.Text = (gg.Rows[0]["largo"].ToString());
                ancho.Text = (gg.Rows[0]["ancho"].ToString());
                alto.Text = (gg.Rows[0]["alto"].ToString());
                capacidad.Text = (gg.Rows[0]["capacidad"].ToString());
                captanque.Text = (gg.Rows[0]["captanque"].ToString());
                rendimientocargado.Text = (gg.Rows[0]["rend_cargado"].ToString());
                rendimientovacio.Text = (gg.Rows[0]["rend_vacio"].ToString());
                vin.Text = gg.Rows[0]["serie"].ToString();
                marca.Text = gg.Rows[0]["marca"].ToString();
                submarca.Text = gg.Rows[0]["submarca"].ToString();
                modelo.Text = gg.Rows[0]["modelo"].ToString();
                iave.Text = gg.Rows[0]["iave"].ToString();
                motor.Text = gg.Rows[0]["motor"].ToString();
                permisosct.Text = gg.Rows[0]["permisosct"].ToString();
                tc.Text = gg.Rows[0]["tcfolio"].ToString();
                fechatc.Text = gg.Rows[0]["fechatc"].ToString();
                cil.Text = gg.Rows[0]["cil"].ToString();
                operador1.Text = gg.Rows[0]["nombre1"].ToString();
                transmision.Text = gg.Rows[0]["transmision"].ToString();
                combustible.Text = gg.Rows[0]["combustible"].ToString();
                numejes.Text = gg.Rows[0]["numejes"].ToString();
                numllantas.Text = gg.Rows[0]["numllantas"].ToString();
                // completafill runs after noeconomico and vin are set, since the other handlers in
                // this file query by those boxes.
                completafill();
                ocupado.Image = Properties.Resources.HAPPY;
                ocupado.Refresh();
                Enabled = true;
                // Hides the search panel and groupBox2, and enables saving, now that a unit is
                // loaded.
                groupBox3.Visible = false;
                groupBox2.Visible = false;
                grabarToolStripMenuItem.Enabled = true;
            }
            // Search by VIN, matched against the serie column.
            if (Finduni.Text == "VIN/Serie")
            {
                string noeco = "";
                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                Enabled = false;
                DataTable gg = new DataTable();
                gg = milibreria.readdataset("select * from unidades where serie='" + textBox1.Text.Replace("'", "''") + "'", "unidades");
                if (gg.Rows.Count == 0)
                {
                    ocupado.Image = Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    Enabled = true;
                    MessageBox.Show("esa unidad no existe!");
                    return;
                }
                groupBox1.Visible = true;
                unidad.Text = gg.Rows[0]["unidad"].ToString();
                tipo.Text = gg.Rows[0]["tipo"].ToString();
                placas.Text = gg.Rows[0]["placas"].ToString();
                noeconomico.Text = gg.Rows[0]["noeconomico"].ToString();
                km.Text = gg.Rows[0]["km"].ToString();
                Verifica_fecha.Text = gg.Rows[0]["servtime"].ToString();
                largo.Text = (gg.Rows[0]["largo"].ToString());
                ancho.Text = (gg.Rows[0]["ancho"].ToString());
                alto.Text = (gg.Rows[0]["alto"].ToString());
                capacidad.Text = (gg.Rows[0]["capacidad"].ToString());
                captanque.Text = (gg.Rows[0]["captanque"].ToString());
                rendimientocargado.Text = (gg.Rows[0]["rend_cargado"].ToString());
                rendimientovacio.Text = (gg.Rows[0]["rend_vacio"].ToString());
                vin.Text = gg.Rows[0]["serie"].ToString();
                marca.Text = gg.Rows[0]["marca"].ToString();
                submarca.Text = gg.Rows[0]["submarca"].ToString();
                modelo.Text = gg.Rows[0]["modelo"].ToString();
                iave.Text = gg.Rows[0]["iave"].ToString();
                motor.Text = gg.Rows[0]["motor"].ToString();
                permisosct.Text = gg.Rows[0]["permisosct"].ToString();
                tc.Text = gg.Rows[0]["tcfolio"].ToString();
                fechatc.Text = gg.Rows[0]["fechatc"].ToString();
                cil.Text = gg.Rows[0]["cil"].ToString();
                operador1.Text = gg.Rows[0]["nombre1"].ToString();
                transmision.Text = gg.Rows[0]["transmision"].ToString();
                combustible.Text = gg.Rows[0]["combustible"].ToString();
                numejes.Text = gg.Rows[0]["numejes"].ToString();
                numllantas.Text = gg.Rows[0]["numllantas"].ToString();
                completafill();
                ocupado.Image = Properties.Resources.HAPPY;
                ocupado.Refresh();
                Enabled = true;
                // This branch hides only groupBox3. It leaves groupBox2 as it was and does not
                // enable the save menu item, unlike the other two searches.
                groupBox3.Visible = false;
                return;
            }
            // Search by license plates, with the same field filling and panel changes as the
            // economic number search.
            if (Finduni.Text == "Placas")
            {
                string noeco = "";
                ocupado.Image = Properties.Resources.loader_white;
                ocupado.Refresh();
                Enabled = false;
                DataTable gg = new DataTable();
                gg = milibreria.readdataset("select * from unidades where placas='" + textBox1.Text.Replace("'", "''") + "'", "unidades");
                if (gg.Rows.Count == 0)
                {
                    ocupado.Image = Properties.Resources.HAPPY;
                    ocupado.Refresh();
                    Enabled = true;
                    MessageBox.Show("esa unidad no existe!");
                    return;
                }
                groupBox1.Visible = true;
                unidad.Text = gg.Rows[0]["unidad"].ToString();
                tipo.Text = gg.Rows[0]["tipo"].ToString();
                placas.Text = gg.Rows[0]["placas"].ToString();
                noeconomico.Text = gg.Rows[0]["noeconomico"].ToString();
                km.Text = gg.Rows[0]["km"].ToString();
                Verifica_fecha.Text = gg.Rows[0]["servtime"].ToString();
                largo.Text = (gg.Rows[0]["largo"].ToString());
                ancho.Text = (gg.Rows[0]["ancho"].ToString());
                alto.Text = (gg.Rows[0]["alto"].ToString());
                capacidad.Text = (gg.Rows[0]["capacidad"].ToString());
                captanque.Text = (gg.Rows[0]["captanque"].ToString());
                rendimientocargado.Text = (gg.Rows[0]["rend_cargado"].ToString());
                rendimientovacio.Text = (gg.Rows[0]["rend_vacio"].ToString());
                vin.Text = gg.Rows[0]["serie"].ToString();
                marca.Text = gg.Rows[0]["marca"].ToString();
                submarca.Text = gg.Rows[0]["submarca"].ToString();
                modelo.Text = gg.Rows[0]["modelo"].ToString();
                iave.Text = gg.Rows[0]["iave"].ToString();
                motor.Text = gg.Rows[0]["motor"].ToString();
                permisosct.Text = gg.Rows[0]["permisosct"].ToString();
                tc.Text = gg.Rows[0]["tcfolio"].ToString();
                fechatc.Text = gg.Rows[0]["fechatc"].ToString();
                cil.Text = gg.Rows[0]["cil"].ToString();
                operador1.Text = gg.Rows[0]["nombre1"].ToString();
                transmision.Text = gg.Rows[0]["transmision"].ToString();
                combustible.Text = gg.Rows[0]["combustible"].ToString();
                numejes.Text = gg.Rows[0]["numejes"].ToString();
                numllantas.Text = gg.Rows[0]["numllantas"].ToString();
                completafill();
                ocupado.Image = Properties.Resources.HAPPY;
                ocupado.Refresh();
                Enabled = true;
                groupBox3.Visible = false;
                groupBox2.Visible = false;
                grabarToolStripMenuItem.Enabled = true;
                return;
            }
        }
        /// <summary>
        /// Shows the search panel at a fixed position and size, along with the unit details group.
        /// </summary>
        private void busquedaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            groupBox3.Visible = true;
            groupBox3.Location = new Point(292, 19);
            groupBox3.Size = new Size(923, 407);
            groupBox1.Visible = true;
        }
        /// <summary>
        /// Records an odometer change for the loaded unit. A reason must be chosen and the
        /// kilometres must be non-zero.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            if (cbocambio.Text == "Selecciona")
            {
                MessageBox.Show("Cuidado, favor de seleccionar motivos por el cambio de kilometraje");
            }
            else
            {
                if (milibreria.retornanumero(km.Text) == 0)
                {
                    MessageBox.Show("Cudiado los kilometros no puede ser 0.");
                }
                else
                {
                    // fechakm is reformatted to MM/dd/yyyy before it is put into the SQL. If the
                    // text does not parse, this throws and nothing is saved.
                    string nxfecha = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(fechakm.Text));
                    Application.DoEvents();
                    // The same km value is written to both km and kmcaptura.
                    string devo = milibreria.insertaregistroconsecutivo("insert into control_unidades(usuario,noeconomico,fecha,km,concepto,kmcaptura) values ('" + milibreria.NickUser + "','" + noeconomico.Text.Replace("'", "''") + "','" + nxfecha + "'," + milibreria.retornanumero(km.Text).ToString() + ",'" + cbocambio.Text.Replace("'", "''") + "'," + milibreria.retornanumero(km.Text).ToString() + ")");
                    if (milibreria.retornaentero64(devo) == 0)
                        MessageBox.Show("Cuidado no se almaceno la informacion favor de reportarlo!");
                    else
                    {
                        // After one successful save the button is disabled, so the same reading
                        // cannot be submitted twice from this screen.
                        button10.Enabled = false;
                        MessageBox.Show("Informacion almacenada");
                    }
                    // The history grid is reloaded whether or not the insert worked. It shows up
                    // to 1000 entries, newest first.
                    milibreria.llenargrid(gridkm, "select top 1000 * from control_unidades where noeconomico='" + noeconomico.Text.Replace("'", "''") + "' order by fecha desc");
                }
            }
        }
        /// <summary>
        /// Hides the overdue verifications panel opened from the due-dates menu.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            groupBox4.Visible = false;
        }
    }
}
