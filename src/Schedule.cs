/*
 * Builds a month calendar of 36 day cells and a 48-slot half-hour timetable for one chosen day,
 * both filled from "gestion" rows picked by mode (received or sent, pending or finished) for the
 * current user. Each IbN_Click handler copies its cell's day label into lDia and calls seeday,
 * which resets panels and calls novisible to redraw the calendar, rebuild dtmemory and bind it to
 * gridhrs. Clicking the Select column of gridhrs copies that slot into the detail panel and loads
 * its follow-up rows. Other handlers list users and toggle their highlight, and upweb sends a
 * local file by FTP after trying to create two directories. dtmemory, elgrupo, laempresa,
 * usuarios, directorio and milibreria are form state shared by these methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;
using Ionic.Zip;
using Microsoft.Win32;
using ThoughtWorks.QRCode.Codec;
using Ionic.Zlib;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Security.Principal;
using System.IO;
using System.Net.Security;
using System.Drawing.Imaging;

namespace test2
{
    public partial class Schedule : Form
    {
        
        /// <summary>
        /// Redraws the whole calendar for the year given and the month in the mes combo, then fills
        /// dtmemory with the entries whose day equals lDia. The imes argument is overwritten from
        /// mes before it is used, so callers' month values have no effect.
        /// </summary>
        private void novisible(int ianio, int imes)
        {
            // dtmemory is emptied and refilled on every call, so the timetable never keeps slots
            // from an earlier day or mode. The 48 rows run from 5:00 am round to 4:30 am, one per
            // half hour, and their first value is the "hora" text that entries are later matched
            // against exactly.
            dtmemory.Clear();
            dtmemory.Rows.Add("5:00 am", "");
            dtmemory.Rows.Add("5:30 am", "");
            dtmemory.Rows.Add("6:00 am", "");
            dtmemory.Rows.Add("6:30 am", "");
            dtmemory.Rows.Add("7:00 am", "");
            dtmemory.Rows.Add("7:30 am", "");
            dtmemory.Rows.Add("8:00 am", "");
            dtmemory.Rows.Add("8:30 am", "");
            dtmemory.Rows.Add("9:00 am", "");
            dtmemory.Rows.Add("9:30 am", "");
            dtmemory.Rows.Add("10:00 am", "");
            dtmemory.Rows.Add("10:30 am", "");
            dtmemory.Rows.Add("11:00 am", "");
            dtmemory.Rows.Add("11:30 am", "");
            dtmemory.Rows.Add("12:00 pm", "");
            dtmemory.Rows.Add("12:30 pm", "");
            dtmemory.Rows.Add("1:00 pm", "");
            dtmemory.Rows.Add("1:30 pm", "");
            dtmemory.Rows.Add("2:00 pm", "");
            dtmemory.Rows.Add("2:30 pm", "");
            dtmemory.Rows.Add("3:00 pm", "");
            dtmemory.Rows.Add("3:30 pm", "");
            dtmemory.Rows.Add("4:00 pm", "");
            dtmemory.Rows.Add("4:30 pm", "");
            dtmemory.Rows.Add("5:00 pm", "");
            dtmemory.Rows.Add("5:30 pm", "");
            dtmemory.Rows.Add("6:00 pm", "");
            dtmemory.Rows.Add("6:30 pm", "");
            dtmemory.Rows.Add("7:00 pm", "");
            dtmemory.Rows.Add("7:30 pm", "");
            dtmemory.Rows.Add("8:00 pm", "");
            dtmemory.Rows.Add("8:30 pm", "");
            dtmemory.Rows.Add("9:00 pm", "");
            dtmemory.Rows.Add("9:30 pm", "");
            dtmemory.Rows.Add("10:00 pm", "");
            dtmemory.Rows.Add("10:30 pm", "");
            dtmemory.Rows.Add("11:00 pm", "");
            dtmemory.Rows.Add("11:30 pm", "");
            dtmemory.Rows.Add("12:00 am", "");
            dtmemory.Rows.Add("12:30 am", "");
            dtmemory.Rows.Add("1:00 am", "");
            dtmemory.Rows.Add("1:30 am", "");
            dtmemory.Rows.Add("2:00 am", "");
            dtmemory.Rows.Add("2:30 am", "");
            dtmemory.Rows.Add("3:00 am", "");
            dtmemory.Rows.Add("3:30 am", "");
            dtmemory.Rows.Add("4:00 am", "");
            dtmemory.Rows.Add("4:30 am", "");

            DataTable vmes = new DataTable();
            string nombremes = "";

            // The month combo's value must parse as a month number, since imes feeds the DateTime
            // constructor below. A value outside 1 to 12 makes that constructor throw
            // ArgumentOutOfRangeException.
            nombremes = mes.SelectedValue.ToString();
            imes = milibreria.retornaentero(mes.SelectedValue.ToString());
            if (nombremes.Length == 0)
            {
                MessageBox.Show("please select the month");

            }
            else
            {
               
                string miperiodo = nombremes + " " + ianio.ToString();

                DateTime dtini = new DateTime(ianio, imes, 1);
                // Adding a month and taking away one day gives the month's last date. For February
                // 2024, dtini is 1 Feb, AddMonths gives 1 Mar, minus one day gives 29 Feb, so
                // diasdemes is 29.
                DateTime dtfin = dtini.AddMonths(1).AddDays(-1);

                // prediaini is the number of empty leading cells before day 1. If the 1st falls on
                // a Wednesday, prediaini is 3 and day 1 is drawn in cell index 3.
                int prediaini = (int)dtini.DayOfWeek; //dia de la semana con domingo =0
                int diasdemes = dtfin.Day;
                string mimensaje = "";


                // These five arrays are parallel: index i in each names the image, day label,
                // message label, panel and flag of the same calendar cell, so all must keep 36
                // entries in the same order.
                PictureBox[] mib ={ Ib1, Ib2, Ib3, Ib4, Ib5, Ib6, Ib7,
                                    Ib8, Ib9, Ib10, Ib11, Ib12, Ib13, 
                                    Ib14, Ib15, Ib16, Ib17, Ib18, Ib19, 
                                    Ib20, Ib21, Ib22, Ib23, Ib24, Ib25, 
                                    Ib26, Ib27, Ib28, Ib29, Ib30, Ib31, 
                                        Ib32, Ib33, Ib34, Ib35, Ib36
                                  };


                Label[] milab = {    LD1,LD2 ,LD3 ,LD4 ,LD5 ,LD6 ,LD7 ,
                                     LD8 ,LD9 ,LD10 ,LD11, LD12, LD13 ,
                                     LD14 ,LD15 ,LD16 ,LD17 ,LD18 ,LD19 ,
                                     LD20 ,LD21 ,LD22 ,LD23 ,LD24 ,LD25 ,
                                     LD26 ,LD27 ,LD28 ,LD29 ,LD30 ,LD31 ,
                                     LD32 ,LD33 ,LD34,LD35,LD36,
                             };

                Label[] milabmsg = {
                                     LT1,LT2 ,LT3 ,LT4 ,LT5 ,LT6 ,LT7 ,
                                     LT8 ,LT9 ,LT10 ,LT11, LT12, LT13 ,
                                     LT14,LT15 ,LT16 ,LT17 ,LT18 ,LT19 ,
                                     LT20 ,LT21 ,LT22 ,LT23 ,LT24 ,LT25 ,
                                     LT26 ,LT27 ,LT28 ,LT29 ,LT30 ,LT31 ,
                                      LT32,LT33,LT34,LT35,LT36
                            };


                Panel[] mfmt = { p1,p2,p3,p4,p5,p6,p7,
                                 p8,p9,p10,p11,p12,p13,
                                 p14,p15,p16,p17,p18,p19,
                                 p20,p21,p22,p23,p24,p25,
                                p26,p27,p28,p29,p30,p31,
                               p32,p33,p34,p35,p36
                            };



                Label[] mflag = { flag1, flag2,flag3,flag4,flag5,flag6,flag7,
                                  flag8,flag9,flag10,flag11,flag12,flag13,flag14,
                                  flag15,flag16,flag17,flag18,flag19,flag20,
                                  flag21,flag22,flag23,flag24,flag25,flag26,
                                  flag27,flag28,flag29,flag30,flag31,flag32,flag33,flag34,flag35,flag36,
                                };

                


                int hoy = DateTime.Now.Day;
                string etiqueft;
                // Small bold italic font applied to every visible message label so that up to 60
                // characters fit inside a cell.
                Font ff = new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic);

                // Every cell is first hidden and reset to its grey panel, blue label, grey
                // message, standard image and 52x46 size, so nothing from the previously shown
                // month survives.
                for (int i = 0; i < 36; i++)
                {
                    mfmt[i].Visible = false; mfmt[i].BackColor = Color.FromArgb(211, 211, 211);
                    mib[i].Visible = false; mib[i].Image = imgstd.Image; mib[i].Refresh();
                    milab[i].Visible = false; milab[i].BackColor = Color.FromArgb(0, 128, 255);
                    milabmsg[i].Visible = false;
                    mib[i].Width = 52;
                    mib[i].Height = 46;
                    mflag[i].Visible = false;
                    milabmsg[i].BackColor = Color.FromArgb(128, 128, 128);
                }


                etiqueft = "";

                // Only cells from prediaini up to prediaini + diasdemes - 1 are shown, and the
                // bound i < mib.Length stops at 36 cells. With prediaini 6 and 31 days the sum is
                // 37, so the cell for day 31 is not drawn.
                for (int i = 0; i < diasdemes + prediaini && i < mib.Length; i++)
                {
                    if (i >= prediaini)
                    {
                        // Days below 10 get a leading zero, e.g. cell prediaini + 4 shows "05".
                        // lDia later receives this padded text and the timetable match parses it
                        // back with retornaentero.
                        if ((i + 1 - prediaini) < 10) etiqueft = "0"; else etiqueft = "";

                        mib[i].Visible = true; mfmt[i].Visible = true; milab[i].Visible = true;

                        milab[i].Text = etiqueft + (i + 1 - prediaini).ToString();
                        milabmsg[i].Visible = true;
                        milabmsg[i].Text = "";
                        milabmsg[i].Font = ff;

                        // Only the cell for today's date, in the current month and year, gets the
                        // darker blue label.
                        if (imes == DateTime.Now.Month && ianio == DateTime.Now.Year && (i + 1 - prediaini) == DateTime.Now.Day)
                        {
                            milab[i].BackColor = Color.FromArgb(25, 64, 255);
                        }
                    }

                }


                DataTable mdtf = new DataTable();
                
                string mibusca = "";
                string mianio = ianio.ToString();
                string mimes = imes.ToString();
                // Returning here leaves the calendar drawn but gridhrs still bound to whatever it
                // showed before.
                if (opciones.SelectedItem == null)
                    return;

                // The first two characters of the selected mode text choose the query. Substring
                // throws if that text is shorter than two characters.
                string elmodo = opciones.SelectedItem.ToString().Substring(0, 2); // RP, RF, EP, EF (recepcion pendiente, recepcion finalizadas. etc.
                                                                                  // en el caso de technical solo se consulta el grupo si no tiene autoriza solo las propias

                if (elmodo.Length == 0)
                {
                    milibreria.mensajeerror("Cuidado", "Selecciona el modo a buscar!");
                    return;
                }

                if (mimes.Length == 0)
                {
                    milibreria.mensajeerror("Cuidado", "Selecciona el mes a buscar!");
                    return;
                }

                // anionum comes from ianio as text, so a year of 0 is refused here after the
                // calendar has already been drawn.
                int anionum = milibreria.retornaentero(mianio);
                if (anionum == 0)
                {
                    milibreria.mensajeerror("Cuidado", "selecciona un año a operar!");
                    return;
                }


                // The four modes differ only in which column is matched against the user's email
                // (nick_destino for received, nick for sent) and whether atendido is NO or SI.
                // Each is limited to the month and year of fecha_max, and single quotes in the
                // email are doubled before being placed in the SQL text.
                if (elmodo == "RP") //recepcion pendiente
                {

                    mibusca = "select * from gestion where nick_destino='" + milibreria.Myemail.ToString().Replace("'", "''") +
                              "' and atendido='NO' and month(fecha_max)=" + imes.ToString() +
                              " and year(fecha_max)=" + anionum.ToString();
                }


                if (elmodo == "RF") //recepcion finalizada
                {

                    mibusca = "select * from gestion where nick_destino='" + milibreria.Myemail.ToString().Replace("'", "''") +
                              "' and atendido='SI' and month(fecha_max)=" + imes.ToString() +
                              " and year(fecha_max)=" + anionum.ToString();
                }


                if (elmodo == "EP") // envios pendiente
                {
                    mibusca = "select * from gestion where nick='" + milibreria.Myemail.ToString().Replace("'", "''") +
                              "' and atendido='NO' and month(fecha_max)=" + imes.ToString() +
                              " and year(fecha_max)=" + anionum.ToString();
                }


                if (elmodo == "EF") // envios finalizado
                {

                    mibusca = "select * from gestion where nick='" + milibreria.Myemail.ToString().Replace("'", "''") +
                              "' and atendido='SI' and month(fecha_max)=" + imes.ToString() +
                              " and year(fecha_max)=" + anionum.ToString();
                }


                // The Technical group reads through readdataset2 with table name "gestion" and
                // argument 3, and every other group through readdataset.
                if (elgrupo != "Technical") mdtf = milibreria.readdataset(mibusca, "");
                else mdtf = milibreria.readdataset2(mibusca, "gestion", 3);


                if (mdtf.Rows.Count > 0)
                {
                    mimes = mdtf.Rows[0]["nick"].ToString();
                }
                else
                    mimes = "polaris";

                bool mcuantos = false;

                DataTable mdte = new DataTable();
                DataTable mdtg = new DataTable();
                string mtimageA = "";

                // Each entry is placed in cell fecha_max.Day - 1 + prediaini. For the 10th with
                // prediaini 3 that is cell 12, and entries that would fall past cell 35 are
                // skipped.
                for (int i = 0; i < mdtf.Rows.Count; i++)
                {
                    DateTime k = Convert.ToDateTime(mdtf.Rows[i]["fecha_max"].ToString());
                    mimes = mdtf.Rows[i]["id"].ToString();
                    int xdia = k.Day - 1 + prediaini;
                    if (xdia >= mib.Length) continue;
                    int milen = mdtf.Rows[i]["mensaje"].ToString().Length;
                    // The first 200 entries of usuarios are scanned, so that array must hold at
                    // least 200 items. For each entry equal to the row's nick, the photo of the
                    // other party is loaded: the sender in received modes, the recipient in sent
                    // modes.
                    for (int j = 0; j < 200; j++)
                    {
                        if (usuarios[j] == mdtf.Rows[i]["nick"].ToString())
                        {
                            if (elmodo == "RF" || elmodo == "RP") { mtimageA = mdtf.Rows[i]["nick"].ToString(); }
                            if (elmodo == "EF" || elmodo == "EP") { mtimageA = mdtf.Rows[i]["nick_destino"].ToString(); }




                            mdte = milibreria.readdataset2("SELECT * FROM user_gestion where nick='" + mtimageA.Replace("'", "''") + "'", "user_gestion", 3);

                            if (mdte.Rows.Count > 0)
                            {
                                // fototxt holds the photo as Base64. FromBase64String throws
                                // FormatException on text that is not Base64, and Image.FromStream
                                // throws ArgumentException when the bytes are not an image.
                                mimensaje = mdte.Rows[0]["fototxt"].ToString();


                                byte[] bytes = Convert.FromBase64String(mimensaje);
                                mimensaje = directorio + mdtf.Rows[i]["nick"].ToString() + ".jpg";

                                MemoryStream ms = new MemoryStream(bytes);
                                Image image = Image.FromStream(ms);



                                // When several entries share one day, the last one processed sets
                                // the cell's image. The file is written under directorio, named
                                // after the row's nick rather than after the user whose photo it
                                // is.
                                mib[xdia].Image = image;
                                mib[xdia].Refresh();

                                image.Save(mimensaje, ImageFormat.Jpeg);

                            }
                        }
                    }


                    // dife.ToString has the form [-][d.]hh:mm:ss[.fffffff], and the text is cut at
                    // the first '.'. For "2.03:00:00" this leaves "2", so difeven is 2 and the
                    // entry counts as still open. A past date such as "-1.02:00:00" leaves "-1". A
                    // string with no '.' makes IndexOf return -1, and Substring then throws.
                    DateTime fechamax = Convert.ToDateTime(mdtf.Rows[i]["fecha_max"].ToString());
                    TimeSpan dife = fechamax - DateTime.Now;
                    string difemin = dife.ToString();
                    difemin = difemin.Substring(0, difemin.IndexOf("."));
                    int difeven = milibreria.retornaentero(difemin);

                    // Messages longer than 60 characters are cut to 60 and coloured LawnGreen if
                    // still open or OrangeRed if past. Shorter ones use Green and also show the
                    // yellow flag when open, so the flag appears only for short messages.
                    if (milen > 60)
                    {
                        milabmsg[xdia].Text = mdtf.Rows[i]["mensaje"].ToString().Substring(0, 60);
                        if (difeven > 0) milabmsg[xdia].BackColor = Color.LawnGreen;
                        else milabmsg[xdia].BackColor = Color.OrangeRed;
                    }
                    else
                    {
                        milabmsg[xdia].Text = mdtf.Rows[i]["mensaje"].ToString();
                        if (difeven > 0) { milabmsg[xdia].BackColor = Color.Green; mflag[xdia].Visible = true; mflag[xdia].BackColor = Color.Yellow; }
                        else milabmsg[xdia].BackColor = Color.OrangeRed;

                    }


                    // contou is reset for every entry, and each entry matches at most one of the
                    // 48 distinct hora values, so the label below always reads "Usuarios:1"
                    // followed by the message.
                    int contou = 0;

                    //acomoda los datos de los mensajes en dtmemory en cada hora (fila)	
                    for (int j = 0; j < dtmemory.Rows.Count; j++)
                    {
                        int misdias = Convert.ToDateTime(mdtf.Rows[i]["fecha_max"].ToString()).Day;
                        // A slot is filled only when the entry's hora text equals the slot's text
                        // exactly and its day equals the number in lDia. The month and year need
                        // no check because the query already limited them.
                        if (mdtf.Rows[i]["hora"].ToString() == dtmemory.Rows[j]["hora"].ToString() &&
                            misdias == milibreria.retornaentero(lDia.Text))

                        {
                            if (elmodo == "RF" || elmodo == "RP") { mtimageA = mdtf.Rows[i]["nick"].ToString(); }
                            if (elmodo == "EF" || elmodo == "EP") { mtimageA = mdtf.Rows[i]["nick_destino"].ToString(); }

                            mdte = milibreria.readdataset2("SELECT * FROM user_gestion where nick='" + mtimageA.Replace("'", "''") + "'", "user_gestion", 3);

                            if (mdte.Rows.Count > 0)
                            {
                                mimensaje = mdte.Rows[0]["fototxt"].ToString();


                                byte[] bytes = Convert.FromBase64String(mimensaje);
                                mimensaje = directorio + mdtf.Rows[i]["nick"].ToString() + ".jpg";

                                MemoryStream ms = new MemoryStream(bytes);
                                Image image = Image.FromStream(ms);
                                // fileimg is set only when the user record exists, so otherwise
                                // the slot keeps the empty value it got from the refill at the
                                // top.
                                dtmemory.Rows[j]["fileimg"] = image;
                            }


                            // A later entry with the same day and hora overwrites every field of
                            // the slot set by an earlier one.
                            dtmemory.Rows[j]["usuario"] = mdtf.Rows[i]["nick"].ToString();
                            dtmemory.Rows[j]["objetivo"] = mdtf.Rows[i]["mensaje"].ToString();
                            dtmemory.Rows[j]["elid"] = mdtf.Rows[i]["proyecto"].ToString();
                            dtmemory.Rows[j]["fecha"] = mdtf.Rows[i]["fecha"].ToString();
                            dtmemory.Rows[j]["AttachedFile"] = mdtf.Rows[i]["nodct"].ToString();

                            contou++;

                            milabmsg[xdia].Text = "Usuarios:" + contou.ToString() + " " + mdtf.Rows[i]["mensaje"].ToString();

                            // Follow-up rows are looked up by the entry's proyecto value, with
                            // final argument 4 for other groups and 3 for Technical.
                            if (elgrupo != "Technical") mdtg = milibreria.readdataset2("select * from gestion_seguimiento where key_info='"
                                           + mdtf.Rows[i]["proyecto"].ToString().Replace("'", "''") + "'", "gestion_atention", 4);
                            else mdtg = milibreria.readdataset2("select * from gestion_seguimiento where key_info='"
                                          + mdtf.Rows[i]["proyecto"].ToString().Replace("'", "''") + "'", "gestion_atention", 3);

                            for (int m = 0; m < mdtg.Rows.Count; m++)
                            {
                                // Each pass assigns rather than appends, so "moore" ends holding
                                // only the last follow-up row's consecutivo plus "-". When there
                                // are no follow-up rows it is not set.
                                dtmemory.Rows[j]["moore"] = mdtg.Rows[m]["consecutivo"].ToString() + "-";
                            }


                        }
                        else
                        {
                            contou = 0;
                        }





                    }

                }


                // The grid is rebound only after all entries are placed, so the timetable shows
                // the finished dtmemory.
                gridhrs.DataSource = dtmemory;
                gridhrs.RowTemplate.Height = 60;
                gridhrs.Refresh();

                if ((elmodo == "EF" || elmodo == "EP"))
                {
                    // In sent modes, every slot whose usuario has more than one character is
                    // selected. CurrentCell is moved on each match, so the last filled slot ends
                    // up current. The loop stops one row short of Rows.Count.
                    for (int i=0; i < gridhrs.Rows.Count - 1; i++)
                    {
                        if (gridhrs.Rows[i].Cells["usuario"].EditedFormattedValue.ToString().Length > 1)
                        {
                            gridhrs.CurrentCell = gridhrs.Rows[i].Cells[0];
                            gridhrs.Rows[i].Selected = true;
                        }
                    }
                }

                // The three working tables are disposed once the grid is bound. dtmemory stays
                // alive because gridhrs uses it as its data source.
                mdte.Dispose();
                mdtf.Dispose();
                mdtg.Dispose();
                



            }

        }
        /// <summary>
        /// Each IbN_Click handler follows this same pattern: it copies its own cell's day label LDN
        /// into lDia and then calls seeday. An image click on cell N therefore shows the day
        /// printed in cell N.
        /// </summary>
        private void Ib1_Click(object sender, EventArgs e)
        {
            lDia.Text = LD1.Text;
            seeday(lDia.Text);
        }

        /// <summary>
        /// Resets the side panels so that only panel4 is visible, checks that a mode is chosen,
        /// then redraws everything through novisible. The dia argument is not read, because
        /// novisible takes the day from lDia.Text.
        /// </summary>
        private void seeday(string dia)
        {
            panel2.Visible = false;
            panel7.Visible = false;
            panel8.Visible = false;
            panelusuarios.Visible = false;
            panel4.Visible = true;
            string miaño = anio.Text;
            // mes.SelectedValue.ToString throws NullReferenceException when the combo has no
            // selected value.
            string mimes = mes.SelectedValue.ToString();

            if (opciones.SelectedItem == null)
            {
                milibreria.mensajeerror("Cuidado", "selecciona el metodo a buscar");
                opciones.Focus();
                return;
            }

            string mielmodo = opciones.SelectedItem.ToString(); // RP, RF, EP, EF (recepcion pendiente, recepcion finalizadas. etc.
                                                                // en el caso de technical solo se consulta el grupo si no tiene autoriza solo las propias


            int imes = milibreria.retornaentero(mimes);
            // The year comes from the anio text box, and novisible refuses it when retornaentero
            // turns it into 0.
            int iaño = milibreria.retornaentero(miaño);
            novisible(iaño, imes);






        }

        private void Ib8_Click(object sender, EventArgs e)
        {
            lDia.Text = LD8.Text;
            seeday(lDia.Text);
        

        }

        /// <summary>
        /// Reacts only to clicks in the "Select" column. The ColumnIndex &gt;= 0 test keeps clicks
        /// on the row header, which report -1, from indexing Columns.
        /// </summary>
        private void gridhrs_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && gridhrs.Columns[e.ColumnIndex].Name == "Select")
            {
                
                

                    // The clicked row is read through CurrentRow, and its slot fields are copied
                    // into the detail controls. ticket.Text receives the proyecto value stored in
                    // elid.
                    solicita.Text = gridhrs.CurrentRow.Cells["usuario"].EditedFormattedValue.ToString();
                    hrasol.Text = gridhrs.CurrentRow.Cells["hora"].EditedFormattedValue.ToString();
                    ticket.Text = gridhrs.CurrentRow.Cells["elid"].EditedFormattedValue.ToString();
                    string swatt = gridhrs.CurrentRow.Cells["AttachedFile"].EditedFormattedValue.ToString();
                    elmensaje.Text = gridhrs.CurrentRow.Cells["objetivo"].EditedFormattedValue.ToString();

                    panel9.Visible = true;
                    // panel7 is shown only when the slot's AttachedFile text is exactly "SI".
                    if (swatt == "SI") panel7.Visible = true;

                    // An empty usuario means the slot has no entry, so the form switches to "Alta"
                    // (green) for a new request. Otherwise it switches to "Consulta" (yellow) to
                    // answer the existing entry.
                    if (solicita.Text.Length == 0)
                    {
                        consulta.Text = "Alta"; consulta.BackColor = Color.Green;
                        label12.Text = "Escribe la informacion a solicitar:";
                    }
                    else
                    {
                        consulta.Text = "Consulta"; consulta.BackColor = Color.Yellow;
                        label12.Text = "Escribe respuesta u otra pregunta al ticket seleccionado:";
                    }

                    // The follow-up grid is filled with the same key_info lookup that filled
                    // "moore", through llenargrid for other groups or llenargrid2 with argument 3
                    // for Technical. panel8 appears only when the grid holds more than one row.
                    if (elgrupo != "Technical") {
                        milibreria.llenargrid(GridSeguimiento, "select * from gestion_seguimiento where key_info='" + ticket.Text.Replace("'", "''") + "'");
                        if (GridSeguimiento.Rows.Count > 1) panel8.Visible = true;

                    }
                    else {
                        milibreria.llenargrid2(GridSeguimiento, "select * from gestion_seguimiento where key_info='" + ticket.Text.Replace("'", "''") + "'", 3);
                        if (GridSeguimiento.Rows.Count > 1) panel8.Visible = true;
                    }




              


            }
        }

        private void Ib2_Click(object sender, EventArgs e)
        {
            lDia.Text = LD2.Text;
            seeday(lDia.Text);
        }

        private void Ib3_Click(object sender, EventArgs e)
        {
            lDia.Text = LD3.Text;
            seeday(lDia.Text);

        }

        private void Ib4_Click(object sender, EventArgs e)
        {
            lDia.Text = LD4.Text;
            seeday(lDia.Text);
        }

        private void Ib5_Click(object sender, EventArgs e)
        {
            lDia.Text = LD5.Text;
            seeday(lDia.Text);

        }

        private void Ib6_Click(object sender, EventArgs e)
        {
            lDia.Text = LD6.Text;
            seeday(lDia.Text);


        }

        private void Ib7_Click(object sender, EventArgs e)
        {
            lDia.Text = LD7.Text;
            seeday(lDia.Text);
        }

        private void Ib9_Click(object sender, EventArgs e)
        {
            lDia.Text = LD9.Text;
            seeday(lDia.Text);
        }

        private void Ib10_Click(object sender, EventArgs e)
        {
            lDia.Text = LD10.Text;
            seeday(lDia.Text);
        }

        private void Ib11_Click(object sender, EventArgs e)
        {
            lDia.Text = LD11.Text;
            seeday(lDia.Text);
        }

        private void Ib12_Click(object sender, EventArgs e)
        {
            lDia.Text = LD12.Text;
            seeday(lDia.Text);
        }

        private void Ib13_Click(object sender, EventArgs e)
        {
            lDia.Text = LD13.Text;
            seeday(lDia.Text);
        }

        private void Ib14_Click(object sender, EventArgs e)
        {
            lDia.Text = LD14.Text;
            seeday(lDia.Text);
        }

        private void Ib15_Click(object sender, EventArgs e)
        {
            lDia.Text = LD15.Text;
            seeday(lDia.Text);
        }

        private void Ib16_Click(object sender, EventArgs e)
        {
            lDia.Text = LD16.Text;
            seeday(lDia.Text);
        }

        private void Ib17_Click(object sender, EventArgs e)
        {
            lDia.Text = LD17.Text;
            seeday(lDia.Text);
        }

        private void Ib18_Click(object sender, EventArgs e)
        {
            lDia.Text = LD18.Text;
            seeday(lDia.Text);
        }

        private void Ib19_Click(object sender, EventArgs e)
        {
            lDia.Text = LD19.Text;
            seeday(lDia.Text);
        }

        private void Ib20_Click(object sender, EventArgs e)
        {
            lDia.Text = LD20.Text;
            seeday(lDia.Text);
        }

        private void Ib21_Click(object sender, EventArgs e)
        {
            lDia.Text = LD21.Text;
            seeday(lDia.Text);
        }

        private void Ib22_Click(object sender, EventArgs e)
        {
            lDia.Text = LD22.Text;
            seeday(lDia.Text);
        }

        private void Ib23_Click(object sender, EventArgs e)
        {
            lDia.Text = LD23.Text;
            seeday(lDia.Text);
        }

        private void Ib24_Click(object sender, EventArgs e)
        {
            lDia.Text = LD24.Text;
            seeday(lDia.Text);
        }

        private void Ib25_Click(object sender, EventArgs e)
        {
            lDia.Text = LD25.Text;
            seeday(lDia.Text);
        }

        private void Ib26_Click(object sender, EventArgs e)
        {
            lDia.Text = LD26.Text;
            seeday(lDia.Text);
        }

        private void Ib27_Click(object sender, EventArgs e)
        {
            lDia.Text = LD27.Text;
            seeday(lDia.Text);
        }

        private void Ib28_Click(object sender, EventArgs e)
        {
            lDia.Text = LD28.Text;
            seeday(lDia.Text);
        }

        private void Ib29_Click(object sender, EventArgs e)
        {
            lDia.Text = LD29.Text;
            seeday(lDia.Text);
        }

        private void Ib30_Click(object sender, EventArgs e)
        {
            lDia.Text = LD30.Text;
            seeday(lDia.Text);
        }

        private void Ib31_Click(object sender, EventArgs e)
        {
            lDia.Text = LD31.Text;
            seeday(lDia.Text);
        }

        private void Ib32_Click(object sender, EventArgs e)
        {
            lDia.Text = LD32.Text;
            seeday(lDia.Text);
        }

        private void Ib33_Click(object sender, EventArgs e)
        {
            lDia.Text = LD33.Text;
            seeday(lDia.Text);
        }

        private void Ib34_Click(object sender, EventArgs e)
        {
            lDia.Text = LD34.Text;
            seeday(lDia.Text);
        }

        private void Ib35_Click(object sender, EventArgs e)
        {
            lDia.Text = LD35.Text;
            seeday(lDia.Text);
        }

        private void Ib36_Click(object sender, EventArgs e)
        {
            lDia.Text = LD36.Text;
            seeday(lDia.Text);
        }

        /// <summary>
        /// Lists users in gridusuarios. Users outside the Technical group see only rows whose
        /// empresa equals laempresa or one other fixed value, plus the domain_local column.
        /// Technical users see every user without domain_local.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            panelusuarios.Visible = true;
            string mielmodo = "";
            if (elgrupo !="Technical") mielmodo = "select nombre,nick,telefono,grupo,domain_local from user_gestion where empresa='" + laempresa.Replace("'", "''") + "' or empresa='EvsaRel'";
            else mielmodo = "select nombre,nick,telefono,grupo from user_gestion";

            DataTable mimodo = new DataTable();
            mimodo = milibreria.readdataset2(mielmodo, "",3);
            gridusuarios.DataSource = mimodo;
            gridusuarios.Refresh();



        }

        /// <summary>
        /// Closes the user list and returns to the day panel.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            panelusuarios.Visible = false;
            panel4.Visible = true;
        }

        /// <summary>
        /// Toggles a LightBlue background on the current row as a selection mark. A second click on
        /// the same row sets it back to white, and the text stays black either way.
        /// </summary>
        private void gridusuarios_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int i = gridusuarios.CurrentCell.RowIndex;
            if (gridusuarios.Rows[i].DefaultCellStyle.BackColor != Color.LightBlue)
            {
                gridusuarios.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                gridusuarios.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
            }
            else
            {
                gridusuarios.Rows[i].DefaultCellStyle.BackColor = Color.White;
                gridusuarios.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
            }

        }

        /// <summary>
        /// Uploads the local file namefile over FTP as archivo into a folder for laempresa and a
        /// subfolder named vin. It returns false only when sending the file fails, and it returns
        /// true when namefile does not exist.
        /// </summary>
        private bool upweb(byte[] qbyte, string vin, string namefile,string archivo,string tipodocumento)
        {
            FtpWebRequest reqFTP = null;
            Stream stream = null;
            string uri = string.Format("ftp://{0}",elservidor);

            FileInfo fileInf;
            bool retorna = true;

            // create directory

            try
            {
                // uri is built up step by step: after this line it ends in laempresa, after the
                // next block in laempresa/vin, and after the upload step in laempresa/vin/archivo.
                // The three steps must therefore run in this order.
                uri = uri + "/evsarel.net/wwwroot/GESTION/" + laempresa;
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(uri);
                reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
                reqFTP = (FtpWebRequest)WebRequest.Create(uri);
                reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential("ftpuser", elpwdftp);

                // DoEvents lets the form process pending messages before each blocking FTP call.
                Application.DoEvents();
                // Any failure while creating a directory, including one that already exists, is
                // caught and ignored, so the upload is still attempted.
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                stream = response.GetResponseStream();
            }
            catch (Exception y)
            {
            }



            try
            {
                uri = uri + "/" + vin;
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(uri);
                reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
                reqFTP = (FtpWebRequest)WebRequest.Create(uri);
                reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential("ftpuser", elpwdftp);

                Application.DoEvents();
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                stream = response.GetResponseStream();
            }
            catch (Exception y1)
            {
            }

            // Without the local file no request is sent. Its name is appended to label2 instead,
            // and the method still returns true.
            if (File.Exists(namefile))
            {
                {
                    Application.DoEvents();
                    uri = uri + "/" + archivo;

                    reqFTP = (FtpWebRequest)WebRequest.Create(new Uri(uri));
                    reqFTP.Credentials = new NetworkCredential("ftpuser", elpwdftp);
                    reqFTP.KeepAlive = false;
                    reqFTP.UseBinary = true;
                    fileInf = new FileInfo(namefile);

                    // ContentLength is set to the file size from FileInfo before the request
                    // stream is opened.
                    reqFTP.ContentLength = fileInf.Length;
                    reqFTP.Method = WebRequestMethods.Ftp.UploadFile;

                    int buffLength = 16384;
                    byte[] buff = new byte[buffLength];

                    Application.DoEvents();
                    FileStream fs = fileInf.OpenRead();


                    try
                    {
                        Stream strm = reqFTP.GetRequestStream();
                        int contentLen;
                        // Read returns the number of bytes it actually read and 0 at end of file,
                        // and only that many bytes are written. A 40000-byte file goes out as
                        // 16384, 16384 and 7232 bytes.
                        while ((contentLen = fs.Read(buff, 0, buffLength)) != 0)
                        {
                            strm.Write(buff, 0, contentLen);
                        }

                        strm.Close();
                        fs.Close();
                        // The confirmation message appears only after every chunk is written and
                        // both streams are closed.
                        MessageBox.Show("informacion almacenada...");

                    }
                    catch (Exception vxc) { retorna = false; }


                }

            }
            else
            {
                label2.Text = label2.Text + namefile;
            }

            return retorna;

        }


    }
}
