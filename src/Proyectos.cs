/*
 * Lets the current user create tickets (rows in the gestion table) for a group or for one person,
 * answer tickets they have received, and record progress on their open objectives. The constructor
 * first builds the schema of the shared static DataTable dtmemory, which velinea fills with
 * received tickets and binds to gridgestion. It then expands pending proyectos rows into gestion
 * rows through descompacta and shows the received-ticket view. Picking a row's Seleccionar button
 * copies its fields into labels, and read_seguimiento and button12_Click use those labels as the
 * key for follow-ups. button10_Click inserts tickets, stamps key_info as "GE-" plus a consecutivo,
 * and emails each recipient. button13_Click loads objectives into dtobjetivo, and picking one lets
 * button14_Click add progress rows. All DataTables are static, so every instance of the form
 * shares them, and their columns are added only once behind static flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Drawing;
using System.Net.Mail;
using System.Net;



namespace test2
{
    public class Proyectos : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the id cell of the last row picked through gridgestion's Seleccionar column.
        /// button6_Click splices it unquoted into its insert, so it has to be numeric text. Because
        /// the field is static, every instance of the form shares it.
        /// </summary>
        private static string noid = "";

        /// <summary>
        /// The order of calls matters. makedataingrid must create dtmemory's columns before velinea
        /// adds rows to it. descompacta runs after velinea, so gestion rows it creates here show in
        /// the grid only the next time velinea runs.
        /// </summary>
        public Proyectos()
        {
            InitializeComponent();


            makedataingrid();


            

            cbocli.Items.Add("Selecciona");

            milibreria.llenacombo2(cbocli, "select * from accesos where dirdata='" + sqltexto(milibreria.Usuario) + "'", "gestion_user", "nick", "nombre", 2, 4);
            namemi.Text = milibreria.NickUser;
            velinea();
            button10.Enabled = false;
            Pic_panel.Visible = false;
            panel2.Visible = false;
            panel3.Visible = false;
            panel4.Visible = false;

            descompacta();

            makedataingrid_compras();

            // The received-ticket box is enlarged to fill the work area while the creation,
            // progress and objective boxes stay hidden, so the form opens in consulting mode.
            groupBox2.Size = new Size(1507, 806);
            groupBox2.Location = new Point(2, 84);

            groupBox1.Visible = false;
            groupBox4.Visible = false;
            groupBox3.Visible = false;

            // leegrupo makes treeView1 visible as its last step, so the tree is hidden again here
            // and is shown only when button9 switches to creation mode.
            leegrupo();
            treeView1.Visible = false;


        }

        /// <summary>
        /// Rebuilds treeView1 as two levels: one root node per distinct grupo in user_gestion, with
        /// one child per member name of that group. It also fills gridusuarios with nombre, nick
        /// and emailuser, which gridusuarios_CellContentClick reads by those column names. Both
        /// Text and Tag of a child hold the group, not the member, but the double-click handler
        /// reads only Text. With N groups this runs N + 1 queries on the tree plus one on the grid.
        /// </summary>
        private void leegrupo()
        {

            // Clearing first lets the method be called again without duplicating groups.
            treeView1.Nodes.Clear();

            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();

            dt2 = milibreria.readdataset2("select DISTINCT grupo from user_gestion", "",3);

            milibreria.llenargrid2(gridusuarios, "select nombre,nick,emailuser from accesos where dirdata='" + sqltexto(milibreria.Usuario) + "'",2);

            treeView1.Location = new Point(12, 124);
            treeView1.Size = new Size(298, 600);

            treeView1.Visible = true;

            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode();

                // Reads the group's members with a separate query for each group. sqltexto doubles
                // any quote inside the group name before it goes into the literal.
                dt = milibreria.readdataset("select * from user_gestion where grupo='" + sqltexto(dt2.Rows[i]["grupo"].ToString()) + "' order by grupo", "");

                node.Text = dt2.Rows[i]["grupo"].ToString();
                node.Tag = dt2.Rows[i]["grupo"].ToString();

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    System.Windows.Forms.TreeNode node2 = new System.Windows.Forms.TreeNode();


                    node2.Text = dt.Rows[j]["nombre"].ToString();
                    node2.Tag = dt.Rows[j]["grupo"].ToString();

                    node.Nodes.Add(node2);

                }

                treeView1.Nodes.Add(node);

            }

        }


        /// <summary>
        /// Guards the one-time column setup of dtcompras, dtgstion and dtobjetivo. It is static, so
        /// a second instance of the form skips the setup instead of adding columns that already
        /// exist, which would throw DuplicateNameException.
        /// </summary>
        private static bool usefirstcompras = false;
        private static DataTable dtcompras = new DataTable();
        private static DataTable dtmemory = new DataTable();
        /// <summary>
        /// Follow-ups shown in gridrespuestas. Its seven columns must stay in the same order as the
        /// seven values read_seguimiento passes to Rows.Add.
        /// </summary>
        private static DataTable dtgstion = new DataTable();
        /// <summary>
        /// Objectives shown in gridevalua. Its eight columns match, by position, the values
        /// button13_Click adds for each row.
        /// </summary>
        private static DataTable dtobjetivo = new DataTable();
      
        private void makedataingrid_compras()
        {

            if (!usefirstcompras)
            {
                usefirstcompras = true;

                //dtcompras
                dtcompras.Columns.Add(new DataColumn("imagen", typeof(System.Drawing.Image)));
                dtcompras.Columns.Add(new DataColumn("nombre", typeof(string)));
                dtcompras.Columns.Add(new DataColumn("nick", typeof(string)));
                dtcompras.Columns.Add(new DataColumn("email", typeof(string)));
                dtcompras.Columns.Add(new DataColumn("telefono", typeof(string)));
                dtcompras.Clear();
                //tgestion
                dtgstion.Columns.Add(new DataColumn("id", typeof(string)));
                dtgstion.Columns.Add(new DataColumn("Seguimiento", typeof(string)));
                dtgstion.Columns.Add(new DataColumn("NombreEnvia", typeof(string)));
                dtgstion.Columns.Add(new DataColumn("EmailEnvia", typeof(string)));
                dtgstion.Columns.Add(new DataColumn("NombreRecibe", typeof(string)));
                dtgstion.Columns.Add(new DataColumn("EmailRecibe", typeof(string)));
                dtgstion.Columns.Add(new DataColumn("Fecha", typeof(string)));
                dtgstion.Clear();



                dtobjetivo.Columns.Add(new DataColumn("ID", typeof(string)));
                dtobjetivo.Columns.Add(new DataColumn("Objetivo", typeof(string)));
                dtobjetivo.Columns.Add(new DataColumn("Dias", typeof(string)));
                dtobjetivo.Columns.Add(new DataColumn("FechaInicial", typeof(string)));
                dtobjetivo.Columns.Add(new DataColumn("Avance", typeof(string)));
                dtobjetivo.Columns.Add(new DataColumn("Categoria", typeof(string)));
                dtobjetivo.Columns.Add(new DataColumn("Peso", typeof(string)));

                // NoDias is Int16 because button13_Click produces it with Convert.ToInt16. It is
                // also the column the row colouring reads back from the grid.
                dtobjetivo.Columns.Add(new DataColumn("NoDias", typeof(Int16)));
                dtobjetivo.Clear();
                usefirstcompras = true;
            }
        }

        /// <summary>
        /// Expands each proyectos row still marked descompactado='No' into one gestion row for
        /// every gestion_empresa member whose grupo equals the project's subproyecto. It then marks
        /// the project 'Si' so the next load does not expand it again. The update runs after the
        /// inner loop whether or not any member matched, so a subproyecto with no members ends up
        /// marked 'Si' without any gestion row.
        /// </summary>
        private void descompacta()
        {
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();


            string fecha = "";

            dt = milibreria.readdataset("select * from proyectos where descompactado='No'", "proyectos");

            // checa si hay tickects para descompactar
            for (int y = 0; y < dt.Rows.Count; y++)
            {
                // The date is recomputed for every project. checafechamex must run before fechamex
                // is read, because the converted text is taken from that field.
                fecha = System.DateTime.Now.ToShortDateString();
                milibreria.checafechamex(fecha);
                fecha = milibreria.fechamex;

                dt2 = milibreria.readdataset("select * from gestion_empresa where grupo='" + sqltexto(dt.Rows[y]["subproyecto"].ToString()) + "'", "gestion_empresa");

                for (int i = 0; i < dt2.Rows.Count; i++)
                {

                    // Every member row of one project gets the project's noticket as key_info, so
                    // all of them share one key. nick_destino and the contact fields come from the
                    // member, while nick comes from the project's usuario.
                    milibreria.insertaregistro3("insert into gestion(nick,objetivo,telefono,fecha,atendido,nick_destino,nombre,modo,titulo,key_info) " +
                        "values('" + sqltexto(dt.Rows[y]["usuario"].ToString()) + "','" + sqltexto(dt.Rows[y]["subproyecto"].ToString()) + "','" + sqltexto(dt2.Rows[i]["telefono"].ToString()) + "','" + sqltexto(fecha) + "','No','" + sqltexto(dt2.Rows[i]["email"].ToString()) +
                        "','" + sqltexto(dt2.Rows[i]["nombre"].ToString()) + "','Normal','" + sqltexto(dt2.Rows[i]["grupo"].ToString()) + "','" + sqltexto(dt.Rows[y]["noticket"].ToString()) + "')");
                   

                }
                // The id goes through retornaentero64 so the where clause compares against a
                // number rather than a quoted string.
                milibreria.actualiza("update proyectos set descompactado='Si' where id="+milibreria.retornaentero64(dt.Rows[y]["id"].ToString()),"proyectos");
            }


        }


        private static bool usefirst = false;
        /// <summary>
        /// Builds dtmemory's ten columns once, guarded by usefirst, and empties the table on every
        /// call. The column order must match the positional Rows.Add in velinea.
        /// gridgestion_CellClick_1 later reads Llave (key_info) and id (consecutivo) from it by
        /// name.
        /// </summary>
        private void makedataingrid()
        {
            dtmemory.Clear();
            if (!usefirst)
            {
                dtmemory.Columns.Add(new DataColumn("imagen", typeof(System.Drawing.Image)));
                dtmemory.Columns.Add(new DataColumn("Llave", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Solicita", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("emailfrom", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Destino", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("emailto", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("Gestion", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("fecha", typeof(DateTime)));
                dtmemory.Columns.Add(new DataColumn("Grupo", typeof(string)));
                dtmemory.Columns.Add(new DataColumn("id", typeof(string)));
                usefirst = true;
            }
            dtmemory.Clear();
        }
        /// <summary>
        /// Switches to creation mode. modo becomes "Alta", which button10_Click requires before it
        /// inserts group tickets. The save button is enabled and the Alta button disabled until a
        /// save resets them.
        /// </summary>
        private void button9_Click(object sender, System.EventArgs e)
        {
            modo.Text = "Alta";
            button10.Enabled = true;
            button9.Enabled = false;
            cbocli.Focus();

            groupBox2.Visible = false;
            treeView1.Visible = true;
            groupBox1.Visible = true;



            groupBox1.Size = new Size(1510, 687);
            groupBox1.Location = new Point(9, 85);

        }

        /// <summary>
        /// Fits the image inside maxWidth by maxHeight while keeping its aspect ratio, by scaling
        /// with the smaller of the two ratios. For example, 200x100 into 60x60 gives ratioX 0.3 and
        /// ratioY 0.6, so the ratio is 0.3 and the result is 60x30. The returned bitmap is a new
        /// copy of the drawn one.
        /// </summary>
        public static System.Drawing.Bitmap ScaleImage(System.Drawing.Image image, int maxWidth, int maxHeight)
        {
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new System.Drawing.Bitmap(newWidth, newHeight);

            Graphics.FromImage(newImage).DrawImage(image, 0, 0, newWidth, newHeight);
            
            System.Drawing.Bitmap objbitmap = new System.Drawing.Bitmap(newImage);
            return objbitmap;
        }
        /// <summary>
        /// ImageConverter encodes the image into a byte array.
        /// </summary>
        public static Byte[] ImageToByte(Image img)
        {
            ImageConverter converter = new ImageConverter();
            return (Byte[])converter.ConvertTo(img, typeof(Byte[]));
        }
        /// <summary>
        /// Looks for namefile in a local image folder, creating the folder first if it is missing.
        /// When the file is there, it is scaled to fit 60x60 and shown in foto.
        /// </summary>
        void traelo(string namefile)
        {


            Image _image;
            string espe = "c:\\galbelix\\image_enterprise\\";
            if (!Directory.Exists(espe))
            {
                Directory.CreateDirectory(espe);
            }

            if (File.Exists(espe + namefile))
            {

                // Image.FromFile keeps the file open for as long as the Image lives.
                Image image = Image.FromFile(espe + namefile);

                System.Drawing.Bitmap objImagen = ScaleImage(image, 60, 60);
                foto.Image = objImagen;
                foto.Refresh();
            }
            else
            {



                var path = System.IO.Path.Combine("c:\\galbelix\\image_enterprise\\", namefile);
                string urldata = "http://images.example/ImageManagement/" + namefile;
                WebClient webClient = new WebClient();
            }
        }
        /// <summary>
        /// Rebuilds the received-ticket list from gestion rows whose nick_destino is the current
        /// user's email. Each row's sender and recipient names are resolved in gestion_empresa,
        /// which costs two lookups per row. A photo named after the sender's telefono is loaded
        /// from a per-phone cache folder and downloaded on first use. The rows go into dtmemory,
        /// which is then bound to gridgestion.
        /// </summary>
        void velinea()
        {
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            Enabled = true;


            string espe = "c:\\EvsaRel";
            string videoname = "";

            // The cache root is created up front so the per-phone subfolders below can be created
            // inside it.
            if (!Directory.Exists(espe))
            {
                Directory.CreateDirectory(espe);

            }

         
            string rutafoto = "";
            dtmemory.Clear();

            Image pic;

            DataTable ds = new DataTable();
            ds = milibreria.readdataset("select  gestion.key_info,gestion.nick, gestion.objetivo, gestion.fecha,grupo,nick_destino,gestion.consecutivo from gestion where gestion.nick_destino='" +
                 sqltexto(milibreria.Myemail) + "'", "gestion");

            DataTable dt2 = new DataTable();
            string nombrede = "";
            string tele = "";
            string nombredestino = "";
            string emailto = "";

            for (int i = 0; i < ds.Rows.Count; i++)
            {
                // busca propietario 
                dt2 = milibreria.readdataset("select * from gestion_empresa where email='" + sqltexto(ds.Rows[i]["nick"].ToString()) + "'", "");
                // When no member matches the sender's email, the name shows "sin localizar" and
                // tele is empty. The photo path then points to a file named just ".jpg" directly
                // under the cache root.
                if (dt2.Rows.Count == 0)
                {
                    nombrede = "sin localizar";
                    tele = "";
                }
                else
                {
                    nombrede = dt2.Rows[0]["nombre"].ToString();
                    tele = dt2.Rows[0]["telefono"].ToString();
                }


                // The query filtered nick_destino to the current user's email, so this lookup
                // returns the same person on every row.
                dt2 = milibreria.readdataset("select * from gestion_empresa where email='" + sqltexto(ds.Rows[i]["nick_destino"].ToString()) + "'", "");
                if (dt2.Rows.Count == 0)
                {
                    nombredestino = "sin localizar";
                    emailto = "sin localizar";
                }
                else
                {
                    nombredestino = dt2.Rows[0]["nombre"].ToString();
                    emailto = dt2.Rows[0]["email"].ToString();
                }

                DateTime date_mex;

                // Convert.ToDateTime parses using the current culture. A fecha text it cannot read
                // throws FormatException and stops the whole load.
                date_mex = Convert.ToDateTime(ds.Rows[i]["fecha"].ToString());


                // For a telefono of 123 the photo path becomes c:\EvsaRel\123\123.jpg.
                rutafoto = espe + "\\" + tele;


                videoname = rutafoto + "\\" + tele + ".jpg";

                if (File.Exists(videoname))
                {
                    Image image;
                    image = Image.FromFile(videoname);
                    pic = image;
                }
                else
                {
                    string vdo = "http://www.images.example/gestion_lema/" + tele + ".jpg";


                    // The per-phone folder is created before the download, so it exists even when
                    // the download fails.
                    if (!Directory.Exists(rutafoto))
                    {
                        Directory.CreateDirectory(rutafoto);
                    }

                    rutafoto = rutafoto + "\\" + tele + ".jpg";
                    WebClient webClient = new WebClient();
                    try
                    {
                        webClient.DownloadFile(vdo, rutafoto);

                        Image image;
                        image = Image.FromFile(rutafoto);
                        pic = image;
                    }
                    catch (Exception)
                    {
                        // If the download or the image load throws, the row falls back to
                        // pictureBox1's image, the hidden placeholder that comes from the form's
                        // resources.
                        pic = pictureBox1.Image;
                    }
                }


                // The ten values are positional and must follow dtmemory's column order from
                // makedataingrid.
                dtmemory.Rows.Add(
                    pic,
                     ds.Rows[i]["key_info"].ToString(),
                     nombrede,
                     ds.Rows[i]["nick"].ToString(),
                    nombredestino,
                    emailto,
                     ds.Rows[i]["objetivo"].ToString(),
                    date_mex,
                    ds.Rows[i]["grupo"].ToString(),
                    ds.Rows[i]["consecutivo"].ToString());


            }

            // Rows are 40 pixels high so the photo thumbnails in the image column are visible.
            gridgestion.RowTemplate.Height = 40;


            gridgestion.DataSource = dtmemory;
            gridgestion.Refresh();

            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            Enabled = true;

        }


        private void button5_Click(object sender, System.EventArgs e)
        {
            Close();
        }


        private void callsms(string emaildestino)
        {
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a '...' SQL literal. For example,
        /// l'agua becomes l''agua. A null value becomes an empty string.
        /// </summary>
        private static string sqltexto(string valor)
        {
            if (valor == null)
                return "";
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Saves a new ticket. "Usuarios " (with its trailing space) is elgrupo's designer text, so
        /// seeing it means neither a group nor a user was picked. After the title and description
        /// checks, the selecciona label chooses the group path or the personal path. Both paths
        /// insert gestion rows, rewrite key_info to "GE-" plus a consecutivo, and send email.
        /// </summary>
        private void button10_Click(object sender, System.EventArgs e)
        {
            if (elgrupo.Text=="Usuarios ")
            {
                MessageBox.Show("Selecciona un grupo o selecciona un usuario para crear un ticket");
                return;
            }


            if (titulo.Text.Length == 0)
            {
                MessageBox.Show("describe el titulo para el ticket");
                titulo.Focus();
                return;
            }

                if (describe.Text.Length == 0)
            {
                MessageBox.Show("describe descripcion para el ticket");
                describe.Focus();
                return;
            }


            // fechapri is local time in MM/dd/yyyy HH:mm:ss. It is stored as text, and velinea
            // parses it back later.
            string fechapri = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            string skey = "";
            string seq = "";
            string serror = "";

            DataTable em = new DataTable();


            string ultimo = "";


            if (selecciona.Text == "Grupo")
            {
                Application.DoEvents();
                em = milibreria.readdataset("select * from gestion_empresa where grupo='" + sqltexto(elgrupo.Text) + "'", "gestion_empresa");
                if (em.Rows.Count == 0)
                {
                    MessageBox.Show("cuidado existe un problema con los usuarios, favore de intentar mas tarde");
                    return;
                }
                // ttel, a hidden box, gets the first member's phone with a +52 prefix.
                ttel.Text = "+52" + em.Rows[0]["telefono"].ToString();


                // Group rows are inserted only in "Alta" mode. In any other mode the group branch
                // validates and then falls through to the mode reset at the end.
                if (modo.Text == "Alta")
                {

                    for (int z = 0; z < em.Rows.Count; z++)
                    {
                        Application.DoEvents();

                        // The initial key_info is whatever ltelefono shows, which is the key of
                        // the received ticket last selected. The update below overwrites it once
                        // the insert returns a usable consecutivo.
                        skey = milibreria.insertaregistroconsecutivo("insert into gestion(nick,objetivo,fecha,atendido,nick_destino,nombre,modo,titulo,telefono,key_info) " +
                                    "values('" + sqltexto(milibreria.Myemail) + "','" + sqltexto(describe.Text) + "','" + fechapri + "','No','" + sqltexto(em.Rows[z]["email"].ToString()) + "','" +
                                     sqltexto(em.Rows[z]["nombre"].ToString()) + "','Normal','" + sqltexto(titulo.Text) + "','" + sqltexto(em.Rows[z]["telefono"].ToString()) + "','" + sqltexto(ltelefono.Text) + "')");


                        // ultimo keeps the first insert's result, so every member row of one group
                        // ticket shares a key. For example, inserts returning 101, 102 and 103 all
                        // get key_info GE-101, and every member's email carries 101.
                        if (ultimo == "")
                            ultimo = skey;

                        // A result that retornaentero64 turns into 0 is treated as a failed
                        // insert. The returned text is then added to serror instead of being used
                        // as a key. Since ultimo keeps the first result, this test applies to the
                        // first insert's result for every member.
                        if (milibreria.retornaentero64(ultimo) != 0)
                        {
                            Application.DoEvents();
                            milibreria.actualiza("update gestion set key_info='GE-" + milibreria.retornaentero64(ultimo) + "' where consecutivo=" + milibreria.retornaentero64(skey), "gestion");

                            Application.DoEvents();
                            milibreria.otroemail(milibreria.retornaentero64(ultimo), em.Rows[z]["email"].ToString(), "GESTION", "CG", em.Rows[z]["nombre"].ToString(),false);
                        }
                        else
                            serror = serror + " Mensaje =>" + skey + " de :" + em.Rows[z]["nombre"].ToString();

                    }
                    groupBox2.Visible = true;
                    treeView1.Visible = false;
                    groupBox1.Visible = false;


                    // Failures from all members are collected and shown in one message after the
                    // loop.
                    if (serror.Length > 0)
                        MessageBox.Show("Cuidado:" + serror);





                }


            }


            if (selecciona.Text == "Personal")
            {
                Application.DoEvents();
                // The personal path looks the person up by the email taken from gridusuarios and
                // inserts exactly one row, using the first match.
                em = milibreria.readdataset("select * from gestion_empresa where email='" + sqltexto(elemail.Text) + "'", "gestion_empresa");
                if (em.Rows.Count == 0)
                {
                    MessageBox.Show("cuidado existe un problema con los usuarios, favore de intentar mas tarde");
                    return;
                }

              
                    Application.DoEvents();
                skey =  milibreria.insertaregistroconsecutivo("insert into gestion(nick,objetivo,fecha,atendido,nick_destino,nombre,modo,titulo,telefono,key_info) " +
                                    "values('" + sqltexto(milibreria.Myemail) + "','" + sqltexto(describe.Text) + "','" + fechapri + "','No','" + sqltexto(em.Rows[0]["email"].ToString()) + "','" + 
                                     sqltexto(em.Rows[0]["nombre"].ToString()) + "','Normal','" + sqltexto(titulo.Text) + "','" + sqltexto(em.Rows[0]["telefono"].ToString()) + "','"+sqltexto(ltelefono.Text)+"')");

                if (milibreria.retornaentero64(skey) != 0)
                {
                    Application.DoEvents();
                    milibreria.actualiza("update gestion set key_info='GE-"+milibreria.retornaentero64(skey)+"' where consecutivo="+milibreria.retornaentero64(skey),"gestion");

                    Application.DoEvents();
                    // This uses the form's own otroemail, not milibreria.otroemail. elgrupo, which
                    // here holds the person's name, is passed as depto, and no attachment is sent.
                    otroemail(milibreria.retornaentero64(skey), em.Rows[0]["email"].ToString(), "evsarel", elgrupo.Text, milibreria.NombreNick, false);
                    MessageBox.Show("Informacion almacenada!!");
                }
                else
                {
                    serror = serror + " Mensaje =>" + skey + " de :" + em.Rows[0]["nombre"].ToString();
                    MessageBox.Show("Cuidado:" + serror);
                    return;
                }


            }




            // Both paths that get this far return the form to "Consulta" mode and re-enable Alta
            // for the next ticket.
            button10.Enabled = false;
            button9.Enabled = true;
            modo.Text = "Consulta";
            panel4.Visible = true;
            panel4.Size = new Size(717, 578);

        }

        /// <summary>
        /// Emails one ticket notice to toemail and returns false in two cases: when attached is set
        /// and the PDF is missing, or when no SMTP host is configured. A Send exception is shown in
        /// a message box, and the method still returns true afterwards. The body uses titulo.Text,
        /// the current UTC time, the sender name and email, and a fixed privacy notice that names
        /// EmpresaEnUso.
        /// </summary>
        private bool otroemail(long contador, string toemail, string directorio, string depto, string enviadoa, bool attached)
        {
            string archivo = "";

            // No separator is placed between directorio and Usuario. For example, directorio
            // "evsarel", Usuario "X", depto "Ventas" and contador 15 give
            // c:\evsarelX\Ventas-15.pdf.
            archivo = "c:\\" + directorio + milibreria.Usuario + "\\" + depto + "-" + contador.ToString() + ".pdf";



            MailMessage correo = new MailMessage();

            correo.From = new MailAddress("tickets@mail.example");
            correo.To.Add(toemail);

            string adjunto = "";

            correo.Subject = "Ticket No: " + contador.ToString();
            if (attached)
            {
                if (!File.Exists(archivo))
                {
                    MessageBox.Show("No existen datos para enviar email...");
                    return false;
                }

                correo.Attachments.Add(new Attachment(archivo));
                adjunto = " Anexo a este email encontrara 1 archivos, la  solicitud en pdf \n\n";
            }
            String enviaremail = "";
            correo.Body = titulo.Text+"\n\nFecha y hora GMT: "+ System.DateTime.Now.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss") +" \n\nfue enviada un ticket de solicitud \n\n Solicitado por " +
                enviadoa +
                " con email:" +
                milibreria.Myemail +
                "\n\n" +
                adjunto +
                "AVISO DE PRIVACIDAD Hago constar que he leído, conozco y entiendo los fines y alcances del aviso de privacidad con que " +
                milibreria.EmpresaEnUso +
                " cuenta para la relación con sus clientes, por lo que otorgo mi total consentimiento para que lleve a cabo el tratamiento incluyendo, en su caso, la divulgación de mis datos personales, en los términos de dicho aviso de privacidad; siendo mi derecho y obligación contactar al departamento de datos personales para cualquier aclaración y consulta del presente aviso de privacidad. Así mismo manifiesto que el servicio, contrato, convenio, oficio o formato firmado que celebre o tenga celebrado con " +
                milibreria.EmpresaEnUso +
                " se tenga como signo inequívoco del consentimiento expreso que he dado para que la empresa mencionada lleve a cabo el tratamiento de mis datos personales en los términos de su aviso de privacidad.";

            correo.IsBodyHtml = false;
            correo.Priority = MailPriority.Normal;

            SmtpClient smtp = new SmtpClient();

            if (milibreria.Myhost.Length == 0)
            {
                MessageBox.Show("Cuidado configura el email!");
                return false;
            }
            // The port goes through Convert.ToInt16, so a port above 32767 throws
            // OverflowException before any send is attempted.
            smtp.Port = (int)System.Convert.ToInt16(milibreria.puertoSMTP);
            smtp.Host = milibreria.Myhost;
            smtp.Credentials = new NetworkCredential(milibreria.emailsmtp, milibreria.pwdsmtp);

            // Only the exact text "SI" turns SSL on. Any other value, including "Si", leaves it
            // off.
            if (milibreria.EnableSsl == "SI")
                smtp.EnableSsl = true;
            else
                smtp.EnableSsl = false;

            try
            {
                smtp.Send(correo);

            }
            catch (System.Exception err)
            {
                MessageBox.Show("ERROR: " + err.Message + " " + milibreria.EmpresaEnUso + " " + archivo);
            }

            return true;
        }

        /// <summary>
        /// When focus leaves the box, its text is replaced by the value retornanumero parses from
        /// it.
        /// </summary>
        private void presupuesto_Leave(object sender, System.EventArgs e)
        {

            presupuesto.Text = milibreria.retornanumero(presupuesto.Text).ToString();
        }

        /// <summary>
        /// The same normalisation as presupuesto_Leave, using retornaentero for a whole number of
        /// days.
        /// </summary>
        private void dias_Leave(object sender, System.EventArgs e)
        {
            dias.Text = milibreria.retornaentero(dias.Text).ToString();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Opens the Graphic window modelessly, so this form stays usable while it is open.
            Graphic test = new Graphic();
            test.Show();
        }

        private void button3_Click(object sender, EventArgs e)
        {



        }

        private void gridlinea_CellClick(object sender, DataGridViewCellEventArgs e)
        {




        }

        /// <summary>
        /// Shows the comment panel (panel3) in a fixed position and hides panel2.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            panel3.Location = new Point(3, 195);
            panel3.Size = new Size(1272, 407);

            panel3.Visible = true;
            panel2.Visible = false;

        }

        /// <summary>
        /// Stores tcomentario against the ticket last picked in gridgestion, using noid as noproy.
        /// The table name comes from milibreria.proyectos_remark, and "OK" is the only result
        /// treated as success.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (milibreria.insertaregistro("insert into " + milibreria.proyectos_remark + "(noproy,comentario)" +
                " values(" + noid + ",'" + sqltexto(tcomentario.Text) + "')") != "OK")
            {
                MessageBox.Show("Cuidado no se almaceno la informacion");
            }
            MessageBox.Show("Informacion Almacenada");
        }

        private void button8_Click(object sender, EventArgs e)
        {





        }

        private void button11_Click(object sender, EventArgs e)
        {








        }

        /// <summary>
        /// Saves a follow-up on the selected received ticket. The new gestion_seguimiento row is
        /// keyed by ltelefono (the ticket's key_info) and addressed to lemail, the original sender.
        /// The sender then gets an email, and the follow-up grid is refreshed. The save happens
        /// only when lgrupo is empty, meaning the selected row had no grupo; any other value goes
        /// to the "no se almaceno" message.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            //grabar gestion de respuesta a la gestion del observado

            if (trespuesta.Text.Length == 0)
            {
                MessageBox.Show("Deberas de escribir un texto sobre el seguimiento ");
                return;
            }


            // Despite its name, mydate_GMT holds local time in MM/dd/yyyy HH:mm:ss.
            string mydate_GMT = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");


            string seq = "";
            if (lgrupo.Text.Length == 0)
            {

                Application.DoEvents();


                string seq1 = milibreria.insertaregistroconsecutivo("insert into gestion_seguimiento(nick_origen,seguimiento,fecha,nick_destino,nombre,key_info) " +
                    "values ('" + sqltexto(milibreria.Myemail) + "','" + sqltexto(trespuesta.Text) + "','" + mydate_GMT + "','" + sqltexto(lemail.Text) + "','" + sqltexto(lname.Text) +
                    "','"+sqltexto(ltelefono.Text)+"')");



                // A returned id that converts to 0 counts as a failed insert. On success, that id
                // numbers the email and read_seguimiento reloads the grid.
                if (milibreria.retornaentero64(seq1) == 0)
                {
                    seq = seq + "no se almaceno " + lemail.Text + " del ticket:" + ltelefono.Text + "\n"; ;
                }
                else
                {
                    Application.DoEvents();



                    milibreria.otroemail(milibreria.retornaentero64(seq1), lemail.Text, "GESTION", "CG", lname.Text,false);

                    read_seguimiento();

                }




            }
            else
            {

                seq = seq + "no se almaceno " + lemail.Text + " del ticket:" + ltelefono.Text + "\n";

            }


            if (seq.Length > 0)
            {
                MessageBox.Show("Cuidado no se almaceno informacion de: " + seq);
            }
            else
                MessageBox.Show("LA INFORMACION SE ALMACENO CORRECTAMENTE ");







        }


        /// <summary>
        /// Double-clicking any node copies its text into elgrupo and switches to group mode, where
        /// button10_Click looks up members by that text.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {


            if (e.Node.Text != null)
            {
                elgrupo.Text = e.Node.Text;
                selecciona.Text = "Grupo";

            }


        }

        /// <summary>
        /// Picking a user puts the name in elgrupo and the email in elemail and switches to
        /// personal mode. Those two labels are what button10_Click's personal path reads.
        /// </summary>
        private void gridusuarios_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            elgrupo.Text = gridusuarios.CurrentRow.Cells["nombre"].EditedFormattedValue.ToString();
            elemail.Text = gridusuarios.CurrentRow.Cells["emailuser"].EditedFormattedValue.ToString();
            selecciona.Text = "Personal";
        }
        /// <summary>
        /// Reloads dtgstion with the follow-ups stored under the selected ticket key and addressed
        /// to the current user. The name and email of lemail are looked up once and repeated on
        /// every row, and NombreEnvia is left blank. Both ltelefono and lemail must have been set
        /// by selecting a row first.
        /// </summary>
        void read_seguimiento()
        {

            dtgstion.Clear();

            string nombreab = "";
            string emailab = "";
            DataTable dt2 = new DataTable();
            DataTable dt = new DataTable();




            Application.DoEvents();
            dt = milibreria.readdataset("select * from gestion_seguimiento where key_info='" + sqltexto(ltelefono.Text) + "' and nick_destino='"+sqltexto(milibreria.Myemail)+"'", "");
            Application.DoEvents();

            dt2 = milibreria.readdataset("select DISTINCT nombre,email from gestion_empresa where email='" + sqltexto(lemail.Text) + "'", "gestion_empresa");
            if (dt2.Rows.Count > 0)
            {
                nombreab = dt2.Rows[0]["nombre"].ToString();
                emailab = dt2.Rows[0]["email"].ToString();
            }
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                dtgstion.Rows.Add(
                    ltelefono.Text,
                    dt.Rows[j]["seguimiento"].ToString(),
                    "",
                    dt.Rows[j]["nick_origen"].ToString(),
                   nombreab,
                    emailab,
                    dt.Rows[j]["fecha"].ToString()
                    );
            }
            gridrespuestas.DataSource = dtgstion;
            dt.Dispose();
            dtgstion.Dispose();

        }
        /// <summary>
        /// Acts only on clicks in the Seleccionar button column. Row-header clicks report
        /// ColumnIndex -1 and are dropped first.
        /// </summary>
        private void gridgestion_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0)
                return;



            DataGridViewRow row = gridgestion.CurrentRow;
            int index =  gridgestion.CurrentRow.Index;
            if (gridgestion.Columns[e.ColumnIndex].Name == "Seleccionar")
            {
                // These labels are the shared state for replying. ltelefono gets the row's
                // key_info (the Llave column), not a phone, and lgrupo decides whether
                // button12_Click saves. read_seguimiento then shows the existing follow-ups for
                // that key.
                label17.Text = gridgestion.CurrentRow.Cells["id"].EditedFormattedValue.ToString();
                noid = label17.Text;
                lname.Text = gridgestion.CurrentRow.Cells["Solicita"].EditedFormattedValue.ToString();
                lemail.Text = gridgestion.CurrentRow.Cells["emailfrom"].EditedFormattedValue.ToString();
                objetivo.Text = gridgestion.CurrentRow.Cells["gestion"].EditedFormattedValue.ToString();
                lfecha.Text = gridgestion.CurrentRow.Cells["fecha"].EditedFormattedValue.ToString();
                ltelefono.Text = gridgestion.CurrentRow.Cells["llave"].EditedFormattedValue.ToString();
                lgrupo.Text = gridgestion.CurrentRow.Cells["grupo"].EditedFormattedValue.ToString();
                read_seguimiento();

            }
        }


        /// <summary>
        /// Shows the objectives box and reloads dtobjetivo with the current user's objectives that
        /// have no fechaevalua yet. Each objective's single-letter categoria is turned into a name,
        /// NoDias is computed, and the rows are coloured by it.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {


            groupBox3.Visible = true;
            groupBox3.Size = new Size(1740, 812);
            groupBox3.Location = new Point(3, 88);

            TimeSpan up;
            DateTime nuevafecha;
            DateTime de7 = System.DateTime.Now;
            string type = "";
            dtobjetivo.Clear();
            Int16 dias;



            string fechaini = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(dateini.Text));
            string fechafin = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(datefin.Text));

            DataTable dt3 = new DataTable();

            Application.DoEvents();
            dt3 = milibreria.readdataset("select * from objetivos where nick='" + sqltexto(milibreria.Myemail) + "' and fechaevalua is null", "");


            for (int i = 0; i < dt3.Rows.Count; i++)
            {




                if (dt3.Rows[i]["categoria"].ToString() == "O")
                    type = "Organizacional";
                if (dt3.Rows[i]["categoria"].ToString() == "P")
                    type = "Proyecto";
                if (dt3.Rows[i]["categoria"].ToString() == "E")
                    type = "Equipo/Area";
                if (dt3.Rows[i]["categoria"].ToString() == "R")
                    type = "peRsonales";


                // NoDias is fechaini minus now, in whole days truncated toward zero. A start 24.5
                // days ahead gives 24, and past start dates give negative values. Convert.ToInt16
                // throws beyond 32767 days.
                nuevafecha = Convert.ToDateTime(dt3.Rows[i]["fechaini"].ToString());

                up = nuevafecha.Subtract(de7);

                dias = Convert.ToInt16(up.Days);

                dtobjetivo.Rows.Add(dt3.Rows[i]["id"].ToString(), dt3.Rows[i]["nombre"].ToString(), dt3.Rows[i]["dias"].ToString(), dt3.Rows[i]["fechaini"].ToString(), dt3.Rows[i]["avance"].ToString(), type, dt3.Rows[i]["peso"].ToString(), dias);

            }
            gridevalua.DataSource = dtobjetivo;



            gridevalua.Refresh();
            dt3.Dispose();

            // The loop stops one row short, which skips the grid's new-row placeholder. NoDias
            // above 20 turns a row red, and 11 to 20 turns it orange. For example, 25 is red, 15
            // is orange, and 10 or any negative value keeps the default colour.
            for (int i = 0; i < gridevalua.Rows.Count - 1; i++)
            {
                if (milibreria.retornaentero(gridevalua.Rows[i].Cells["NoDias"].EditedFormattedValue.ToString()) > 20)
                {
                    gridevalua.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                }
                if ((milibreria.retornaentero(gridevalua.Rows[i].Cells["NoDias"].EditedFormattedValue.ToString()) > 10) && (milibreria.retornaentero(gridevalua.Rows[i].Cells["NoDias"].EditedFormattedValue.ToString()) <= 20))
                {
                    gridevalua.Rows[i].DefaultCellStyle.BackColor = Color.Orange;
                }

                if ((milibreria.retornaentero(gridevalua.Rows[i].Cells["NoDias"].EditedFormattedValue.ToString()) > 10) && (milibreria.retornaentero(gridevalua.Rows[i].Cells["NoDias"].EditedFormattedValue.ToString()) <= 20))
                {
                    gridevalua.Rows[i].DefaultCellStyle.BackColor = Color.Orange;
                }

            }


            // The progress entry box stays hidden until an objective is picked in gridevalua.
            groupBox4.Visible = false;
        }
        /// <summary>
        /// Fills gridavance with the avances rows of the objective whose number is in noobjeto.
        /// </summary>
        private void llenaavance()
        {
            milibreria.llenargrid(gridavance, "select * from avances where objetivo=" + milibreria.retornaentero64(noobjeto.Text));
        }

        private void gridevalua_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowCount of 1 or less means the grid holds only the new-row placeholder, so there
            // is no objective to pick.
            if ((gridevalua.RowCount <= 1) || (e.ColumnIndex < 0))
                return;


            if (gridevalua.Columns[e.ColumnIndex].Name == "Seleccion")
            {
                ocupado.Image = test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                Int32 row = gridevalua.CurrentRow.Index;
                // noobjeto carries the objective's ID to llenaavance and to button14_Click's
                // insert.
                noobjeto.Text = gridevalua.CurrentRow.Cells["ID"].EditedFormattedValue.ToString();
                lobjeto.Text = gridevalua.CurrentRow.Cells["Objetivo"].EditedFormattedValue.ToString();
                gridevalua.DefaultCellStyle.BackColor = Color.Azure;
                llenaavance();
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                groupBox4.Visible = true;
                groupBox5.Visible = false;

            }
        }

        /// <summary>
        /// Adds a progress entry to the selected objective and reloads gridavance on success. Text
        /// that retornanumero turns into 0 is rejected, which also blocks recording a 0 value.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {

            if (milibreria.retornanumero(avance.Text) == 0)
            {
                milibreria.mensajeerror("CUIDADO", "deberas de escribir un avance del objetivo, solo numeros no escribas comas o simbolo porcentaje");
                return;

            }

            if (respuesta.Text.Length == 0)
            {
                milibreria.mensajeerror("CUIDADO", "deberas de escribir el texto del avance.");
                return;

            }

            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();

            // The value is written with the invariant culture, so 12.5 goes into the SQL as 12.5
            // even under a culture that uses a decimal comma, where it would otherwise split into
            // two values.
            if (milibreria.insertaregistro("insert into avances(objetivo,respuesta,fecha,avance) values (" + milibreria.retornaentero64(noobjeto.Text) + ",'" + sqltexto(respuesta.Text) + "','" + string.Format("{0:MM/dd/yyyy HH:mm:ss }", System.DateTime.Now) + "'," + Convert.ToString(milibreria.retornanumero(avance.Text), System.Globalization.CultureInfo.InvariantCulture) + ")") != "OK")
            {
                milibreria.mensajeerror("CUIDADO", "LA INFORMACION NO FUE ALMACENADA, FAVOR DE VERIFICAR!!");
            }
            else
            {
                llenaavance();
                milibreria.mensajeerror("BIEN", "LA INFORMACION FUE ALMACENADA");
            }




            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();

        }

        /// <summary>
        /// Clicking the Seleccionar column of the progress grid only brings the entry box back into
        /// view.
        /// </summary>
        private void gridavance_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((gridavance.RowCount <= 1) || (e.ColumnIndex < 0))
                return;


            if (gridavance.Columns[e.ColumnIndex].Name == "Seleccion")
            {
                ocupado.Image = test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                Int32 row = gridavance.CurrentRow.Index;




                groupBox4.Visible = true;



                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();


                groupBox4.Visible = true;

            }
        }





        #region Windows Form Designer generated code
        private IContainer components = null;
        /// <summary>
        /// Standard designer Dispose: releases the components container when disposing, then defers
        /// to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label modo;
        private System.Windows.Forms.Button button9;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label no;
        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.PictureBox ocupado;
        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox noticket;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbocli;
        private System.Windows.Forms.Button button1;

        private System.Windows.Forms.TextBox remark;
        private System.Windows.Forms.Label label6;

        private System.Windows.Forms.TextBox presupuesto;
        private System.Windows.Forms.TextBox dias;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox actividad;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.PictureBox Pic_panel;
        private System.Windows.Forms.ComboBox cboserial;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox tcomentario;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.PictureBox foto;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.TextBox ttel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label objetivo;
        /// <summary>
        /// Holds the selected ticket's key_info rather than a phone number. It is also written into
        /// key_info of new tickets and used as the key for follow-ups.
        /// </summary>
        private System.Windows.Forms.Label ltelefono;
        private System.Windows.Forms.Label lemail;
        private System.Windows.Forms.Label lname;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lfecha;
        private System.Windows.Forms.TextBox trespuesta;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label lgrupo;
        private System.Windows.Forms.DataGridView gridrespuestas;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridView gridgestion;
        private DataGridViewButtonColumn Seleccionar;
        private TreeView treeView1;
        /// <summary>
        /// Its designer text "Usuarios " is the value button10_Click reads as nothing selected yet.
        /// </summary>
        private Label elgrupo;
        private Label label20;
        private Label label22;
        private DataGridView gridusuarios;
        private Label elemail;
        private TextBox describe;
        private Label namemi;
        private TextBox titulo;
        private Label label21;
        /// <summary>
        /// Holds "Grupo" or "Personal" as set by the tree or the user grid, and button10_Click
        /// branches on it.
        /// </summary>
        private Label selecciona;
        private System.Windows.Forms.Button button13;



        #endregion



        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-generated layout. The constructor and the button handlers override many of
        /// these sizes, positions and visibilities at run time. The designer texts of elgrupo
        /// ("Usuarios ") and lgrupo ("Grupo") are values the handlers test against.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Proyectos));
            this.panel1 = new System.Windows.Forms.Panel();
            this.button13 = new System.Windows.Forms.Button();
            this.namemi = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.modo = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.ocupado = new System.Windows.Forms.PictureBox();
            this.button10 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.selecciona = new System.Windows.Forms.Label();
            this.titulo = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.describe = new System.Windows.Forms.TextBox();
            this.elemail = new System.Windows.Forms.Label();
            this.gridusuarios = new System.Windows.Forms.DataGridView();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.elgrupo = new System.Windows.Forms.Label();
            this.foto = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button6 = new System.Windows.Forms.Button();
            this.tcomentario = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cbocli = new System.Windows.Forms.ComboBox();
            this.remark = new System.Windows.Forms.TextBox();
            this.button7 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cboserial = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.actividad = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.presupuesto = new System.Windows.Forms.TextBox();
            this.dias = new System.Windows.Forms.TextBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.no = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Pic_panel = new System.Windows.Forms.PictureBox();
            this.ttel = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button11 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.noticket = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridgestion = new System.Windows.Forms.DataGridView();
            this.Seleccionar = new System.Windows.Forms.DataGridViewButtonColumn();
            this.gridrespuestas = new System.Windows.Forms.DataGridView();
            this.lgrupo = new System.Windows.Forms.Label();
            this.button12 = new System.Windows.Forms.Button();
            this.trespuesta = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lfecha = new System.Windows.Forms.Label();
            this.objetivo = new System.Windows.Forms.Label();
            this.ltelefono = new System.Windows.Forms.Label();
            this.lemail = new System.Windows.Forms.Label();
            this.lname = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.datefin = new System.Windows.Forms.DateTimePicker();
            this.dateini = new System.Windows.Forms.DateTimePicker();
            this.label26 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lobjeto = new System.Windows.Forms.Label();
            this.noobjeto = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.button14 = new System.Windows.Forms.Button();
            this.respuesta = new System.Windows.Forms.TextBox();
            this.avance = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.gridavance = new System.Windows.Forms.DataGridView();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.gridevalua = new System.Windows.Forms.DataGridView();
            this.Seleccion = new System.Windows.Forms.DataGridViewImageColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ocupado)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridusuarios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.foto)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_panel)).BeginInit();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridgestion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridrespuestas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridavance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridevalua)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.button13);
            this.panel1.Controls.Add(this.namemi);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button5);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.modo);
            this.panel1.Controls.Add(this.button9);
            this.panel1.Controls.Add(this.ocupado);
            this.panel1.Location = new System.Drawing.Point(10, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(833, 52);
            this.panel1.TabIndex = 127;
            // 
            // button13
            // 
            this.button13.Image = global::test2.Properties.Resources.CONSUL1;
            this.button13.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button13.Location = new System.Drawing.Point(338, 2);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(80, 48);
            this.button13.TabIndex = 131;
            this.button13.Text = "Management";
            this.button13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button13.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // namemi
            // 
            this.namemi.AutoSize = true;
            this.namemi.Location = new System.Drawing.Point(508, 6);
            this.namemi.Name = "namemi";
            this.namemi.Size = new System.Drawing.Size(43, 13);
            this.namemi.TabIndex = 130;
            this.namemi.Text = "Usuario";
            // 
            // button4
            // 
            this.button4.Image = global::test2.Properties.Resources.remark;
            this.button4.Location = new System.Drawing.Point(264, 2);
            this.button4.Margin = new System.Windows.Forms.Padding(2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(68, 48);
            this.button4.TabIndex = 62;
            this.button4.Text = "Comentario";
            this.button4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(775, 31);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(56, 19);
            this.button3.TabIndex = 61;
            this.button3.Text = "test";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Image = global::test2.Properties.Resources.histograma;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button2.Location = new System.Drawing.Point(199, 2);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(61, 48);
            this.button2.TabIndex = 60;
            this.button2.Text = "Grafica";
            this.button2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Image = global::test2.Properties.Resources.emailico;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.Location = new System.Drawing.Point(133, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(61, 48);
            this.button1.TabIndex = 59;
            this.button1.Text = "Email";
            this.button1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button5
            // 
            this.button5.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button5.Image = global::test2.Properties.Resources.SALIR;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button5.Location = new System.Drawing.Point(0, 0);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(61, 49);
            this.button5.TabIndex = 56;
            this.button5.Text = "Salir";
            this.button5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button5.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(606, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(34, 13);
            this.label13.TabIndex = 3;
            this.label13.Text = "Modo";
            // 
            // modo
            // 
            this.modo.AutoSize = true;
            this.modo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modo.ForeColor = System.Drawing.Color.Red;
            this.modo.Location = new System.Drawing.Point(646, 7);
            this.modo.Name = "modo";
            this.modo.Size = new System.Drawing.Size(37, 20);
            this.modo.TabIndex = 4;
            this.modo.Text = "Ver";
            // 
            // button9
            // 
            this.button9.Image = global::test2.Properties.Resources.new1;
            this.button9.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button9.Location = new System.Drawing.Point(67, 1);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(61, 48);
            this.button9.TabIndex = 57;
            this.button9.Text = "Alta";
            this.button9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button9.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // ocupado
            // 
            this.ocupado.Image = global::test2.Properties.Resources.HAPPY;
            this.ocupado.Location = new System.Drawing.Point(785, 2);
            this.ocupado.Name = "ocupado";
            this.ocupado.Size = new System.Drawing.Size(30, 26);
            this.ocupado.TabIndex = 129;
            this.ocupado.TabStop = false;
            // 
            // button10
            // 
            this.button10.Image = global::test2.Properties.Resources.save;
            this.button10.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button10.Location = new System.Drawing.Point(1064, 124);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(61, 48);
            this.button10.TabIndex = 58;
            this.button10.Text = "Grabar";
            this.button10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button10.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.groupBox1.Controls.Add(this.selecciona);
            this.groupBox1.Controls.Add(this.titulo);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.describe);
            this.groupBox1.Controls.Add(this.elemail);
            this.groupBox1.Controls.Add(this.gridusuarios);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.treeView1);
            this.groupBox1.Controls.Add(this.elgrupo);
            this.groupBox1.Controls.Add(this.foto);
            this.groupBox1.Controls.Add(this.button10);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.presupuesto);
            this.groupBox1.Controls.Add(this.dias);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.no);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.Pic_panel);
            this.groupBox1.Location = new System.Drawing.Point(6, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1132, 412);
            this.groupBox1.TabIndex = 128;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Alta de Gestion o Ticket";
            // 
            // selecciona
            // 
            this.selecciona.BackColor = System.Drawing.SystemColors.Highlight;
            this.selecciona.ForeColor = System.Drawing.SystemColors.Control;
            this.selecciona.Location = new System.Drawing.Point(817, 44);
            this.selecciona.Name = "selecciona";
            this.selecciona.Size = new System.Drawing.Size(178, 23);
            this.selecciona.TabIndex = 144;
            this.selecciona.Text = "Seleccion";
            // 
            // titulo
            // 
            this.titulo.Location = new System.Drawing.Point(662, 101);
            this.titulo.Margin = new System.Windows.Forms.Padding(2);
            this.titulo.MaxLength = 100;
            this.titulo.Name = "titulo";
            this.titulo.Size = new System.Drawing.Size(405, 20);
            this.titulo.TabIndex = 143;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.SystemColors.Highlight;
            this.label21.ForeColor = System.Drawing.SystemColors.Control;
            this.label21.Location = new System.Drawing.Point(659, 71);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(406, 23);
            this.label21.TabIndex = 142;
            this.label21.Text = "Titulo del ticket";
            // 
            // describe
            // 
            this.describe.Location = new System.Drawing.Point(346, 188);
            this.describe.Margin = new System.Windows.Forms.Padding(2);
            this.describe.MaxLength = 255;
            this.describe.Multiline = true;
            this.describe.Name = "describe";
            this.describe.Size = new System.Drawing.Size(721, 43);
            this.describe.TabIndex = 141;
            // 
            // elemail
            // 
            this.elemail.BackColor = System.Drawing.Color.Red;
            this.elemail.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.elemail.Location = new System.Drawing.Point(344, 132);
            this.elemail.Name = "elemail";
            this.elemail.Size = new System.Drawing.Size(207, 23);
            this.elemail.TabIndex = 140;
            this.elemail.Text = "email";
            // 
            // gridusuarios
            // 
            this.gridusuarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridusuarios.Location = new System.Drawing.Point(333, 282);
            this.gridusuarios.Margin = new System.Windows.Forms.Padding(2);
            this.gridusuarios.Name = "gridusuarios";
            this.gridusuarios.RowHeadersWidth = 51;
            this.gridusuarios.RowTemplate.Height = 24;
            this.gridusuarios.Size = new System.Drawing.Size(662, 122);
            this.gridusuarios.TabIndex = 139;
            this.gridusuarios.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridusuarios_CellContentClick);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Red;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.SystemColors.Control;
            this.label20.Location = new System.Drawing.Point(6, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(164, 23);
            this.label20.TabIndex = 130;
            this.label20.Text = "Doble Click selecion grupo";
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Red;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.SystemColors.Control;
            this.label22.Location = new System.Drawing.Point(333, 257);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(164, 23);
            this.label22.TabIndex = 137;
            this.label22.Text = " Ó selecion Usuario";
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.treeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.Location = new System.Drawing.Point(5, 40);
            this.treeView1.Margin = new System.Windows.Forms.Padding(2);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(147, 374);
            this.treeView1.TabIndex = 135;
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            // 
            // elgrupo
            // 
            this.elgrupo.BackColor = System.Drawing.Color.Red;
            this.elgrupo.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.elgrupo.Location = new System.Drawing.Point(344, 102);
            this.elgrupo.Name = "elgrupo";
            this.elgrupo.Size = new System.Drawing.Size(207, 23);
            this.elgrupo.TabIndex = 129;
            this.elgrupo.Text = "Usuarios ";
            // 
            // foto
            // 
            this.foto.Location = new System.Drawing.Point(1020, 235);
            this.foto.Margin = new System.Windows.Forms.Padding(2);
            this.foto.Name = "foto";
            this.foto.Size = new System.Drawing.Size(113, 151);
            this.foto.TabIndex = 123;
            this.foto.TabStop = false;
            this.foto.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button6);
            this.panel3.Controls.Add(this.tcomentario);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Location = new System.Drawing.Point(57, 446);
            this.panel3.Margin = new System.Windows.Forms.Padding(2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(954, 209);
            this.panel3.TabIndex = 2;
            // 
            // button6
            // 
            this.button6.Image = global::test2.Properties.Resources.save;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button6.Location = new System.Drawing.Point(728, 81);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(61, 48);
            this.button6.TabIndex = 59;
            this.button6.Text = "Grabar";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button6.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // tcomentario
            // 
            this.tcomentario.Location = new System.Drawing.Point(25, 49);
            this.tcomentario.Margin = new System.Windows.Forms.Padding(2);
            this.tcomentario.MaxLength = 100;
            this.tcomentario.Name = "tcomentario";
            this.tcomentario.Size = new System.Drawing.Size(895, 20);
            this.tcomentario.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(22, 24);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Comentario";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.cbocli);
            this.panel2.Controls.Add(this.remark);
            this.panel2.Controls.Add(this.button7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.cboserial);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.actividad);
            this.panel2.Location = new System.Drawing.Point(100, 13);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(988, 280);
            this.panel2.TabIndex = 124;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(22, 21);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "label12";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Highlight;
            this.label2.ForeColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(146, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(298, 23);
            this.label2.TabIndex = 62;
            this.label2.Text = "Proyecto";
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Highlight;
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(450, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(298, 23);
            this.label1.TabIndex = 66;
            this.label1.Text = "Actividad";
            this.label1.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(148, 68);
            this.textBox1.MaxLength = 50;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(297, 20);
            this.textBox1.TabIndex = 3;
            this.textBox1.Visible = false;
            // 
            // cbocli
            // 
            this.cbocli.FormattingEnabled = true;
            this.cbocli.Location = new System.Drawing.Point(-140, 90);
            this.cbocli.Margin = new System.Windows.Forms.Padding(2);
            this.cbocli.Name = "cbocli";
            this.cbocli.Size = new System.Drawing.Size(365, 21);
            this.cbocli.TabIndex = 1;
            this.cbocli.Visible = false;
            // 
            // remark
            // 
            this.remark.Location = new System.Drawing.Point(758, 59);
            this.remark.Margin = new System.Windows.Forms.Padding(2);
            this.remark.MaxLength = 100;
            this.remark.Multiline = true;
            this.remark.Name = "remark";
            this.remark.Size = new System.Drawing.Size(92, 58);
            this.remark.TabIndex = 113;
            this.remark.Visible = false;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(-26, 140);
            this.button7.Margin = new System.Windows.Forms.Padding(2);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(98, 19);
            this.button7.TabIndex = 126;
            this.button7.Text = "Buscar";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Visible = false;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.Highlight;
            this.label6.ForeColor = System.Drawing.SystemColors.Control;
            this.label6.Location = new System.Drawing.Point(758, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 23);
            this.label6.TabIndex = 112;
            this.label6.Text = "Comentario";
            this.label6.Visible = false;
            // 
            // cboserial
            // 
            this.cboserial.FormattingEnabled = true;
            this.cboserial.Items.AddRange(new object[] {
            "No",
            "Si"});
            this.cboserial.Location = new System.Drawing.Point(-134, 139);
            this.cboserial.Margin = new System.Windows.Forms.Padding(2);
            this.cboserial.Name = "cboserial";
            this.cboserial.Size = new System.Drawing.Size(92, 21);
            this.cboserial.TabIndex = 123;
            this.cboserial.Text = "No";
            this.cboserial.Visible = false;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.SystemColors.Highlight;
            this.label15.ForeColor = System.Drawing.SystemColors.Control;
            this.label15.Location = new System.Drawing.Point(-28, 114);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 23);
            this.label15.TabIndex = 125;
            this.label15.Text = "Cotizacion/Factura";
            this.label15.Visible = false;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.SystemColors.Highlight;
            this.label11.ForeColor = System.Drawing.SystemColors.Control;
            this.label11.Location = new System.Drawing.Point(-136, 114);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 23);
            this.label11.TabIndex = 122;
            this.label11.Text = "Seriado?";
            this.label11.Visible = false;
            // 
            // actividad
            // 
            this.actividad.Location = new System.Drawing.Point(452, 68);
            this.actividad.Margin = new System.Windows.Forms.Padding(2);
            this.actividad.MaxLength = 45;
            this.actividad.Name = "actividad";
            this.actividad.Size = new System.Drawing.Size(297, 20);
            this.actividad.TabIndex = 120;
            this.actividad.Visible = false;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.SystemColors.Highlight;
            this.label10.ForeColor = System.Drawing.SystemColors.Control;
            this.label10.Location = new System.Drawing.Point(344, 162);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(209, 23);
            this.label10.TabIndex = 121;
            this.label10.Text = "Descripcion del ticket";
            // 
            // presupuesto
            // 
            this.presupuesto.Location = new System.Drawing.Point(1019, 406);
            this.presupuesto.Margin = new System.Windows.Forms.Padding(2);
            this.presupuesto.Name = "presupuesto";
            this.presupuesto.Size = new System.Drawing.Size(99, 20);
            this.presupuesto.TabIndex = 119;
            this.presupuesto.Text = "0";
            this.presupuesto.Visible = false;
            this.presupuesto.Leave += new System.EventHandler(this.presupuesto_Leave);
            // 
            // dias
            // 
            this.dias.Location = new System.Drawing.Point(936, 408);
            this.dias.Margin = new System.Windows.Forms.Padding(2);
            this.dias.Name = "dias";
            this.dias.Size = new System.Drawing.Size(76, 20);
            this.dias.TabIndex = 118;
            this.dias.Text = "0";
            this.dias.Visible = false;
            this.dias.Leave += new System.EventHandler(this.dias_Leave);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(556, 102);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(86, 20);
            this.dateTimePicker1.TabIndex = 117;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.SystemColors.Highlight;
            this.label8.ForeColor = System.Drawing.SystemColors.Control;
            this.label8.Location = new System.Drawing.Point(928, 381);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 23);
            this.label8.TabIndex = 116;
            this.label8.Text = "Duracion Dias";
            this.label8.Visible = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.Highlight;
            this.label7.ForeColor = System.Drawing.SystemColors.Control;
            this.label7.Location = new System.Drawing.Point(557, 71);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 23);
            this.label7.TabIndex = 115;
            this.label7.Text = "Fecha Inicio";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.Highlight;
            this.label5.ForeColor = System.Drawing.SystemColors.Control;
            this.label5.Location = new System.Drawing.Point(500, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(178, 23);
            this.label5.TabIndex = 70;
            this.label5.Text = "Ticket";
            // 
            // no
            // 
            this.no.AutoSize = true;
            this.no.Location = new System.Drawing.Point(715, 48);
            this.no.Name = "no";
            this.no.Size = new System.Drawing.Size(13, 13);
            this.no.TabIndex = 65;
            this.no.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(344, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 64;
            this.label3.Text = "No";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.Highlight;
            this.label4.ForeColor = System.Drawing.SystemColors.Control;
            this.label4.Location = new System.Drawing.Point(344, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(207, 23);
            this.label4.TabIndex = 68;
            this.label4.Text = "Usuarios o Grupo a enviar mensaje";
            // 
            // Pic_panel
            // 
            this.Pic_panel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Pic_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic_panel.Location = new System.Drawing.Point(335, 44);
            this.Pic_panel.Margin = new System.Windows.Forms.Padding(2);
            this.Pic_panel.Name = "Pic_panel";
            this.Pic_panel.Size = new System.Drawing.Size(1090, 197);
            this.Pic_panel.TabIndex = 3;
            this.Pic_panel.TabStop = false;
            // 
            // ttel
            // 
            this.ttel.Location = new System.Drawing.Point(956, 315);
            this.ttel.MaxLength = 20;
            this.ttel.Name = "ttel";
            this.ttel.Size = new System.Drawing.Size(180, 20);
            this.ttel.TabIndex = 128;
            this.ttel.Text = "0";
            this.ttel.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.button11);
            this.panel4.Controls.Add(this.button8);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Location = new System.Drawing.Point(1000, 11);
            this.panel4.Margin = new System.Windows.Forms.Padding(2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(307, 97);
            this.panel4.TabIndex = 127;
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(164, 49);
            this.button11.Margin = new System.Windows.Forms.Padding(2);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(97, 41);
            this.button11.TabIndex = 2;
            this.button11.Text = "Enviar Gestion";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(52, 48);
            this.button8.Margin = new System.Windows.Forms.Padding(2);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(83, 41);
            this.button8.TabIndex = 1;
            this.button8.Text = "Abrir Whatsapp";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(23, 18);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(86, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Envio Whatsapp";
            // 
            // noticket
            // 
            this.noticket.Location = new System.Drawing.Point(956, 297);
            this.noticket.MaxLength = 20;
            this.noticket.Name = "noticket";
            this.noticket.Size = new System.Drawing.Size(180, 20);
            this.noticket.TabIndex = 2;
            this.noticket.Text = "0";
            this.noticket.Visible = false;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.Highlight;
            this.label9.ForeColor = System.Drawing.SystemColors.Control;
            this.label9.Location = new System.Drawing.Point(895, 85);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 23);
            this.label9.TabIndex = 117;
            this.label9.Text = "Presupuesto";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Selecciona";
            this.dataGridViewImageColumn1.Image = global::test2.Properties.Resources.accept;
            this.dataGridViewImageColumn1.MinimumWidth = 6;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 125;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.groupBox2.Controls.Add(this.gridgestion);
            this.groupBox2.Controls.Add(this.gridrespuestas);
            this.groupBox2.Controls.Add(this.lgrupo);
            this.groupBox2.Controls.Add(this.button12);
            this.groupBox2.Controls.Add(this.trespuesta);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.lfecha);
            this.groupBox2.Controls.Add(this.objetivo);
            this.groupBox2.Controls.Add(this.ltelefono);
            this.groupBox2.Controls.Add(this.lemail);
            this.groupBox2.Controls.Add(this.lname);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox2.Location = new System.Drawing.Point(43, 272);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(1130, 478);
            this.groupBox2.TabIndex = 130;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Gestion Recibidos";
            // 
            // gridgestion
            // 
            this.gridgestion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridgestion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Seleccionar});
            this.gridgestion.Location = new System.Drawing.Point(15, 381);
            this.gridgestion.Margin = new System.Windows.Forms.Padding(2);
            this.gridgestion.Name = "gridgestion";
            this.gridgestion.RowHeadersWidth = 51;
            this.gridgestion.RowTemplate.Height = 24;
            this.gridgestion.Size = new System.Drawing.Size(881, 166);
            this.gridgestion.TabIndex = 132;
            this.gridgestion.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridgestion_CellClick_1);
            // 
            // Seleccionar
            // 
            this.Seleccionar.HeaderText = "Responder";
            this.Seleccionar.MinimumWidth = 6;
            this.Seleccionar.Name = "Seleccionar";
            this.Seleccionar.Width = 125;
            // 
            // gridrespuestas
            // 
            this.gridrespuestas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridrespuestas.Location = new System.Drawing.Point(15, 244);
            this.gridrespuestas.Margin = new System.Windows.Forms.Padding(2);
            this.gridrespuestas.Name = "gridrespuestas";
            this.gridrespuestas.RowHeadersWidth = 51;
            this.gridrespuestas.RowTemplate.Height = 24;
            this.gridrespuestas.Size = new System.Drawing.Size(769, 122);
            this.gridrespuestas.TabIndex = 127;
            // 
            // lgrupo
            // 
            this.lgrupo.BackColor = System.Drawing.SystemColors.Highlight;
            this.lgrupo.ForeColor = System.Drawing.SystemColors.Control;
            this.lgrupo.Location = new System.Drawing.Point(213, 25);
            this.lgrupo.Name = "lgrupo";
            this.lgrupo.Size = new System.Drawing.Size(171, 23);
            this.lgrupo.TabIndex = 126;
            this.lgrupo.Text = "Grupo";
            // 
            // button12
            // 
            this.button12.Image = global::test2.Properties.Resources.save;
            this.button12.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button12.Location = new System.Drawing.Point(793, 258);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(71, 80);
            this.button12.TabIndex = 125;
            this.button12.Text = "Grabar Respuesta";
            this.button12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button12.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // trespuesta
            // 
            this.trespuesta.Location = new System.Drawing.Point(15, 182);
            this.trespuesta.Margin = new System.Windows.Forms.Padding(2);
            this.trespuesta.MaxLength = 255;
            this.trespuesta.Multiline = true;
            this.trespuesta.Name = "trespuesta";
            this.trespuesta.Size = new System.Drawing.Size(770, 58);
            this.trespuesta.TabIndex = 124;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.SystemColors.Highlight;
            this.label18.ForeColor = System.Drawing.SystemColors.Control;
            this.label18.Location = new System.Drawing.Point(16, 145);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(171, 23);
            this.label18.TabIndex = 123;
            this.label18.Text = "Escribe tu seguimiento";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.SystemColors.Highlight;
            this.label17.ForeColor = System.Drawing.SystemColors.Control;
            this.label17.Location = new System.Drawing.Point(16, 25);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(171, 23);
            this.label17.TabIndex = 122;
            this.label17.Text = "No. Gestion";
            // 
            // lfecha
            // 
            this.lfecha.BackColor = System.Drawing.SystemColors.Highlight;
            this.lfecha.ForeColor = System.Drawing.SystemColors.Control;
            this.lfecha.Location = new System.Drawing.Point(664, 54);
            this.lfecha.Name = "lfecha";
            this.lfecha.Size = new System.Drawing.Size(119, 23);
            this.lfecha.TabIndex = 121;
            this.lfecha.Text = "Fecha";
            // 
            // objetivo
            // 
            this.objetivo.BackColor = System.Drawing.SystemColors.Highlight;
            this.objetivo.ForeColor = System.Drawing.SystemColors.Control;
            this.objetivo.Location = new System.Drawing.Point(16, 86);
            this.objetivo.Name = "objetivo";
            this.objetivo.Size = new System.Drawing.Size(768, 54);
            this.objetivo.TabIndex = 120;
            // 
            // ltelefono
            // 
            this.ltelefono.BackColor = System.Drawing.SystemColors.Highlight;
            this.ltelefono.ForeColor = System.Drawing.SystemColors.Control;
            this.ltelefono.Location = new System.Drawing.Point(486, 54);
            this.ltelefono.Name = "ltelefono";
            this.ltelefono.Size = new System.Drawing.Size(171, 23);
            this.ltelefono.TabIndex = 119;
            this.ltelefono.Text = "Telefono";
            // 
            // lemail
            // 
            this.lemail.BackColor = System.Drawing.SystemColors.Highlight;
            this.lemail.ForeColor = System.Drawing.SystemColors.Control;
            this.lemail.Location = new System.Drawing.Point(309, 54);
            this.lemail.Name = "lemail";
            this.lemail.Size = new System.Drawing.Size(171, 23);
            this.lemail.TabIndex = 118;
            this.lemail.Text = "Email";
            // 
            // lname
            // 
            this.lname.BackColor = System.Drawing.SystemColors.Highlight;
            this.lname.ForeColor = System.Drawing.SystemColors.Control;
            this.lname.Location = new System.Drawing.Point(16, 54);
            this.lname.Name = "lname";
            this.lname.Size = new System.Drawing.Size(287, 23);
            this.lname.TabIndex = 117;
            this.lname.Text = "Nombre";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(940, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(37, 49);
            this.pictureBox1.TabIndex = 132;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBox3.Controls.Add(this.datefin);
            this.groupBox3.Controls.Add(this.dateini);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.gridavance);
            this.groupBox3.Controls.Add(this.gridevalua);
            this.groupBox3.Location = new System.Drawing.Point(2, 72);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox3.Size = new System.Drawing.Size(1305, 34);
            this.groupBox3.TabIndex = 133;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Informacion sobre desempeño";
            // 
            // datefin
            // 
            this.datefin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datefin.Location = new System.Drawing.Point(138, 42);
            this.datefin.Margin = new System.Windows.Forms.Padding(2);
            this.datefin.Name = "datefin";
            this.datefin.Size = new System.Drawing.Size(116, 20);
            this.datefin.TabIndex = 97;
            // 
            // dateini
            // 
            this.dateini.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateini.Location = new System.Drawing.Point(4, 41);
            this.dateini.Margin = new System.Windows.Forms.Padding(2);
            this.dateini.Name = "dateini";
            this.dateini.Size = new System.Drawing.Size(116, 20);
            this.dateini.TabIndex = 96;
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Blue;
            this.label26.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label26.Location = new System.Drawing.Point(137, 16);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(116, 23);
            this.label26.TabIndex = 95;
            this.label26.Text = "Fecha Final";
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Blue;
            this.label23.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label23.Location = new System.Drawing.Point(4, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(116, 23);
            this.label23.TabIndex = 94;
            this.label23.Text = "Fecha Inicio";
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.groupBox5.Location = new System.Drawing.Point(52, 219);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox5.Size = new System.Drawing.Size(955, 64);
            this.groupBox5.TabIndex = 93;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Avance de Proyectos";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.SystemColors.ControlDark;
            this.groupBox4.Controls.Add(this.lobjeto);
            this.groupBox4.Controls.Add(this.noobjeto);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.button14);
            this.groupBox4.Controls.Add(this.respuesta);
            this.groupBox4.Controls.Add(this.avance);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Location = new System.Drawing.Point(10, 274);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox4.Size = new System.Drawing.Size(898, 254);
            this.groupBox4.TabIndex = 92;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Captura de Respuesta de Objetivos";
            // 
            // lobjeto
            // 
            this.lobjeto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lobjeto.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lobjeto.Location = new System.Drawing.Point(16, 41);
            this.lobjeto.Name = "lobjeto";
            this.lobjeto.Size = new System.Drawing.Size(642, 23);
            this.lobjeto.TabIndex = 85;
            this.lobjeto.Text = "Objetivo";
            // 
            // noobjeto
            // 
            this.noobjeto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.noobjeto.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.noobjeto.Location = new System.Drawing.Point(666, 41);
            this.noobjeto.Name = "noobjeto";
            this.noobjeto.Size = new System.Drawing.Size(129, 23);
            this.noobjeto.TabIndex = 91;
            this.noobjeto.Text = "NoObj";
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Blue;
            this.label24.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label24.Location = new System.Drawing.Point(16, 74);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(642, 23);
            this.label24.TabIndex = 86;
            this.label24.Text = "Respuesta";
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(18, 185);
            this.button14.Margin = new System.Windows.Forms.Padding(2);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(72, 55);
            this.button14.TabIndex = 90;
            this.button14.Text = "Adicionar Respuesra";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // respuesta
            // 
            this.respuesta.Location = new System.Drawing.Point(16, 102);
            this.respuesta.Margin = new System.Windows.Forms.Padding(2);
            this.respuesta.MaxLength = 100;
            this.respuesta.Multiline = true;
            this.respuesta.Name = "respuesta";
            this.respuesta.Size = new System.Drawing.Size(642, 79);
            this.respuesta.TabIndex = 87;
            // 
            // avance
            // 
            this.avance.Location = new System.Drawing.Point(665, 102);
            this.avance.Margin = new System.Windows.Forms.Padding(2);
            this.avance.Name = "avance";
            this.avance.Size = new System.Drawing.Size(131, 20);
            this.avance.TabIndex = 89;
            this.avance.Text = "0";
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Blue;
            this.label25.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label25.Location = new System.Drawing.Point(666, 74);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(129, 23);
            this.label25.TabIndex = 88;
            this.label25.Text = "Avance";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Green;
            this.label19.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label19.Location = new System.Drawing.Point(655, 63);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(642, 23);
            this.label19.TabIndex = 84;
            this.label19.Text = "Avances por objetivo";
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Blue;
            this.label28.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label28.Location = new System.Drawing.Point(8, 63);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(642, 23);
            this.label28.TabIndex = 83;
            this.label28.Text = "Objetivos";
            // 
            // gridavance
            // 
            this.gridavance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridavance.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn2});
            this.gridavance.Location = new System.Drawing.Point(654, 93);
            this.gridavance.Margin = new System.Windows.Forms.Padding(2);
            this.gridavance.Name = "gridavance";
            this.gridavance.RowHeadersWidth = 51;
            this.gridavance.RowTemplate.Height = 24;
            this.gridavance.Size = new System.Drawing.Size(645, 122);
            this.gridavance.TabIndex = 1;
            this.gridavance.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridavance_CellClick);
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Seleccionar";
            this.dataGridViewImageColumn2.Image = global::test2.Properties.Resources.accept;
            this.dataGridViewImageColumn2.MinimumWidth = 6;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 125;
            // 
            // gridevalua
            // 
            this.gridevalua.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridevalua.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Seleccion});
            this.gridevalua.Location = new System.Drawing.Point(7, 91);
            this.gridevalua.Margin = new System.Windows.Forms.Padding(2);
            this.gridevalua.Name = "gridevalua";
            this.gridevalua.RowHeadersWidth = 51;
            this.gridevalua.RowTemplate.Height = 24;
            this.gridevalua.Size = new System.Drawing.Size(645, 122);
            this.gridevalua.TabIndex = 0;
            this.gridevalua.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridevalua_CellClick);
            // 
            // Seleccion
            // 
            this.Seleccion.HeaderText = "Seleccionar";
            this.Seleccion.Image = global::test2.Properties.Resources.accept;
            this.Seleccion.MinimumWidth = 6;
            this.Seleccion.Name = "Seleccion";
            this.Seleccion.Width = 125;
            // 
            // Proyectos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1424, 716);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.ttel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.noticket);
            this.Controls.Add(this.groupBox2);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Proyectos";
            this.Text = "Planta (Proyectos)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ocupado)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridusuarios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.foto)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_panel)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridgestion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridrespuestas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridavance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridevalua)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Created only 34 pixels high. button13_Click resizes it to full size when the objectives
        /// view is opened.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView gridevalua;
        private System.Windows.Forms.DataGridViewImageColumn Seleccion;
        private System.Windows.Forms.DataGridView gridavance;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker datefin;
        private System.Windows.Forms.DateTimePicker dateini;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox avance;
        private System.Windows.Forms.TextBox respuesta;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lobjeto;
        /// <summary>
        /// Holds the ID of the objective picked in gridevalua as text. It is converted with
        /// retornaentero64 wherever it goes into SQL.
        /// </summary>
        private System.Windows.Forms.Label noobjeto;
        private System.Windows.Forms.Button button14;
    }
}
