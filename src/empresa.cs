/*
 * Keeps user-access rows in the `accesos` table, and also holds smaller tools: a tiered price
 * calculator, an identity reseed, copying two catalog tables into another database, a test email
 * and a regimen list. Picking a row in gridusuarios fills the edit fields and calls permitions,
 * which loads the stored `permisos` text into permiso2; that text is then split back into checkbox
 * states, and modouser is set to "Modifica". The permission checkboxes call verificacheck, which
 * rebuilds permiso2 from scratch. The save menu then inserts when modouser is "Alta" or updates
 * when it is "Modifica", using permiso2 as the permission value. Most database calls build a
 * connection from milibreria.vserver and scope rows by milibreria.NickUser (`nickreporta`) or
 * milibreria.Usuario (`dirdata`).
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    public partial class empresa : Form
    {
        #region Methods

        /// <summary>
        /// Inserts an `accesos` row from the rfc, qpwd, directorio, addressserver, grupo and
        /// tipopoliza fields, with status fixed to 'Activo' and serie fixed to 'A'. No duplicate
        /// check is made here, unlike the save menu's "Alta" path.
        /// </summary>
        void button11_Click(object sender, EventArgs e)
        {
            string server = milibreria.vserver;
            string db = "C333417_consolida";
            // The connection string is "Server=" plus the configured server, then the decoded
            // fixed segment, then the database name, then a 300-second connect timeout. The same
            // pattern appears in existeusuario, the save menu and permitions.
            string strCad = "Server=" + server + Seguridad.decodifica("MQAxADgAMQA3ADAAMgAzADAAMgAwADIAMgAyADgAMAA2ADQAMQA0ADYAMQAzADYAMQAyADIAMQAzADQAMQAwADIAMQAwADIAMQAwADIAMQAwADQAMAA5ADgAMQAxADAAMQA5ADAAMgAyADQAMQA5ADQAMgAzADAAMQA5ADQAMgAxADIAMgAwADIAMgAzADAAMQAxADgAMQA2ADAAMQA5ADQAMgAzADAAMgAzADAAMgAzADgAMgAyADIAMgAyADgAMgAwADAAMQAyADIAMQA0ADgAMQA5ADQAMgAzADYAMgAxADAAMgAwADIAMgAyADgAMQAwADgAMAA5ADgAMQAxADgAMQAzADYAMQA5ADQAMgAzADIAMQA5ADQAMQA5ADYAMQA5ADQAMgAzADAAMgAwADIAMQAyADIA") + db + ";Connect Timeout=300;";
            SqlConnection cnn = new SqlConnection(strCad);
            string Q = "";
            Q = "insert into accesos(nick,pwd,dirdata,dominio,status,agrupacion,serie,tipolectura) values (@nick,@pwd,@dirdata,@dominio,'Activo',@agrupacion,'A',@tipolectura)";
            SqlCommand cmd = new SqlCommand(Q, cnn);
            cmd.Parameters.AddWithValue("@nick", rfc.Text);
            cmd.Parameters.AddWithValue("@pwd", qpwd.Text);
            cmd.Parameters.AddWithValue("@dirdata", directorio.Text);
            cmd.Parameters.AddWithValue("@dominio", addressserver.Text);
            cmd.Parameters.AddWithValue("@agrupacion", grupo.Text);
            cmd.Parameters.AddWithValue("@tipolectura", tipopoliza.Text);

            DataTable dt;
            // If the server can't be reached, the user sees a message and the insert is never
            // tried.
            try
            {    cnn.Open();}
            catch (Exception error)
            {    MessageBox.Show("existe un problema con la comunicacion del servidor 203.0.113.");
                return;}

            dt=new DataTable();
            try{
                // Insert errors, such as a key violation, are shown in full in a message box, and
                // the method goes on to close the connection.
                cmd.ExecuteNonQuery();}
            catch (Exception ex){
                MessageBox.Show(Convert.ToString(ex));}

            cnn.Close();
        }

        void checkBox13_CheckedChanged(object sender, EventArgs e)
        {
        	fillcheck();
        }

        void checkBox14_CheckedChanged(object sender, EventArgs e)
        {
            fillcheck();
        }

        /// <summary>
        /// Returns true when a row with the typed nick already exists under the current reporting
        /// user (NickUser, or "" when null). Any match counts, so one row is enough. The save menu
        /// uses this check to skip inserting a duplicate in "Alta" mode.
        /// </summary>
        bool existeusuario()
        {
            string server = milibreria.vserver;
            string db = "C333417_consolida";
            string strCad = "Server=" + server + Seguridad.decodifica("MQAxADgAMQA3ADAAMgAzADAAMgAwADIAMgAyADgAMAA2ADQAMQA0ADYAMQAzADYAMQAyADIAMQAzADQAMQAwADIAMQAwADIAMQAwADIAMQAwADQAMAA5ADgAMQAxADAAMQA5ADAAMgAyADQAMQA5ADQAMgAzADAAMQA5ADQAMgAxADIAMgAwADIAMgAzADAAMQAxADgAMQA2ADAAMQA5ADQAMgAzADAAMgAzADAAMgAzADgAMgAyADIAMgAyADgAMgAwADAAMQAyADIAMQA0ADgAMQA5ADQAMgAzADYAMgAxADAAMgAwADIAMgAyADgAMQAwADgAMAA5ADgAMQAxADgAMQAzADYAMQA5ADQAMgAzADIAMQA5ADQAMQA5ADYAMQA5ADQAMgAzADAAMgAwADIAMQAyADIA") + db + ";Connect Timeout=300;";
            SqlConnection cnn = new SqlConnection(strCad);
            string Q = "";
            Q = "select * from accesos where nickreporta=@nickreporta and nick=@nick";
            SqlCommand cmd = new SqlCommand(Q, cnn);
            // A null NickUser is sent as an empty string, so the lookup then matches only rows
            // whose nickreporta is ''.
            cmd.Parameters.AddWithValue("@nickreporta", milibreria.NickUser ?? "");
            cmd.Parameters.AddWithValue("@nick", nicklocal.Text);

            DataTable dt;
            try
            {
                cnn.Open();
            }
            catch (Exception error)
            {
                MessageBox.Show("existe un problema con la comunicacion del servidor 203.0.113.");
                // A connection failure is reported as "user not found", so the caller may go on to
                // insert.
                return false;
            }

            dt = new DataTable();
            try
            {
                SqlDataReader dr = cmd.ExecuteReader();
                // DataTable.Load reads the whole result set, so Rows.Count is the full number of
                // matches.
                dt.Load(dr);
                if(dt.Rows.Count>0)
                {
                    cnn.Close();
                    dt.Dispose();
                    return true;
                }else
                    return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Convert.ToString(ex));
                cnn.Close();
                dt.Dispose();
                // A query failure also returns false after showing the exception text.
                return false;
            }

        }

        /// <summary>
        /// Saves the user being edited, and the value of modouser picks the path. With "Alta", a
        /// new row is inserted only when existeusuario finds no match; if one is found, nothing is
        /// written and no message is shown. With "Modifica", the row matching Usuario and the nick
        /// is updated. With any other value, neither query runs, and the editor group is just
        /// hidden.
        /// </summary>
        void grabarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both the user name and the password must be filled in before anything is sent to the
            // server.
            if(nicklocal.Text.Length==0)
            {
                MessageBox.Show("Cuidado escribe el nombre de usuario");
                return;
            }
            if (pwdlocal.Text.Length == 0)
            {
                MessageBox.Show("Cuidado escribe el nombre de usuario");
                return;
            }


            string server = milibreria.vserver;
            string db = "C333417_consolida";
            string strCad = "Server=" + server + Seguridad.decodifica("MQAxADgAMQA3ADAAMgAzADAAMgAwADIAMgAyADgAMAA2ADQAMQA0ADYAMQAzADYAMQAyADIAMQAzADQAMQAwADIAMQAwADIAMQAwADIAMQAwADQAMAA5ADgAMQAxADAAMQA5ADAAMgAyADQAMQA5ADQAMgAzADAAMQA5ADQAMgAxADIAMgAwADIAMgAzADAAMQAxADgAMQA2ADAAMQA5ADQAMgAzADAAMgAzADAAMgAzADgAMgAyADIAMgAyADgAMgAwADAAMQAyADIAMQA0ADgAMQA5ADQAMgAzADYAMgAxADAAMgAwADIAMgAyADgAMQAwADgAMAA5ADgAMQAxADgAMQAzADYAMQA5ADQAMgAzADIAMQA5ADQAMQA5ADYAMQA5ADQAMgAzADAAMgAwADIAMQAyADIA") + db + ";Connect Timeout=300;";
            SqlConnection cnn = new SqlConnection(strCad);
            string vctacon = "";

            // The account text is read twice; the insert uses cuentacontable and the update uses
            // vctacon, but both hold the same value.
            vctacon = cboctabanco.Text;
            string Q = "";
            string cuentacontable = cboctabanco.Text;

            if (modouser.Text == "Alta")
            {
                if (!existeusuario())
                {
                    // A new user always gets status 'Activo' and tipolectura 'PA'. dirdata takes
                    // the current Usuario and dominio takes the current connection text, so the
                    // row is tied to the signed-in context and not to fields on the form.
                    Q = "insert into accesos(nick,pwd,sucursal,nombre,status,nickreporta,dirdata,dominio,permisos,serie,departamento,direccion,colonia,ciudad,estado,cp,telefonos,cuenta,tipolectura,descxptovta,emailuser) values (@nick,@pwd,@sucursal,@nombre,'Activo',@nickreporta,@dirdata,@dominio,@permisos,@serie,@departamento,@direccion,@colonia,@ciudad,@estado,@cp,@telefonos,@cuenta,'PA',@descxptovta,@emailuser)";
                    SqlCommand cmd = new SqlCommand(Q, cnn);
                    cmd.Parameters.AddWithValue("@nick", nicklocal.Text);
                    cmd.Parameters.AddWithValue("@pwd", pwdlocal.Text);
                    cmd.Parameters.AddWithValue("@sucursal", sucursal.Text);
                    cmd.Parameters.AddWithValue("@nombre", nombre.Text);
                    cmd.Parameters.AddWithValue("@nickreporta", milibreria.NickUser ?? "");
                    cmd.Parameters.AddWithValue("@dirdata", milibreria.Usuario ?? "");
                    cmd.Parameters.AddWithValue("@dominio", milibreria.strCadConexion ?? "");
                    // permiso2 holds the 26-character code built by verificacheck, or the stored
                    // value loaded by permitions.
                    cmd.Parameters.AddWithValue("@permisos", permiso2.Text);
                    cmd.Parameters.AddWithValue("@serie", serie.Text);
                    cmd.Parameters.AddWithValue("@departamento", deptos.Text);
                    cmd.Parameters.AddWithValue("@direccion", textBox2.Text);
                    cmd.Parameters.AddWithValue("@colonia", textBox3.Text);
                    cmd.Parameters.AddWithValue("@ciudad", textBox4.Text);
                    cmd.Parameters.AddWithValue("@estado", cboedo2.Text);
                    cmd.Parameters.AddWithValue("@cp", textBox5.Text);
                    cmd.Parameters.AddWithValue("@telefonos", textBox6.Text);
                    cmd.Parameters.AddWithValue("@cuenta", cuentacontable);
                    cmd.Parameters.AddWithValue("@descxptovta", cbodesalm2.Text);
                    cmd.Parameters.AddWithValue("@emailuser", emailuser.Text);

                    DataTable dt;
                    try
                    {
                        cnn.Open();
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show("existe un problema con la comunicacion del servidor 203.0.113.");
                        return;
                    }

                    dt = new DataTable();
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Convert.ToString(ex));
                    }

                    // This confirmation appears whether or not the insert above raised an error.
                    MessageBox.Show("informacion almacenada");
                }
            }

            if (modouser.Text == "Modifica")
            {
                string id = "";
                // A ticked checkBox25 marks the user as 'Baja'; unticked puts the user back to
                // 'Activo'.
                if (checkBox25.Checked)
                {
                    id = "Baja";
                }
                else
                {
                    id = "Activo";
                }
                // The WHERE clause matches on dirdata and nick, so only the edited user's row
                // within the current Usuario's data is changed. The nick, name and serie columns
                // are not in the SET list, so they can't be changed here.
                Q = "update accesos set pwd=@pwd,permisos=@permisos,status=@status,direccion=@direccion,colonia=@colonia,ciudad=@ciudad,estado=@estado,cp=@cp,telefonos=@telefonos,cuenta=@cuenta,tipolectura='PA',descxptovta=@descxptovta,emailuser=@emailuser,sucursal=@sucursal,departamento=@departamento where dirdata=@dirdata and nick=@nick";
                SqlCommand cmd = new SqlCommand(Q, cnn);
                cmd.Parameters.AddWithValue("@pwd", pwdlocal.Text);
                cmd.Parameters.AddWithValue("@permisos", permiso2.Text);
                cmd.Parameters.AddWithValue("@status", id);
                cmd.Parameters.AddWithValue("@direccion", textBox2.Text);
                cmd.Parameters.AddWithValue("@colonia", textBox3.Text);
                cmd.Parameters.AddWithValue("@ciudad", textBox4.Text);
                cmd.Parameters.AddWithValue("@estado", cboedo2.Text);
                cmd.Parameters.AddWithValue("@cp", textBox5.Text);
                cmd.Parameters.AddWithValue("@telefonos", textBox6.Text);
                cmd.Parameters.AddWithValue("@cuenta", vctacon);
                cmd.Parameters.AddWithValue("@descxptovta", cbodesalm2.Text);
                cmd.Parameters.AddWithValue("@emailuser", emailuser.Text);
                cmd.Parameters.AddWithValue("@sucursal", sucursal.Text);
                cmd.Parameters.AddWithValue("@departamento", deptos.Text);
                // This must equal the dirdata stored at insert time (Usuario then); otherwise no
                // row matches and the update changes nothing, with no error.
                cmd.Parameters.AddWithValue("@dirdata", milibreria.Usuario ?? "");
                cmd.Parameters.AddWithValue("@nick", nicklocal.Text);
                DataTable dt;
                try
                {
                    cnn.Open();
                }
                catch (Exception error)
                {
                    MessageBox.Show("existe un problema con la comunicacion del servidor 203.0.113.");
                    return;
                }

                dt = new DataTable();
                try
                {
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("Cambio realizado");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Convert.ToString(ex));
                }
            }
            // The editor is hidden after every save attempt, including failed ones.
            groupBox1.Visible = false;
            cnn.Close();
        }

        /// <summary>
        /// Starts a new user: switches the editor to insert mode, and builds a fresh permission
        /// code from the checkboxes as they stand now.
        /// </summary>
        void cuentasCOntablesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            modouser.Text = "Alta";
            permiso2.Text = "";
            verificacheck();
            groupBox1.Visible = true;
        }

        /// <summary>
        /// Turns the permission checkboxes into a 26-character code of '1' (granted) and '2' (not
        /// granted), in a fixed order. Index 0 is checkBox1, 1 is checkBox2, 2 is checkBox15, 4 is
        /// checkBox17, 6 to 10 are checkBox19 to checkBox23, 14 is checkBox30, 15 is checkBox35, 17
        /// is checkBox29, 18 is checkBox28, 19 is checkBox27 and 20 is checkBox16. Indexes 3, 5, 11
        /// to 13, 16 and 21 to 25 are always '2'. Example: with only checkBox1 and checkBox30
        /// ticked, the result is '1', thirteen '2's, '1', then eleven '2's.
        /// </summary>
        void verificacheck(){
            string c1="";
            c1=permiso2.Text;

            // The first character sets c1 outright, so the code depends only on the checkbox
            // states and not on what permiso2 held before.
            if(checkBox1.Checked)
                 c1 = "1";
            else
                c1 = "2";

            if(checkBox2.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            if(checkBox15.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            // Fixed filler at index 3, which keeps the later positions where the grid-click
            // decoder expects them.
            c1 =c1+ "2";
            if(checkBox17.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            // Fixed '2' at index 5; the grid-click decoder reads this position into checkBox18,
            // which is not read here.
            c1 =c1+ "2";

	        if(checkBox19.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            if(checkBox20.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            if(checkBox21.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            if(checkBox22.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            if(checkBox23.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            // Indexes 11, 12 and 13 are always '2'.
            c1 =c1+ "2";
            c1 =c1+ "2";
            c1 =c1+ "2";

            if(checkBox30.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            if (checkBox35.Checked)
                c1 = c1 + "1";
            else
                c1 = c1 + "2";

	        // Index 16 is always '2'.
	        c1 =c1+ "2";

            if(checkBox29.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            if(checkBox28.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            if(checkBox27.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

            // checkBox16 is written last (index 20), and the decoder reads it from index 20 for
            // that reason, not from index 3.
            if(checkBox16.Checked)
                 c1 =c1+ "1";
            else
                c1=c1+"2";

	        // The five trailing '2's fill indexes 21 to 25, giving a total length of 26.
	        permiso2.Text = c1+"22222";
        }
        /// <summary>
        /// Each permission checkbox rebuilds the whole code, so permiso2 follows the boxes after
        /// every single change.
        /// </summary>
        void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();

        }

        void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox15_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox16_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox17_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox18_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox19_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox20_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox21_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox22_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox23_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        /// <summary>
        /// The extra handler names point to the same rebuild, so whichever handler the designer
        /// wires, the result is the same.
        /// </summary>
        void checkBox18_CheckedChanged_1(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox21_CheckedChanged_1(object sender, EventArgs e)
        {
            verificacheck();
        }

        /// <summary>
        /// Loads the `permisos` text of the user with this nick into permiso2. The lookup is by
        /// nick only, with no reporting-user filter, and when several rows match, the first
        /// returned is used.
        /// </summary>
        void permitions(string quser)
        {
            string server = milibreria.vserver;
            string db = "C333417_consolida";
            string strCad = "Server=" + server + Seguridad.decodifica("MQAxADgAMQA3ADAAMgAzADAAMgAwADIAMgAyADgAMAA2ADQAMQA0ADYAMQAzADYAMQAyADIAMQAzADQAMQAwADIAMQAwADIAMQAwADIAMQAwADQAMAA5ADgAMQAxADAAMQA5ADAAMgAyADQAMQA5ADQAMgAzADAAMQA5ADQAMgAxADIAMgAwADIAMgAzADAAMQAxADgAMQA2ADAAMQA5ADQAMgAzADAAMgAzADAAMgAzADgAMgAyADIAMgAyADgAMgAwADAAMQAyADIAMQA0ADgAMQA5ADQAMgAzADYAMgAxADAAMgAwADIAMgAyADgAMQAwADgAMAA5ADgAMQAxADgAMQAzADYAMQA5ADQAMgAzADIAMQA5ADQAMQA5ADYAMQA5ADQAMgAzADAAMgAwADIAMQAyADIA") + db + ";Connect Timeout=300;";
            SqlConnection cnn = new SqlConnection(strCad);
            string Q = "";
            Q = "SELECT consecutivo,nick,pwd,nombre,status,dirdata,permisos,cuenta FROM accesos where nick=@nick";
            SqlCommand cmd = new SqlCommand(Q, cnn);
            // A null nick is sent as an empty string.
            cmd.Parameters.AddWithValue("@nick", quser ?? "");

            DataTable dt;
            try
            {
                cnn.Open();
            }
            catch (Exception error)
            {
                MessageBox.Show("existe un problema con la comunicacion del servidor 203.0.113.");
                return;
            }

            dt = new DataTable();
            // permiso2 is cleared first, so when no row is found or the query fails, the caller
            // sees an empty code and clears every permission box.
            permiso2.Text="";
            try
            {
                SqlDataReader dr = cmd.ExecuteReader();
                dt.Load(dr);
                if (dt.Rows.Count > 0)
                {
                    permiso2.Text = dt.Rows[0]["permisos"].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Convert.ToString(ex));
            }
            cnn.Close();
            dt.Dispose();
        }

        /// <summary>
        /// Copies the clicked row of the user grid into the editor, loads that user's stored
        /// permission code and turns it into checkbox states, then switches to update mode. The
        /// grid columns must include every name read here, or the indexer throws.
        /// </summary>
        void gridusuarios_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            nicklocal.Text=gridusuarios.CurrentRow.Cells["nick"].EditedFormattedValue.ToString();
            pwdlocal.Text = gridusuarios.CurrentRow.Cells["pwd"].EditedFormattedValue.ToString();
            deptos.Text = gridusuarios.CurrentRow.Cells["departamento"].EditedFormattedValue.ToString();
            cbodesalm2.Text = gridusuarios.CurrentRow.Cells["descxptovta"].EditedFormattedValue.ToString();
            
            nombre.Text=gridusuarios.CurrentRow.Cells["nombre"].EditedFormattedValue.ToString();
            sucursal.Text = gridusuarios.CurrentRow.Cells["sucursal"].EditedFormattedValue.ToString();
            serie.Text=gridusuarios.CurrentRow.Cells["serie"].EditedFormattedValue.ToString();
            emailuser.Text = gridusuarios.CurrentRow.Cells["emailuser"].EditedFormattedValue.ToString();
            // This must run before the code below is split, because it replaces permiso2 with the
            // stored value for this nick.
            permitions(nicklocal.Text);
            cboctabanco.Text=gridusuarios.CurrentRow.Cells["cuenta"].EditedFormattedValue.ToString();

            string c4="";
            c4=permiso2.Text;
            // Codes of 10 characters or fewer (such as the empty string left when no row is found)
            // clear every box. Longer codes are read at the positions verificacheck writes.
            // Positions 14 to 20 are read only when the code is long enough to hold them, so a
            // short stored code leaves those boxes as they were.
            if (c4.Length > 10)
            {

                if (c4[0] == '1') checkBox1.Checked = true; else checkBox1.Checked = false;
                if (c4[1] == '1') checkBox2.Checked = true; else checkBox2.Checked = false;
                if (c4[2] == '1') checkBox15.Checked = true; else checkBox15.Checked = false;
                // checkBox16 is read from index 20 and only when the code has at least 21
                // characters; otherwise it is cleared.
                if (c4.Length > 20 && c4[20] == '1') checkBox16.Checked = true; else checkBox16.Checked = false;
                if (c4[4] == '1') checkBox17.Checked = true; else checkBox17.Checked = false;
                // Index 5 drives checkBox18, but verificacheck writes a fixed '2' there, so only a
                // stored code with '1' at index 5 ticks it.
                if (c4[5] == '1') checkBox18.Checked = true; else checkBox18.Checked = false;
                if (c4[6] == '1') checkBox19.Checked = true; else checkBox19.Checked = false;
                if (c4[7] == '1') checkBox20.Checked = true; else checkBox20.Checked = false;
                if (c4[8] == '1') checkBox21.Checked = true; else checkBox21.Checked = false;
                if (c4[9] == '1') checkBox22.Checked = true; else checkBox22.Checked = false;
                if (c4[10] == '1') checkBox23.Checked = true; else checkBox23.Checked = false;
            	if(c4.Length>19)
            		if(c4[19]=='1') checkBox27.Checked=true; else checkBox27.Checked=false;
                if (c4.Length > 18)
                    if (c4[18] == '1') checkBox28.Checked = true; else checkBox28.Checked = false;
                if (c4.Length > 17)
                    if (c4[17] == '1') checkBox29.Checked = true; else checkBox29.Checked = false;
            	// The guard needs at least 16 characters, and index 14 is then read for
            	// checkBox30.
            	if(c4.Length>15)
	            	if(c4[14]=='1') checkBox30.Checked=true; else checkBox30.Checked=false;
                if (c4.Length > 15)
                    if (c4[15] == '1') checkBox35.Checked = true; else checkBox35.Checked = false;

            }else
            {
                checkBox1.Checked = false;
                checkBox2.Checked = false;
                checkBox15.Checked = false;
                checkBox16.Checked = false;
                checkBox17.Checked = false;
                checkBox18.Checked = false;
                checkBox19.Checked = false;
                checkBox20.Checked = false;
                checkBox21.Checked = false;
                checkBox22.Checked = false;
                checkBox23.Checked = false;
                checkBox27.Checked = false;
                checkBox28.Checked = false;
                checkBox29.Checked = false;
                checkBox30.Checked = false;
                checkBox35.Checked = false;
            }
            // Switching to "Modifica" makes the save menu run the update path for this nick.
            modouser.Text = "Modifica";
            groupBox1.Visible = true;

            textBox2.Text=gridusuarios.CurrentRow.Cells["direccion"].EditedFormattedValue.ToString();
            textBox3.Text=gridusuarios.CurrentRow.Cells["colonia"].EditedFormattedValue.ToString();
            textBox4.Text=gridusuarios.CurrentRow.Cells["ciudad"].EditedFormattedValue.ToString();
            cboedo2.Text =gridusuarios.CurrentRow.Cells["estado"].EditedFormattedValue.ToString();
            textBox5.Text=gridusuarios.CurrentRow.Cells["cp"].EditedFormattedValue.ToString();
            textBox6.Text=gridusuarios.CurrentRow.Cells["telefonos"].EditedFormattedValue.ToString();
            cbodesalm2.Enabled = true;
        }
        /// <summary>
        /// Fills the user grid with every access row whose nickreporta equals the current NickUser.
        /// Single quotes in the name are doubled so the value stays inside the SQL literal.
        /// </summary>
        void whouser()
        {
            DataTable dt = new DataTable();
            dt=milibreria.readdataset2("SELECT consecutivo,nick,pwd,nombre,status,dirdata,sucursal,serie,departamento,direccion,colonia,ciudad,estado,cp,telefonos,cuenta,descxptovta,emailuser FROM accesos where nickreporta='"+(milibreria.NickUser ?? "").Replace("'", "''")+"'", "accesos",2);
            gridusuarios.DataSource=dt;
            dt.Dispose();
        }
        /// <summary>
        /// After a Yes, deletes the access row matching the nick in the editor and the current
        /// reporting user, then reloads the grid so the removed user disappears from it.
        /// </summary>
        void cancelarFacturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult answer = MessageBox.Show("ELIMINAR EL USUARIO", "CUIDADO",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer==System.Windows.Forms.DialogResult.Yes)
            {

                // Both values have their single quotes doubled. The delete is limited to rows
                // reported by the current user, so users under other reporting users can't be
                // removed from here.
                milibreria.actualiza2("delete accesos where nick='" + nicklocal.Text.Replace("'", "''") + "'  and nickreporta='" + (milibreria.NickUser ?? "").Replace("'", "''") + "'", "accesos", 2);
                MessageBox.Show("registro borrado");
                whouser();
            }
        }

        /// <summary>
        /// Copies every row of the `metodopago` and `monedas` tables (read through
        /// milibreria.readdataset) into the same tables of the "administracion" database. That
        /// server is named by the "servidoradministracion" app setting. Nothing runs unless the
        /// typed password equals milibreria.pwdtransferenciadatos.
        /// </summary>
        void button2_Click(object sender, EventArgs e)
        {
            string cuentapassword = "";
            // The dialog result is not used; only the text left in cuentapassword decides whether
            // the transfer runs.
            if (milibreria.InputBox("Passowrd Para","TRANSFERENCIA DE DATOS ENTRE BASES DE DATOS", ref cuentapassword, false)==DialogResult.OK)			{
			}
            if(cuentapassword==milibreria.pwdtransferenciadatos)
            {
                string server = System.Configuration.ConfigurationManager.AppSettings["servidoradministracion"];
                string db="administracion";
                string strCad="Server=" + server + ";User ID=<db-user>;Password=<db-password>;Database=" + db + ";Connect Timeout=300;";
                SqlConnection cnn = new SqlConnection(strCad);
                string Q = "";
                SqlCommand cmd;
                DataTable dt;

                try{
                    cnn.Open();}
                catch (Exception error){
                    MessageBox.Show("existe un problema con la comunicacion del servidor 203.0.113.");
                    return;}

                dt=new DataTable();
                int totreg=0;

	            dt = milibreria.readdataset("select * from metodopago ", "metodopago");
	            totreg=0;
	            for(;totreg<dt.Rows.Count;totreg++)
	            {
	            	// Rows are inserted one at a time, and every value goes through ToString. A
	            	// failed row (for example a duplicate id already in the target) shows its
	            	// error and the loop moves on to the next row.
	            	Q="insert into metodopago(id,descripcion) values(@id,@descripcion)";
                    cmd = new SqlCommand(Q, cnn);
                    cmd.Parameters.AddWithValue("@id", dt.Rows[totreg]["id"].ToString());
                    cmd.Parameters.AddWithValue("@descripcion", dt.Rows[totreg]["descripcion"].ToString());
                    try{
                        cmd.ExecuteNonQuery();}
                    catch (Exception ex){
                        MessageBox.Show(Convert.ToString(ex));}
	            }
	            dt.Dispose();

	            // Currency rows are copied after payment methods on the same open connection.
	            dt = milibreria.readdataset("select * from monedas ", "monedas");
	            totreg=0;
	            for(;totreg<dt.Rows.Count;totreg++)
	            {
	            	Q="insert into monedas(nom,nommoneda) values(@nom,@nommoneda)";
                    cmd = new SqlCommand(Q, cnn);
                    cmd.Parameters.AddWithValue("@nom", dt.Rows[totreg]["nom"].ToString());
                    cmd.Parameters.AddWithValue("@nommoneda", dt.Rows[totreg]["nommoneda"].ToString());
                    try{
                        cmd.ExecuteNonQuery();}
                    catch (Exception ex){
                        MessageBox.Show(Convert.ToString(ex));}
	            }
	            dt.Dispose();

                MessageBox.Show("terminada transferencia");
                cnn.Close();
            }

        }

        void checkBox24_CheckedChanged(object sender, EventArgs e)
        {
        	fillcheck();
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so every row in `versiones` gets the typed version.
        /// Quotes are doubled so the text stays one literal.
        /// </summary>
        void buttonversion_Click(object sender, EventArgs e)
        {
            milibreria.actualiza("update versiones set version='" + version.Text.Replace("'", "''") + "'","version");
            MessageBox.Show ("listo...");
        }

        /// <summary>
        /// Shows the current connection text in addressserver, but only when the typed password
        /// equals milibreria.pwdconexion. button11 stores addressserver's text as the new row's
        /// dominio.
        /// </summary>
        void verDireccionToolStripMenuItem_Click(object sender, EventArgs e)
        {
           string cuentapassword = "";
            if (milibreria.InputBox("Password", "What is the magic word?", ref cuentapassword, true)==DialogResult.OK)
            {
                if(cuentapassword==milibreria.pwdconexion)
                {
	                addressserver.Visible=true;
	                addressserver.Text=milibreria.strCadConexion;
	            }
            }
        }

        void checkBox26_CheckedChanged(object sender, EventArgs e)
        {
        	fillcheck();
        }

        void checkBox27_CheckedChanged(object sender, EventArgs e)
        {
        	verificacheck();
        }

        void checkBox28_CheckedChanged(object sender, EventArgs e)
        {
        	verificacheck();
        }

        void checkBox29_CheckedChanged(object sender, EventArgs e)
        {
        	verificacheck();
        }

        void checkBox30_CheckedChanged(object sender, EventArgs e)
        {
        	verificacheck();
        }

        void checkBox32_CheckedChanged(object sender, EventArgs e)
        {
        	fillcheck();
        }

        void checkBox33_CheckedChanged(object sender, EventArgs e)
        {
        	fillcheck();
        }

        /// <summary>
        /// Fills the editor from the other user grid and switches to update mode. This does not
        /// call permitions or touch the checkboxes, so a save from here writes whatever permission
        /// code permiso2 already holds.
        /// </summary>
        void gridlosuser_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        	nicklocal.Text = gridlosuser.CurrentRow.Cells["nick"].EditedFormattedValue.ToString();
            pwdlocal.Text = gridlosuser.CurrentRow.Cells["pwd"].EditedFormattedValue.ToString();
            serie.Text = gridlosuser.CurrentRow.Cells["serie"].EditedFormattedValue.ToString();
            nombre.Text = gridlosuser.CurrentRow.Cells["nombre"].EditedFormattedValue.ToString();
            sucursal.Text = gridlosuser.CurrentRow.Cells["sucursal"].EditedFormattedValue.ToString();
            deptos.Text = gridlosuser.CurrentRow.Cells["departamento"].EditedFormattedValue.ToString();
            modouser.Text="Modifica";
            textBox2.Text = gridlosuser.CurrentRow.Cells["direccion"].EditedFormattedValue.ToString();
            textBox3.Text = gridlosuser.CurrentRow.Cells["colonia"].EditedFormattedValue.ToString();
            textBox4.Text = gridlosuser.CurrentRow.Cells["ciudad"].EditedFormattedValue.ToString();
            cboedo2.Text = gridlosuser.CurrentRow.Cells["estado"].EditedFormattedValue.ToString();
            textBox5.Text = gridlosuser.CurrentRow.Cells["cp"].EditedFormattedValue.ToString();
            textBox6.Text = gridlosuser.CurrentRow.Cells["telefonos"].EditedFormattedValue.ToString();
            cboctabanco.Text = gridlosuser.CurrentRow.Cells["cuenta"].EditedFormattedValue.ToString();
            cbodesalm2.Text = gridlosuser.CurrentRow.Cells["descxptovta"].EditedFormattedValue.ToString();
            emailuser.Text = gridlosuser.CurrentRow.Cells["emailuser"].EditedFormattedValue.ToString();
    	    groupBox1.Visible=true;
        }

        void button4_Click(object sender, EventArgs e)
        {
        	groupBox1.Visible=false;
        }

        void checkBox34_CheckedChanged(object sender, EventArgs e)
        {
            fillcheck();
        }

        void checkBox35_CheckedChanged(object sender, EventArgs e)
        {
            verificacheck();
        }

        void checkBox36_CheckedChanged(object sender, EventArgs e)
        {
            fillcheck();
        }

        /// <summary>
        /// Copies the chosen account into qctaes when the account box loses focus.
        /// </summary>
        void cboctabanco_Leave(object sender, EventArgs e)
        {
        	qctaes.Text=cboctabanco.Text;
        }

        /// <summary>
        /// Opens the price panel and works out the total for the quantity already in textBox8.
        /// </summary>
        void button12_Click(object sender, EventArgs e)
        {
            groupBox8.Visible = true;

            calculatimbre();
        }

        /// <summary>
        /// Prices the quantity in textBox8 by tier, writing quantity times the tier rate into
        /// textBox9. The rate is 4 for 1 to 100, 3 for 101 to 500, 2.5 for 501 to 1500, 2 for 1501
        /// to 5000 and 1.5 for 5001 to 10000. Example: 200 gives 600, and 501 gives 1252.5
        /// (formatted with the current culture's decimal separator). The ranges don't overlap, so
        /// at most one line assigns. A quantity of 0 or below, or above 10000, leaves textBox9
        /// unchanged.
        /// </summary>
        void calculatimbre()
        {
            //calcula timbrado
            int totimbres = milibreria.retornaentero(textBox8.Text);

            if (totimbres >= 1 && totimbres <= 100)
                textBox9.Text = (totimbres * 4).ToString();
            if (totimbres >= 101 && totimbres <= 500)
                textBox9.Text = (totimbres * 3).ToString();
            if (totimbres >= 501 && totimbres <= 1500)
                textBox9.Text = (totimbres * 2.5).ToString();
            if (totimbres >= 1501 && totimbres <= 5000)
                textBox9.Text = (totimbres * 2).ToString();
            if (totimbres >= 5001 && totimbres <= 10000)
                textBox9.Text = (totimbres * 1.5).ToString();
        }

        /// <summary>
        /// Recalculates whenever the quantity box loses focus, so the total follows edits without
        /// pressing the button again.
        /// </summary>
        void textBox8_Leave(object sender, EventArgs e)
        {
            calculatimbre();
        }

        void button13_Click(object sender, EventArgs e)
        {
            groupBox8.Visible = false;
        }

        void button14_Click(object sender, EventArgs e)
        {
            groupBox9.Visible = true;
        }

        void button15_Click(object sender, EventArgs e)
        {
            groupBox9.Visible = false;
        }

        /// <summary>
        /// Resets the identity counter of the table named in tablafac to a number the user enters.
        /// SQL Server's DBCC CHECKIDENT with RESEED sets the table's current identity value to that
        /// number, which moves where new invoice numbers start. The steps require a table name,
        /// then the access word "Change", then a number other than zero.
        /// </summary>
        void button16_Click(object sender, EventArgs e)
        {
            if(tablafac.Text.Length==0)
            {
                MessageBox.Show("Cuidado primero selecciona la empresa para determinar el cambio!");
                return;
            }

            string cuentapassword = "";
            if (milibreria.InputBox("Password de Acceso", "Password", ref cuentapassword, true) == DialogResult.OK)			{
            }
            if (cuentapassword == "Change")
            {
                // The prompt starts with "1" filled in; a value that converts to 0 is rejected as
                // non-numeric.
                cuentapassword = "1";
                if (milibreria.InputBox("Numero en el que inicia las facturacion", "Numero a Iniciar", ref cuentapassword, false) == DialogResult.OK)
                {
                }
                if(milibreria.retornaentero64(cuentapassword) == 0)
                {
                    MessageBox.Show("Cuidado  deberas de escribir un valor numerico!");
                    return;
                }

                DataTable dt=new DataTable();

                // The table name has its quotes doubled, and the seed is the converted 64-bit
                // value, so only digits reach the statement.
                string vcad = "DBCC CHECKIDENT ('" + tablafac.Text.Replace("'", "''")+"', RESEED, "+milibreria.retornaentero64(cuentapassword).ToString()+")";
                dt= milibreria.readdataset(vcad, tablafac.Text);
                MessageBox.Show("termino");
                dt.Dispose();
            }

        }

        /// <summary>
        /// Sends a fixed test message using the SMTP host, user and password typed on the form, on
        /// port 25 without SSL. Success or failure is shown to the user, and the failure message
        /// includes the company in use.
        /// </summary>
        void otroemail()
        {

            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage("user@mail.example", "user@mail.example");
            mail.Subject = "Demo";
            mail.Body = "EJEMPLO";
            mail.IsBodyHtml = true;
            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
            smtp.Host = thost.Text;
            smtp.Port = 25;
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = new System.Net.NetworkCredential(emailsmtp.Text, pwdsmtp.Text);
            // ServicePointManager.SecurityProtocol is process-wide, so this TLS 1.2 setting also
            // applies to every later connection the program makes through that stack.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            smtp.EnableSsl = false;
            try
            {
                smtp.Send(mail);
                MessageBox.Show("Mensaje enviado satisfactoriamente");
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR: "+ex.Message+" "+milibreria.EmpresaEnUso);
            }
        }

        void button18_Click(object sender, EventArgs e)
        {
            otroemail();
        }

        /// <summary>
        /// Same check as the "ver dirección" menu: the right pwdconexion reveals the connection
        /// text in addressserver.
        /// </summary>
        void button17_Click(object sender, EventArgs e)
        {
            string cuentapassword = "";
            if (milibreria.InputBox("Password", "What is the magic word?", ref cuentapassword, true) == DialogResult.OK)
            {
                if (cuentapassword == milibreria.pwdconexion)
                {
                    addressserver.Visible = true;
                    addressserver.Text = milibreria.strCadConexion;
                }
            }
        }

      
        /// <summary>
        /// Shows the help panel at a fixed size of 796 by 501 pixels.
        /// </summary>
        void button19_Click(object sender, EventArgs e)
        {
            panel2.Visible = true;
            panel2.Size = new Size(796, 501);
        }

        void treeView1_MouseClick(object sender, MouseEventArgs e)
        {
        }

      
        void button20_Click(object sender, EventArgs e)
        {
            panel2.Visible = false;
        }

        /// <summary>
        /// Opens the email setup manual with the system's default handler when the "Configurar
        /// Email" node is clicked; the node text must match exactly, including case.
        /// </summary>
        void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Text != null)
            {
                if (e.Node.Text == "Configurar Email")
                {
                    System.Diagnostics.Process.Start("http://www.docs.example/manual/ConfiguracionEmail.pdf");
                }
                if (e.Node.Text == "Configurar Usuario")
                {
                }
            }

        }

        /// <summary>
        /// Explains the vacation-table option.
        /// </summary>
        void button21_Click(object sender, EventArgs e)
        {
            MessageBox.Show("la opcion de preguntar la tabla de vacaciones, esto permite que al entrar al modulo de nomina "+
                            "el sistema, verificara si los empleados contienen los dias de acuerdo con la tabla de impuestos "+
                            "del 2023.");
        }

        /// <summary>
        /// Adds the chosen regimen's display text and selected value as a new row of dtregimen, in
        /// that column order, and rebinds the grid so the row shows. A regimen must be selected,
        /// because ToString on a null SelectedValue throws.
        /// </summary>
        void button22_Click(object sender, EventArgs e)
        {

            dtregimen.Rows.Add(new object[] { regimen.Text, regimen.SelectedValue.ToString() });
            gridregimen.DataSource = dtregimen;
            gridregimen.Refresh();


        }

        /// <summary>
        /// Standard Windows Forms disposal: the designer's components container is released only on
        /// an explicit Dispose, not when called from a finalizer. The base form then releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
