/*
 * Sends ticket messages to the users picked in a grid, then polls the database every two minutes
 * for support requests and replies, and uploads attachment files for a ticket. button4_Click
 * writes gestion rows for a new ticket ("Alta") or gestion_seguimiento follow-up rows otherwise,
 * and then calls continua_timer. continua_timer arms timer1 for the poll and starts timer2, which
 * shows in horas the time elapsed since hinicia; timer1_Tick reads pending rows, asks the user to
 * confirm opening or closing support, and restarts both timers. button2_Click takes a file path
 * and hands it to arriba, which reads FTP settings, uploads each file it is given through upweb
 * and records it in image_files. Every string placed in the SQL text passes through textosql
 * first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net.Configuration;
using System.Windows.Forms;
namespace test2
{
    public partial class Schedule : System.Windows.Forms.Form
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string textosql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            // Needs more than two grid rows. The loop below stops before the last row, so with
            // three rows it visits indexes 0 and 1.
            if (gridusuarios.Rows.Count > 2)
            {
                bool agregado = false;
                // The send button stays hidden after this; nothing in this method shows it again,
                // even on the early returns.
                button4.Visible = false;
                DataTable tiques = new DataTable();
                bool yaagregado = false;
                string key_return = "";
                // One timestamp serves every row this click inserts, so they all share the same
                // fecha and project key.
                string horai = string.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now);
                // Takes month, day, four-digit year, hour, minute and second from their fixed
                // positions in horai, dropping the separators, to give a 14-digit project key.
                string claveproyecto = horai.Substring(0, 2) + horai.Substring(3, 2) + horai.Substring(6, 4) + horai.Substring(11, 2) + horai.Substring(14, 2) + horai.Substring(17, 2);
                // Throws if frespuesta does not hold a parsable date, and it does so before any
                // row is written.
                DateTime eltiempo = Convert.ToDateTime(frespuesta.Text);
                for (int x = 0; x < (gridusuarios.Rows.Count - 1); x++)
                {
                    // Only rows painted LightBlue count as chosen recipients.
                    if (gridusuarios.Rows[x].DefaultCellStyle.BackColor == System.Drawing.Color.LightBlue)
                    {
                        Application.DoEvents();
                        // If a recipient has no user_gestion row, the method returns at once: rows
                        // written for earlier recipients remain and the timers are not restarted.
                        tiques = milibreria.readdataset2("select * from user_gestion where nick='" + textosql(gridusuarios.Rows[x].Cells["nick"].Value.ToString()) + "'", "", 3);
                        if (tiques.Rows.Count == 0)
                        {
                            milibreria.mensajeerror("CUIDADO", "No se localizo el usuario " + gridusuarios.Rows[x].Cells["nick"].Value.ToString());
                            return;
                        }
                        Application.DoEvents();
                        // Sets the shared connection string on milibreria to the recipient's
                        // domain_local before that recipient's inserts, so each recipient's value
                        // replaces the previous one.
                        milibreria.strCadConexionLocal = tiques.Rows[0]["domain_local"].ToString();

                        // This test and the one at the "Technical" check exclude each other, so
                        // each selected row takes exactly one branch.
                        if (!(gridusuarios.Rows[x].Cells["grupo"].Value.ToString() == "Technical"))
                        {
                            if (consulta.Text == "Alta")
                            {
                                Application.DoEvents();
                                // Alta writes an unattended (atendido NO, modo P) ticket row for
                                // this recipient, with fecha_max taken from frespuesta and the
                                // shared project key.
                                milibreria.insertaregistroMultiple("insert into gestion(nick,fecha,atendido,nick_destino,nombre,modo,mensaje,proyecto,hora,fecha_max,modulo,grupo) values ('" + textosql(milibreria.Myemail) + "','" + horai + "','NO','" + textosql(gridusuarios.Rows[x].Cells["nick"].Value.ToString()) + "','" + textosql(tiques.Rows[0]["nombre"].ToString()) + "','P','" + textosql(textBox1.Text) + "','" + claveproyecto + "','" + textosql(hrasol.Text) + "','" + string.Format("{0:MM/dd/yyyy HH:mm:ss}", eltiempo) + "','','" + textosql(gridusuarios.Rows[x].Cells["grupo"].Value.ToString()) + "')", 4);
                            }
                            else
                            {
                                Application.DoEvents();
                                // Any mode other than Alta adds a follow-up row tied to the ticket
                                // number in ticket.Text, dated by day only.
                                key_return = milibreria.insertaregistroMultiple("insert into gestion_seguimiento(nick_origen,fecha,seguimiento,nick_destino,key_info,modo) values('" + textosql(milibreria.Myemail) + "','" + string.Format("{0:MM/dd/yyyy}", DateTime.Now) + "','" + textosql(textBox1.Text) + "','" + textosql(gridusuarios.Rows[x].Cells["nick"].Value.ToString()) + "','" + textosql(ticket.Text) + "','P')", 4);
                            }
                        }
                        if (gridusuarios.Rows[x].Cells["grupo"].Value.ToString() == "Technical")
                        {
                            if (consulta.Text == "Alta")
                            {
                                Application.DoEvents();
                                // Technical recipients under Alta get the same gestion row written
                                // twice: once here through insertaregistroMultiple with 4, and
                                // once through insertaregistro.
                                milibreria.insertaregistroMultiple("insert into gestion(nick,fecha,atendido,nick_destino,nombre,modo,mensaje,proyecto,hora,fecha_max,modulo,grupo) values ('" + textosql(milibreria.Myemail) + "','" + horai + "','NO','" + textosql(gridusuarios.Rows[x].Cells["nick"].Value.ToString()) + "','" + textosql(tiques.Rows[0]["nombre"].ToString()) + "','P','" + textosql(textBox1.Text) + "','" + claveproyecto + "','" + textosql(hrasol.Text) + "','" + string.Format("{0:MM/dd/yyyy HH:mm:ss}", eltiempo) + "','','" + textosql(gridusuarios.Rows[x].Cells["grupo"].Value.ToString()) + "')", 4);
                                Application.DoEvents();
                                milibreria.insertaregistro("insert into gestion(nick,fecha,atendido,nick_destino,nombre,modo,mensaje,proyecto,hora,fecha_max,modulo,grupo) values ('" + textosql(milibreria.Myemail) + "','" + horai + "','NO','" + textosql(gridusuarios.Rows[x].Cells["nick"].Value.ToString()) + "','" + textosql(tiques.Rows[0]["nombre"].ToString()) + "','P','" + textosql(textBox1.Text) + "','" + claveproyecto + "','" + textosql(hrasol.Text) + "','" + string.Format("{0:MM/dd/yyyy HH:mm:ss}", eltiempo) + "','','" + textosql(gridusuarios.Rows[x].Cells["grupo"].Value.ToString()) + "')");
                            }
                            else
                            {
                                // yaagregado limits follow-up rows to the first Technical
                                // recipient visited in one click; that call passes 3 instead of 4.
                                if (!yaagregado)
                                {
                                    yaagregado = true;
                                    Application.DoEvents();
                                    key_return = milibreria.insertaregistroMultiple("insert into gestion_seguimiento(nick_origen,fecha,seguimiento,nick_destino,key_info,modo) values('" + textosql(milibreria.Myemail) + "','" + string.Format("{0:MM/dd/yyyy}", DateTime.Now) + "','" + textosql(textBox1.Text) + "','" + textosql(gridusuarios.Rows[x].Cells["nick"].Value.ToString()) + "','" + textosql(ticket.Text) + "','P')", 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        // In Consulta mode, the first row that is not selected gets one follow-up
                        // row, passed with 1; agregado stops any further rows.
                        if (!agregado && consulta.Text == "Consulta")
                        {
                            Application.DoEvents();
                            key_return = milibreria.insertaregistroMultiple("insert into gestion_seguimiento(nick_origen,fecha,seguimiento,nick_destino,key_info,modo) values('" + textosql(milibreria.Myemail) + "','" + string.Format("{0:MM/dd/yyyy}", DateTime.Now) + "','" + textosql(textBox1.Text) + "','" + textosql(gridusuarios.Rows[x].Cells["nick"].Value.ToString()) + "','" + textosql(ticket.Text) + "','P')", 1);
                            agregado = true;
                        }

                    }
                    // This sits inside the loop, so the calendar refresh and the hiding of panel9
                    // run once for every row visited.
                    novisible(milibreria.retornaentero(anio.Text), milibreria.retornaentero(mes.SelectedValue.ToString()));
                    panel9.Visible = false;
                }
                Application.DoEvents();
                // After the recipients, looks up the sender; a missing sender ends the method
                // before the timers start.
                tiques = milibreria.readdataset2("select * from user_gestion where nick='" + textosql(milibreria.Myemail) + "'", "", 3);
                if (tiques.Rows.Count == 0)
                {
                    milibreria.mensajeerror("CUIDADO", "No se localizo el usuario " + milibreria.Myemail);
                    return;
                }
                // A Technical sender under Alta also gets a copy of the ticket row addressed to
                // themselves, passed with 3.
                if (tiques.Rows[0]["grupo"].ToString() == "Technical")
                {
                    if (consulta.Text == "Alta")
                    {
                        Application.DoEvents();
                        milibreria.insertaregistroMultiple("insert into gestion(nick,fecha,atendido,nick_destino,nombre,modo,mensaje,proyecto,hora,fecha_max,modulo,grupo) values ('" + textosql(milibreria.Myemail) + "','" + horai + "','NO','" + textosql(milibreria.Myemail) + "','" + textosql(tiques.Rows[0]["nombre"].ToString()) + "','P','" + textosql(textBox1.Text) + "','" + claveproyecto + "','" + textosql(hrasol.Text) + "','" + string.Format("{0:MM/dd/yyyy HH:mm:ss}", eltiempo) + "','','" + textosql(tiques.Rows[0]["grupo"].ToString()) + "')", 3);
                    }
                }
                tiques.Dispose();
                // Polling starts only when every lookup has succeeded.
                continua_timer();
            }
            else
            {
                milibreria.mensajeerror("Cuidado", "Deberas de seleccionar a los destinatarios!");
                return;
            }
        }

        private void continua_timer()
        {
            // 120000 ms sets the poll interval to two minutes.
            timer1.Interval = 120000;
            timer1.Start();
            timer2.Start();
            // Resets the base time that timer2 uses to show elapsed time.
            hinicia = System.DateTime.Now;
            horas.Visible = true;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Both timers stop while the tick runs, so they cannot fire again while its modal
            // dialogs are open.
            timer1.Stop();
            timer2.Stop();
            // Reads rows waiting for a support open (AS) or close (CS); each tick handles only the
            // first row returned.
            DataTable miscolas = milibreria.readdataset("select * from gestion_seguimiento where modo='AS' or modo='CS'",
                                                         "");
            if (miscolas.Rows.Count > 0)
            {
                string elmotivo = "";
                if (miscolas.Rows[0]["modo"].ToString() == "P")
                {
                    MessageBox.Show("Recibiste mensaje de seguimiento a un ticket:", "CUIDADO");
                }
                if (miscolas.Rows[0]["modo"].ToString() == "AS")
                {
                    // On OK, marks every row with this key_info as YAS with the current start
                    // time, and restarts the elapsed clock. The same statement goes to both
                    // actualiza and actualiza2.
                    if (milibreria.InputBox("SOLICITUD SOPORTE", "Respondes a la apertura de soporte del ticket " + miscolas.Rows[0]["key_info"].ToString() + " de " + miscolas.Rows[0]["nombre"].ToString(), ref elmotivo, true) == DialogResult.OK)
                    {
                        milibreria.actualiza("update gestion_seguimiento set modo='YAS',horastart='" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "' where key_info='" + textosql(miscolas.Rows[0]["key_info"].ToString()) + "'", "");
                        milibreria.actualiza2("update gestion_seguimiento set modo='YAS',horastart='" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "' where key_info='" + textosql(miscolas.Rows[0]["key_info"].ToString()) + "'", "", 3);
                        hinicia = System.DateTime.Now;
                    }
                }
                if (miscolas.Rows[0]["modo"].ToString() == "CS")
                {
                    if (milibreria.InputBox("CIERRE SOPORTE", "Respondes cerrar el soporte del ticket " + miscolas.Rows[0]["key_info"].ToString() + " de " + miscolas.Rows[0]["nombre"].ToString(), ref elmotivo, true) == DialogResult.OK)
                    {
                        // On OK, marks only this row, found by its consecutivo number, as YCS and
                        // stores the first 8 characters of horas as tiempofin. For example
                        // "00:05:12.3456789" gives "00:05:12"; this throws if horas holds fewer
                        // than 8 characters.
                        milibreria.actualiza("update gestion_seguimiento set modo='YCS',horastart='" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "',tiempofin='" + this.horas.Text.Substring(0, 8) + "' where consecutivo=" + miscolas.Rows[0]["consecutivo"].ToString(), "");
                        milibreria.actualiza2("update gestion_seguimiento set modo='YCS',horastart='" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "',tiempofin='" + this.horas.Text.Substring(0, 8) + "' where consecutivo=" + miscolas.Rows[0]["consecutivo"].ToString(), "", 3);
                    }
                }
            }
            // Any pending follow-up row the current user sent raises one notice, no matter how
            // many such rows exist.
            miscolas = milibreria.readdataset("select * from gestion_seguimiento where modo='P' and nick_origen='" + textosql(milibreria.Myemail) + "'",
                                                   "");
            if (miscolas.Rows.Count > 0)
            {
                MessageBox.Show("Recibiste respuesta de un ticket:", "CUIDADO");
            }
            // Any pending ticket addressed to the current user raises one new-ticket notice.
            miscolas = milibreria.readdataset("select * from gestion where modo='P' and nick_destino='" + textosql(milibreria.Myemail) + "'",
                                                       "");
            if (miscolas.Rows.Count > 0)
            {
                MessageBox.Show("Recibiste mensaje de un nuevo ticket:", "CUIDADO");
            }
            continua_timer();
            timer1.Start();
            timer2.Start();

        }

        private void timer2_Tick(object sender, System.EventArgs e)
        {
            // horas shows the TimeSpan text (hours:minutes:seconds plus fraction) since hinicia;
            // timer1_Tick slices the first 8 characters from this text.
            TimeSpan misegundos = System.DateTime.Now - this.hinicia;
            this.horas.Text = misegundos.ToString();
        }


        private void button6_Click(object sender, EventArgs e)
        {
            this.panel4.Visible = false;
            panel2.Visible = true;
        }







        private void arriba(String qwildcard, Boolean todo, String namefile)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = todo;
            dlg.ShowDialog();
            // The form stays disabled during the upload; the finally block enables it again,
            // whether the method returns early or throws.
            this.Enabled = false;
            try
            {
            int k = 0;
            string elarchivo;
            string elorigen = "";
            System.Data.DataTable dtconsulta = new System.Data.DataTable();
            Application.DoEvents();
            dtconsulta = milibreria.readdataset("Select * from pwd_ftp", "pwd_ftp");

            // With no FTP settings row, the method shows a message and leaves, and nothing is
            // uploaded.
            if (dtconsulta.Rows.Count == 0)
            {
                MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
                dtconsulta.Dispose();
                this.Enabled = true;
                return;
            }
            // The password and server are kept in form fields before any upload starts.
            elpwdftp = dtconsulta.Rows[0]["elpwd"].ToString();
            elservidor = dtconsulta.Rows[0]["servidor"].ToString();
            dtconsulta.Dispose();
            foreach (string elarchivo_iterator in dlg.SafeFileNames)
            {
                elarchivo = elarchivo_iterator;
                if ((object)elarchivo != null)
                {
                    elorigen = dlg.FileNames[k].ToString();
                    Application.DoEvents();
                    // Skips the upload when image_files already has this ticket and namefile pair.
                    dtconsulta = milibreria.readdataset("select * from image_files where ticket='" + textosql(ticket.Text) + "' and namefile='" + textosql(namefile) + "'", "archivos");
                    if (dtconsulta.Rows.Count == 0)
                    {
                        // Reads the whole file into memory before sending it.
                        byte[] fileContents = File.ReadAllBytes(elorigen);
                        Application.DoEvents();
                        // The image_files row is written only if upweb reports success, and a
                        // warning follows if the insert does not return "OK".
                        if (upweb(fileContents, ticket.Text, elorigen, elarchivo,namefile))
                        {
                            Application.DoEvents();
                            if (milibreria.insertaregistro("insert into image_files (ticket,namefile,descripcion,nick) VALUES('" + textosql(ticket.Text) + "','" + textosql(namefile) + "','" + textosql(descripcion.Text) + "','" + textosql(milibreria.Myemail) + "')") != "OK")
                            {
                                MessageBox.Show("CUIDADO, el archivo no fue almacenado..");
                            }
                        }
                        else
                        {
                            MessageBox.Show("CUIDADO, no se transmitio el archivo al servidor..");
                        }

                    }
                    else
                    {
                        MessageBox.Show("Cuidado ya existe la archivo favor de chequearlo!");

                    }
                }
            }
            }
            finally
            {
                this.Enabled = true;
            }
        }



        /// <summary>
        /// Requires a description first. It then uses the form's dlg, filtered to JPG, and passes
        /// the first chosen path as namefile; arriba then opens a second, single-select dialog for
        /// the file that is actually uploaded.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (descripcion.Text.Length == 0)
            {
                milibreria.mensajeerror("Cuidado", "Describe para que es el archivo a enviar!");
                descripcion.Focus();
                return;
            }
            dlg.Filter = "JPG | *.jpg";
            dlg.Multiselect = true;
            if (dlg.ShowDialog() != DialogResult.OK || dlg.FileNames.Length == 0)
            {
                return;
            }
            string elfile = dlg.FileNames[0].ToString();
            arriba("| *.pdf | *.xmlx | *.docx", false, elfile);

        }

        /// <summary>
        /// Stops polling and the elapsed clock, refreshes the calendar for the selected year and
        /// month, and hides panel9.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            timer2.Stop();
            novisible(milibreria.retornaentero(anio.Text), milibreria.retornaentero(mes.SelectedValue.ToString()));
            panel9.Visible = false;
        }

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
