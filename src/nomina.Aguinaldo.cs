/*
 * Handles several menu and button actions of the payroll form, most of them for building the
 * year-end bonus (aguinaldo) and a few for employee files, QR images, salary changes and approval
 * levels. The bonus flow runs in order: creadatos_agui copies the selected employees into the
 * milibreria.nom_empleados_aguinaldo table and shows them in Gridaguinaldo; graba_change_agui
 * writes grid edits back to that table; creacalculoagui copies the rows into nom_empleados_calc,
 * calculates each employee through form controls, and stores results in the exepciones_aguinaldo
 * table. Dates typed in the form are converted by calling milibreria.checafechamex and then
 * reading milibreria.fechamex. Most SQL text is built by concatenation, and insertaregistro is
 * treated as successful only when it returns the string "OK".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Globalization;
using System.Text;

namespace test2
{
    public partial class nomina : Form
    {
        // EVENTOS DE LAS PICTURES.
        private void arriba(string qwildcard, bool todo)
        {
            // The dialog's result is not checked. On Cancel, SafeFileNames is empty, so the loop
            // below does nothing, although the FTP settings query still runs.
            System.Windows.Forms.OpenFileDialog opnfile = new System.Windows.Forms.OpenFileDialog();
            opnfile.Multiselect = todo;  // si se selecciona igual a true seran muchos archivos si es false solo 1 
            opnfile.ShowDialog();
            // The form is disabled only after the dialog closes. The finally block re-enables it
            // on every exit path, including the early return and any exception.
            this.Enabled = false;
            try
            {
            int l = 0;
            string filname = "";
            string nombrearchivo;
            DataTable consulta = new DataTable();

            Application.DoEvents();
            // OBTIENE EL PASSWORD PARA COMUNICARSE CON EL ARCHIVO
            consulta = milibreria.readdataset("Select * from pwd_ftp", "pwd_ftp");
            // With no row in pwd_ftp, the method stops before any upload. Otherwise the first
            // row's password and server are kept in the form fields elpwdftp and elservidor.
            if (consulta.Rows.Count == 0)
            {
                MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
                consulta.Dispose();
                this.Enabled = true;
                return;
            }
            else
            {
                elpwdftp = consulta.Rows[0]["elpwd"].ToString();
                elservidor = consulta.Rows[0]["servidor"].ToString();
                consulta.Dispose();
            }

            // SafeFileNames and FileNames are parallel arrays. The counter l pairs each bare name
            // with its full path, so l must advance once per name even when a case is skipped.
            foreach (String archivo in opnfile.SafeFileNames)
            {
                //Checar si existe el archivo archivo:
                nombrearchivo = archivo.ToString();
                switch (nombrearchivo)
                {
                    case null:
                        break;
                    default:
                        filname = opnfile.FileNames[l].ToString();
                        Application.DoEvents();

                        // A file is uploaded only when nomina_picture has no row for this employee
                        // and file name. This keeps one record per name per employee.
                        consulta = milibreria.readdataset("select * from nomina_picture where noempleado='" + textosql(tnum.Text) + "' and nombre_file='" + textosql(nombrearchivo) + "'","nomina_picture");
                        if (consulta.Rows.Count==0) {
                            byte[] abytes = System.IO.File.ReadAllBytes(filname);
                            Application.DoEvents();
                            // The upload comes before the insert, so a nomina_picture row is
                            // written only for a file that upweb reports as sent. A failed insert
                            // after a good upload only shows a warning.
                            if (upweb(abytes,milibreria.retornaentero64(tnum.Text).ToString(), filname, nombrearchivo,"NOMINA"))
                            {
                                Application.DoEvents();

                                if (milibreria.insertaregistro("insert into nomina_picture(noempleado,nombre_file) VALUES('" + textosql(tnum.Text) + "','" + textosql(nombrearchivo) + "')")!="OK")
                                                               {
                                    MessageBox.Show("CUIDADO, el archivo no fue almacenado..");
                                }
                            }
                            else {
                                MessageBox.Show("CUIDADO, no se transmitio el archivo al servidor..");
                            }
                        }
                        else
                        {
                            MessageBox.Show("Cuidado ya existe la archivo favor de chequearlo!");
                        }
                        break;
                }
                l++;
            }


            }
            finally
            {
                this.Enabled = true;
            }
        }

        private void button33_Click(object sender, EventArgs e)
        {
            // Passes false, so the dialog allows one file only.
            arriba("| *.jpg | *.bmp ", false);
        }

        public static void QRCode(string lafactura, string rfcSource, string rfcTarget, string vale, string inicial)
        {


            // The invoice text is parsed as an integer and padded to seven digits. For example,
            // "42" gives "0000042", so the image is saved as the prefix plus "0000042.jpg" under
            // directorio plus milibreria.DirDatos.
            string filename = directorio + milibreria.DirDatos + "\\" + inicial + string.Format("{0:0000000}", Convert.ToInt32(lafactura));
            string content;
            System.IO.MemoryStream BIDIMENSIONAL = new System.IO.MemoryStream();
            content = "";
            // The QR payload is a query-style string made from the issuer value, receiver value,
            // amount argument and id, in that order.
            content = "?re=" + rfcSource + "&rr=" + rfcTarget + "&tt=" + vale + "&id=" + lafactura;

            // Byte mode, error correction level L, scale 6 and version 0 are set on the encoder
            // before Encode. Colors come from the static qrBackColor and qrForeColor values.
            // Because the method is static, directorio, CBidimensional and those colors must also
            // be static members.
            ThoughtWorks.QRCode.Codec.QRCodeEncoder qrencoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            qrencoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            qrencoder.QRCodeScale = 6;
            qrencoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.L;
            qrencoder.QRCodeVersion = 0;
            qrencoder.QRCodeBackgroundColor = Color.FromArgb(qrBackColor);
            qrencoder.QRCodeForegroundColor = Color.FromArgb(qrForeColor);
            CBidimensional = qrencoder.Encode(content, Encoding.UTF8);
            // The same bitmap is written twice: once to the .jpg file and once into the local
            // memory stream.
            CBidimensional.Save(filename + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            CBidimensional.Save(BIDIMENSIONAL, System.Drawing.Imaging.ImageFormat.Jpeg);
        }

        private void button35_Click(object sender, EventArgs e)
        {
            // Pads the employee number to seven digits. QRCode parses it back to an integer, so
            // the padding it applies gives the same text. tnum.Text is passed as the amount
            // argument, and the "PER" prefix names the saved image.
            string nuevodire = string.Format("{0:0000000}", milibreria.retornaentero64(tnum.Text));
            QRCode(nuevodire, milibreria.MiRFC, tdepto.Text,tnum.Text,"PER");
        }
        private void button36_Click(object sender, EventArgs e)
        {
            // The employee's old approval row is deleted before the new one is inserted, which
            // keeps one row per employee. If the insert then fails, that employee has no row at
            // all.
            milibreria.eliminadatos("delete NivelesAutorizacion where num_empleado=" + cbofornivel.SelectedValue.ToString());
            if (milibreria.insertaregistro("insert into NivelesAutorizacion(num_empleado,autoriza1,autoriza2,autoriza3) values ("+cbofornivel.SelectedValue.ToString()+","+cbolabel1.SelectedValue.ToString()+","+cbolabel2.SelectedValue.ToString()+","+cbolabel3.SelectedValue.ToString()+")")!="OK")
            {
                MessageBox.Show("Cuidado no se almaceno la informacion para la autorizacion 1");
            }
            else              

            {
                // After a successful save, all four combos are refilled with the same employee
                // list for the current milibreria.Usuario, and the employee combo's text is
                // cleared.
                milibreria.llenacombo(cbofornivel,"SELECT num_empleado,nombre FROM nom_empleados where usuario='"+milibreria.Usuario+"' order by nombre","nom_empleados","num_empleado","nombre",2);
                milibreria.llenacombo(cbolabel1, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + milibreria.Usuario + "' order by nombre", "nom_empleados", "num_empleado", "nombre", 2);
                milibreria.llenacombo(cbolabel2, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + milibreria.Usuario + "' order by nombre", "nom_empleados", "num_empleado", "nombre", 2);
                milibreria.llenacombo(cbolabel3, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + milibreria.Usuario + "' order by nombre", "nom_empleados", "num_empleado", "nombre", 2);
                cbofornivel.Text = "";                
                 MessageBox.Show("Almacenamiento Correcto");
            }
        }

        private void button41_Click(object sender, EventArgs e)
        {

        }
        private void button42_Click(object sender, EventArgs e)
        {

        }

        private void consultaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
             groupBox1.Visible = false;
                groupBox2.Visible = false;
                // Only groupBox3 stays visible. The other two groups are hidden.
                groupBox3.Visible = true;
        }
        private void nivelAutorizacionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // retornaentero64 yields 0 for an empty or non-numeric employee box, so that case is
            // treated as "no employee selected".
            if (milibreria.retornaentero64(tnum.Text) == 0)
            {
                MessageBox.Show("Favor de seleccionar un empleado");
            }
            else
            {
                // The selected employee number is stored in noempleado_autoriza before
                // autorizanivel is created. The form opens with Show, so it is not modal.
                noempleado_autoriza = tnum.Text;
                autorizanivel dbco = new autorizanivel();
                dbco.Show();
            }
        }

        // esta opcion es para el cambio de salario y es una funcion de prompt
        public static DialogResult InputBoxcambiosalario(string title, string promptText, ref string value, bool ispassword, string segprompt,ref string fecharet)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Label label2 = new Label();
            DateTimePicker calendar = new DateTimePicker();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            form.BackColor = Color.Gray;
            label.Text = promptText;
            label2.Text = segprompt;
            textBox.Text = value;
            calendar.Format = DateTimePickerFormat.Custom;
            calendar.CustomFormat = "dd/MM/yyyy";
            // The picker parses the incoming text in the current culture. The caller passes
            // today's short date string.
            calendar.Text = fecharet;
            buttonOk.Text = "Grabar";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 172, 13);
            textBox.SetBounds(12, 36, 172, 20);
            label2.SetBounds(9, 90, 72, 13);
            calendar.SetBounds(12, 116, 172, 20);


            if (ispassword)
                textBox.PasswordChar = '*';

            buttonOk.SetBounds(228, 172, 75, 23);
            buttonCancel.SetBounds(309, 172, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 207);
            form.Controls.AddRange(new Control[] { label, textBox,label2, calendar, buttonOk, buttonCancel });
            form.ClientSize = new Size(Math.Max(300, label.Right + 80), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            fecharet = calendar.Text;
            return dialogResult;
        }
        private void button11_Click_1(object sender, EventArgs e)
        {
            // esta seccion llama a la opcion que te muestra un prompt para cambio de salario del empleado.
            if (tnum.Text.Length == 0)
            {
                MessageBox.Show("Cuidado selecciona primero un empleado...");
                return;
            }
            string response = "";
            
            string fechain = System.DateTime.Now.ToShortDateString();
            if (InputBoxcambiosalario("Cambio Salario y Fecha", "Salario", ref response,false,"Fecha",ref fechain) == DialogResult.OK)
            {
                double nuevosalario;
                // Invariant culture with NumberStyles.Number expects '.' as the decimal point and
                // allows ',' as a group separator, so "1,234.50" parses to 1234.5. Any text that
                // does not parse stops the save before anything is written.
                if (!double.TryParse(response, NumberStyles.Number, CultureInfo.InvariantCulture, out nuevosalario))
                {
                    MessageBox.Show("Error al grabar!!!");
                    return;
                }
                // Written back with the invariant culture so the SQL literal always uses '.' for
                // decimals.
                string salario = nuevosalario.ToString(CultureInfo.InvariantCulture);
                string empleado = milibreria.retornaentero64(tnum.Text).ToString();
                string fechanewformat = fechain;
                milibreria.checafechamex(fechanewformat);
                fechanewformat = milibreria.fechamex;
                // The change is first logged in nom_salarychange. The employee's salariodiario is
                // updated only when that insert returns "OK".
                if (milibreria.insertaregistro("insert into nom_salarychange(noempleado,newsalary,fechacambio) values ("+empleado+","+salario+",'"+fechanewformat+"')")!="OK")
                    {
                        MessageBox.Show("Error al grabar!!!");
                    }
                    else milibreria.actualiza("update nom_empleados set salariodiario="+salario+" where num_empleado="+empleado,"nom_empleados");
            }
        }
        private void button34_Click_2(object sender, EventArgs e)
        {
            // esta seccion consulta el cambio de salario del empleado seleccionado.
            if (milibreria.retornaentero64(tnum.Text)==0)
            {
                MessageBox.Show("Cuidado selecciona primero un empleado!");
            }
            else
            {
                DataTable consultar = new DataTable();

                consultar = milibreria.readdataset("select * from nom_salarychange where noempleado="+milibreria.retornaentero64(tnum.Text).ToString(),"nom_salarychange");
                // Switches to tab index 6 and shows panel1, where griddeleted displays this
                // employee's salary history. The name label is copied from tnom.
                tabControl1.SelectTab(6);
                panel1.Visible=true;
                griddeleted.DataSource = consultar;
                consultar.Dispose();
                label84.Text = tnom.Text;
            }
        }
        private void cbofornivel_Leave(object sender, EventArgs e)
        {
            DataTable consultar = new DataTable();
            // Nothing happens when no employee is selected. When the employee has no approval row,
            // the three labels keep their previous text.
            if (cbofornivel.SelectedValue == null) return;
            consultar = milibreria.readdataset("select * from NivelesAutorizacion where num_empleado="+cbofornivel.SelectedValue.ToString(),"NivelesAutorizacion");
            if (consultar.Rows.Count>0)
            {
                // The labels first receive the bare approver numbers. Each number is then used in
                // a lookup before its name is appended, so the order of these lines matters. An
                // approver number with no nom_empleados row makes Rows[0] throw.
                label97.Text=consultar.Rows[0]["autoriza1"].ToString();
                label98.Text=consultar.Rows[0]["autoriza2"].ToString();
                label99.Text=consultar.Rows[0]["autoriza3"].ToString();
                consultar=milibreria.readdataset("select * from nom_empleados where num_empleado="+label97.Text,"nom_empleados");
                label97.Text=label97.Text+"  "+ consultar.Rows[0]["nombre"].ToString();
                consultar=milibreria.readdataset("select * from nom_empleados where num_empleado="+label98.Text,"nom_empleados");
                label98.Text=label98.Text+"  "+ consultar.Rows[0]["nombre"].ToString();
                consultar=milibreria.readdataset("select * from nom_empleados where num_empleado="+label99.Text,"nom_empleados");
                label99.Text=label99.Text+"  "+ consultar.Rows[0]["nombre"].ToString();
            }

        }
        // esta funcion es para crear layout de aguinaldo en base a los antiguedades.
        private void creacalculoagui(bool pregunta)
        {
            string ensalario="";
            // With pregunta true, only the exact answer "Si" (case-sensitive, no trimming)
            // continues. Cancel or any other text stops. calculoConModificacion passes false to
            // skip this prompt.
            if (pregunta) {
                if (milibreria.InputBox("CUIDADO, CREAR INCIDENCIA AGUINALDO","en base a los cambios de LEY? Si/No:",ref ensalario,false)==DialogResult.OK) {
                    if (ensalario!="Si")
                    {
                        MessageBox.Show("no se calcula el aguinaldo");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("no se calcula el aguinaldo");
                    return;
                }
            }

                // fechadehoy ends up as today's short date text in the current culture. It is
                // later converted and used as the payment date.
                string fechadehoy=string.Format("{0:dd/mm/YYYY}",DateTime.Now.ToShortDateString());

            // checa que el numero de dias sea mayor a cero
                if (milibreria.retornanumero(nodias.Text)<=0)
                {
                    MessageBox.Show("Cuidado deberas de escribir el numero de dias contenido en el periodo..");
                    nodias.Focus();
                    return;
                }

                DateTime lafecha;
                if (!DateTime.TryParse(perinical.Text, out lafecha) || !milibreria.IsDate(lafecha))
                {
                    MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
                    perinical.Focus();
                    return;
                }
                if (!DateTime.TryParse(perfin.Text, out lafecha) || !milibreria.IsDate(lafecha))
                {
                    MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
                    perfin.Focus();
                    return;
                }

                string fechaperiodoi=perinical.Text;
                milibreria.checafechamex(fechaperiodoi);
                fechaperiodoi=milibreria.fechamex;

                string fechaperiodof=perfin.Text;
                milibreria.checafechamex(fechaperiodof);
                fechaperiodof=milibreria.fechamex;

                string fechapago=fechadehoy;
                milibreria.checafechamex(fechapago);
                fechapago=milibreria.fechamex;

                // The year is taken from the four characters starting at index 6 of the converted
                // end date. The exception lookups and inserts below are matched by that year.
                int ejercicio=milibreria.retornaentero(fechaperiodof.Substring(6,4));
                Application.DoEvents();
                // The current user's working rows are cleared first. The copy then takes active
                // employees of the chosen periodicity whose deactivation date is on or after the
                // period start and whose hire date is on or before the period end.
                milibreria.eliminaregistro("delete nom_empleados_calc where usuario='"+milibreria.Usuario+"'");

                string strsql="Insert into nom_empleados_calc select * from "+milibreria.nom_empleados_aguinaldo+" where activo ='S' and periocidad='"+comboBox3.Text+"' and usuario='"+milibreria.Usuario+"' and fecha_desactivado>='"+fechaperiodoi+"' and fecha_alta<='"+fechaperiodof+"'";
                if (milibreria.insertaregistro(strsql)!="OK")
                {
                    MessageBox.Show("Cuidado existio un error al seleccionar los empleados..");
                    return;
                }

                string fechafinal=perfin.Text;
                // Swaps the first two-character field with the second while keeping the year from
                // index 6, so dd/MM/yyyy text becomes MM/dd/yyyy. This assumes the box holds
                // exactly that ten-character layout.
                fechafinal=fechafinal.Substring(3,2)+"/"+fechafinal.Substring(0,2)+"/"+fechafinal.Substring(6,4);
                string fechainicial=perinical.Text;
                fechainicial=fechainicial.Substring(3,2)+"/"+fechainicial.Substring(0,2)+"/"+fechainicial.Substring(6,4);
                milibreria.actualiza("update nom_empleados_calc set fecha_ini='"+fechainicial+"',fecha_fin='"+fechafinal+"' where usuario='"+milibreria.Usuario+"'","nom_empleados_calc");
                
				
                DataTable activos =new DataTable();
                DataTable incidencias=new DataTable();
                
                activos=milibreria.readdataset("select * from nom_empleados_calc order by nombre","nom_empleados_calc");
                for (int i=0;i<activos.Rows.Count;i++) 
                {
                    // An employee who already has an exception row whose fecha_ini falls in that
                    // year is skipped. When the period starts and ends in the same year, rerunning
                    // the calculation therefore only adds employees not yet calculated.
                    incidencias=milibreria.readdataset("select * from "+milibreria.exepciones_aguinaldo+" where num_empleado="+activos.Rows[i]["num_empleado"].ToString()+" and year(fecha_ini)="+ejercicio.ToString(),milibreria.exepciones_aguinaldo);
                    if (incidencias.Rows.Count==0) 
                    {
                        // Each employee's data is loaded into the form's own controls and fields.
                        // The calculation routines called below work from the form's state, so
                        // these assignments must come before them.
                        nombre.Text=activos.Rows[i]["nombre"].ToString();
                        noempleado.Text=activos.Rows[i]["num_empleado"].ToString();
                        monto.Text=activos.Rows[i]["salariodiario"].ToString();
                        Vsalariodiario=milibreria.retornanumero(activos.Rows[i]["salariodiario"].ToString());
                        saldiariodelempleado=milibreria.retornanumero(activos.Rows[i]["salariodiario"].ToString());
                        tdiasvaca.Text=milibreria.retornanumero(activos.Rows[i]["diasvac"].ToString()).ToString();
                        nocant.Text=milibreria.retornanumero(activos.Rows[i]["pago"].ToString()).ToString();
                        toolStripMenuItem3.Enabled=true;
                        label85.Visible=false;
                        textBox29.Visible=false;
                        falta.Text=activos.Rows[i]["fecha_alta"].ToString();
                        faltaempGlobal=falta.Text;
                        
                        string otrafecha=DateTime.Now.ToShortDateString();
                        DateTime elhoy = Convert.ToDateTime(otrafecha);
                        DateTime elingreso;
                        if (falta.Text.Length>5)
                            elingreso=Convert.ToDateTime(falta.Text);
                        else elingreso = elhoy;
                        // Whole years of service come from elapsed days divided by 365 with
                        // integer division. For example, 800 days gives 800/365 = 2. An empty or
                        // too-short hire date counts as today, which gives 0. Convert.ToInt16
                        // throws when the rounded day count exceeds 32767.
                        double years = elhoy.Subtract(elingreso).TotalDays;
                        int calculterm = Convert.ToInt16(years)/365;
                        // One year or more takes the vacation days from cuantosdiasvacaciones.
                        // Under a year uses "6".
                        if (calculterm>=1)
                        {                            
                                    textBox29.Text=cuantosdiasvacaciones(calculterm);
                        }
                        else textBox29.Text="6";

                        cboconcepto.Text="Aguinaldo";
                        tiponomina="AGUINALDO";

                        // The insert below reads nvototal, lexcento, lgravado and comentario only
                        // after paracalcularaguinaldo and calculame have run for this employee.
                        paracalcularaguinaldo(noempleado.Text,"POREMP","no",milibreria.retornanumero(nocant.Text));

                        calculame();
                        milibreria.insertaregistro("INSERT INTO "+milibreria.exepciones_aguinaldo+"(num_empleado,nombre,fecha_ini,fecha_fin,fecha_alta,excep1nom,pago,activo,salariodiario,comentario,sneto,usuario,excep1num,csubempleo,totalexcep_deducible,periocidad) VALUES ("+noempleado.Text+",'"+textosql(nombre.Text)+"','"+fechaperiodoi+"','"+fechaperiodof+"','"+fechapago+"','"+textosql(cboconcepto.Text)+"',"+nvototal.Text+",'S',"+monto.Text+",'"+textosql(comentario.Text)+"',"+nocant.Text+",'"+milibreria.Usuario+"',"+nvototal.Text+","+lexcento.Text+","+lgravado.Text+",'"+comboBox3.Text+"')");
                    }

                    // These buttons are shown only if at least one working row exists. With an
                    // empty selection they keep their prior visibility.
                    button28.Visible=true;
                    button13.Visible=true;
                }
  
  // Runs once, after every employee has been processed.
  calculoaguinaldo();
            }
        /// <summary>
        /// Set to true only when creadatos_agui reaches its end. calculoConModificacion reads it to
        /// stop the chain after an abort or a failed copy.
        /// </summary>
        private bool aguicreado;
        private void creadatos_agui()
        {
            aguicreado=false;
            string ensalario="No";
            bool pregunta=false;
            // perfin1 holds the converted start date, and periodofin holds the converted end date.
            // The year comes from periodofin.
            string perfin1 = perinical.Text;
            milibreria.checafechamex(perfin1);
            perfin1=milibreria.fechamex;
            string periodofin = perfin.Text;
            milibreria.checafechamex(periodofin);
            periodofin=milibreria.fechamex;
            int ejercicio=milibreria.retornaentero(periodofin.Substring(6,4));
            Application.DoEvents();
            DataTable ensalido = new DataTable();
            ensalido=milibreria.readdataset("select * from "+milibreria.nom_historia_aguinaldo+" where  year(fecha_ini)="+ejercicio.ToString()+" and periocidad = '"+comboBox3.Text+"'",milibreria.nom_historia_aguinaldo);
            // Existing history rows for the year and periodicity only change the prompt text. They
            // do not block the run.
            if (ensalido.Rows.Count>0)
            {
            pregunta=true;
            }
            string mensaje="SI hay exepciones aguinaldo.";
            if (pregunta) mensaje="SI hay exepciones aguinaldo.";
            else mensaje="";
            ensalido.Dispose();
            if (milibreria.InputBox("Creas aguinaldo en el periodo Si/No?",mensaje,ref ensalario,false)!=DialogResult.OK) {
                MessageBox.Show("proceso abortado...");
                return;
            }
            // The answer is trimmed and compared without regard to case, so " si " is accepted.
            // The prompt is pre-filled with "No".
            if (!string.Equals((ensalario ?? "").Trim(), "Si", StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show("proceso abortado...");
                return;
            }

            Application.DoEvents();
            // Previous results are cleared before the copy: this year's exceptions for the
            // periodicity, this user's bonus employee rows for the year or with no end date, and
            // this user's history rows whose hire date falls in that year.
            milibreria.eliminaregistro("delete "+milibreria.exepciones_aguinaldo+" where year(fecha_ini)="+ejercicio.ToString()+" and periocidad = '"+textosql(comboBox3.Text)+"'");
            Application.DoEvents();
            milibreria.eliminaregistro("delete "+milibreria.nom_empleados_aguinaldo+" where usuario='"+milibreria.Usuario+"' and (year(fecha_fin)="+ejercicio.ToString()+" or fecha_fin is null) and periocidad = '"+textosql(comboBox3.Text)+"'");
            Application.DoEvents();
            milibreria.eliminaregistro("delete "+milibreria.nom_historia_aguinaldo+" where usuario='"+milibreria.Usuario+"' and year(fecha_alta)="+ejercicio.ToString()+" and periocidad = '"+textosql(comboBox3.Text)+"'");
            Application.DoEvents();
            // The same overlap rule as the calculation is used: deactivated on or after the period
            // start and hired on or before the period end.
            string souowned=milibreria.insertaregistro("Insert into "+milibreria.nom_empleados_aguinaldo+" select * from nom_empleados where activo='S' and periocidad='"+textosql(comboBox3.Text)+"' and usuario='"+milibreria.Usuario+"' and fecha_desactivado>='"+perfin1+"' and fecha_alta<='"+periodofin+"'");
            if (souowned!="OK")
            {
                MessageBox.Show("Cuidado no fue posible la lectura de empleados!");
                return;
            }

            // Every copied row of the periodicity gets 15 as its default pago, which the user may
            // then edit in the grid.
            milibreria.actualiza("update "+milibreria.nom_empleados_aguinaldo+" set pago=15 where periocidad = '"+comboBox3.Text+"'",milibreria.nom_empleados_aguinaldo);

            DataTable leenomina =new DataTable();
            Application.DoEvents();
            // The grid is bound to the freshly copied rows so the hire date, pago and salary can
            // be edited before saving.
            leenomina=milibreria.readdataset("select num_empleado,nombre,salariodiario,fecha_alta,pago from "+milibreria.nom_empleados_aguinaldo+" where periocidad = '"+comboBox3.Text+"' order by nombre",milibreria.nom_empleados_aguinaldo);
            Gridaguinaldo.DataSource=leenomina;
            gridacalcular.Visible=true;
            gridincidencia.Visible=false;
            aguicreado=true;
        }

        // graba los cambios capturados en el grid del aguinaldo
        private void graba_change_agui()
        {
            string fechacelda;
            string pagocelda;
            double salario;
            double pago;
            bool esnumero=false;
            string fechaperiodoi=perinical.Text;
            milibreria.checafechamex(fechaperiodoi);
            fechaperiodoi=milibreria.fechamex;
            string fechaperiodof=perfin.Text;
            milibreria.checafechamex(fechaperiodof);
            fechaperiodof=milibreria.fechamex;
            // The period dates are written to every row of the periodicity before the per-row
            // edits are applied.
            milibreria.actualiza("update "+milibreria.nom_empleados_aguinaldo+" set fecha_ini = '"+fechaperiodoi+"',fecha_fin = '"+fechaperiodof+"' where periocidad='"+comboBox3.Text+"'",milibreria.nom_empleados_aguinaldo);
            // The loop stops one row short of Rows.Count, leaving out the grid's final row. Each
            // row is matched to the table by its num_empleado cell.
            for (int i=0;i<Gridaguinaldo.Rows.Count-1;i++)
            {
                if (Gridaguinaldo.Rows[i].Cells[0].Value!=null)
                {
                    fechacelda=Gridaguinaldo.Rows[i].Cells[0].Value.ToString();
                    // Only ten-character text is treated as a date. A date that fails conversion
                    // stops the whole save at that row, while rows already processed stay written.
                    if (fechacelda.Length==10)
                    {
                        if (milibreria.checafechamex(fechacelda))
                        {
                            milibreria.actualiza("update "+milibreria.nom_empleados_aguinaldo+" set fecha_alta='"+milibreria.fechamex+"' where num_empleado="+Gridaguinaldo.Rows[i].Cells["num_empleado"].Value.ToString(),milibreria.nom_empleados_aguinaldo);
                        }
                        else
                        {
                            MessageBox.Show("Cuidado","la fecha es incorrecta en el renglon"+(i+1).ToString());
                            return;
                        }
                    }
                }
                if (Gridaguinaldo.Rows[i].Cells[1].Value!=null)
                {
                    pagocelda=Gridaguinaldo.Rows[i].Cells[1].Value.ToString();
                    // retornanumero2 reports through esnumero whether the text was numeric. A bad
                    // value only shows a warning, and the loop continues with the next cell.
                    pago=milibreria.retornanumero2(pagocelda,ref esnumero);
                    if (!esnumero) MessageBox.Show("Cuidado","el campo "+(i+1).ToString()+" debe ser numerico");
                    else milibreria.actualiza("update "+milibreria.nom_empleados_aguinaldo+" set pago="+pago.ToString()+" where num_empleado="+Gridaguinaldo.Rows[i].Cells["num_empleado"].Value.ToString(),milibreria.nom_empleados_aguinaldo);
                }
                if (Gridaguinaldo.Rows[i].Cells[2].Value!=null)
                {
                    // A salary that converts to 0, whether typed as zero or not numeric, is
                    // rejected with a warning and left unchanged.
                    salario=milibreria.retornanumero(Gridaguinaldo.Rows[i].Cells[2].Value.ToString());
                    if (salario==0) MessageBox.Show("Cuidado","el campo "+(i+1).ToString()+" debe ser numerico o mayor de cero");
                    else milibreria.actualiza("update "+milibreria.nom_empleados_aguinaldo+" set salariodiario="+salario.ToString()+" where num_empleado="+Gridaguinaldo.Rows[i].Cells["num_empleado"].Value.ToString(),milibreria.nom_empleados_aguinaldo);
                }
            }
            MessageBox.Show("Proceso terminado...");
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Para el calculo de aguinaldo, con timbre independiente del sueldo."+Environment.NewLine+
                "1 deberas de seleccionar la opcion de Cambio Reglas de LEY, en esta opcion podras cambiar los dias de pago de aguinaldo y  la fecha de inicio por cada empleado, si no quieres cambio solo dejalo como esta!."+Environment.NewLine+
                "2 una ves que los cambios se realizaron aun que no cambies nada deberas de orpimir la opcion Grabar Cambios GRID "+Environment.NewLine+
                "3 acto seguido deberas de oprimir la siguiente opcion Calculo Aguinaldo"+Environment.NewLine+
                "4 cuando termina el calculo te dejara en el folder prenomina, ahi podras ver el aguinaldo oprimiendo el boton de excel, y si todo es correcto oprime el boton Grabar Aguinaldo."+Environment.NewLine+
                "5 al terminar el grabado podras timbrar con la opcion Timbre Aguinaldo."+Environment.NewLine);
        }

        private void preCalculoAguinaldoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void crearAguinaldoIncidenciasToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void leerEmpleadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            creadatos_agui();
        }

        private void grabarCambiosGridToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            graba_change_agui();
        }

        private void calcularAguinaldoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The busy image is shown and the form disabled around the calculation. The closing
            // message and re-enable run even when creacalculoagui stopped early.
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            creacalculoagui(true);
            MessageBox.Show("PROCESO TERMINADO...");
            this.Enabled = true;
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
        }

        private void calculoConModificacionVariablesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the whole chain without the extra confirmation: load employees, save the grid
            // as loaded, then calculate with the prompt skipped. It stops if loading was aborted.
            creadatos_agui();
            if (!aguicreado) return;
            graba_change_agui();
            creacalculoagui(false);
        }

        private void verYaCalculadaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            this.Enabled = false;
            Application.DoEvents();
            // The current user's working rows are cleared. The year is read from the period start,
            // and Convert.ToDateTime throws if that text is not a date.
            milibreria.eliminaregistro("delete from nom_empleados_calc where usuario='" + milibreria.Usuario + "'");
            int ejercicio = Convert.ToDateTime(perinical.Text).Year;
            Application.DoEvents();
            DataTable consultar = milibreria.readdataset("select * from " + milibreria.nom_historia_aguinaldo + " where year(fecha_ini)=" + ejercicio.ToString() + " and periocidad='" + comboBox3.Text + "'", milibreria.nom_historia_aguinaldo);
            if (consultar.Rows.Count == 0)
            {
                MessageBox.Show("Cuidado no hay informacion de calculo, captura las incidencias de aguinaldos antes, primero genera la incidencia de AGUINALDOS!!! ");
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
                return;
            }
            // History rows for the year and periodicity are copied into nom_empleados_calc. The
            // grid then shows only the rows whose usuario matches the current user.
            milibreria.insertaregistro("Insert into nom_empleados_calc select * from " + milibreria.nom_historia_aguinaldo + "  where year(fecha_ini)=" + ejercicio.ToString() + " and periocidad='" + comboBox3.Text + "'");
            if (!milibreria.llenargrid(gridacalcular, "SELECT nombre, imss, rfc, uuid, salariodiario, pago, sdn, excep1nom, excep1num, excep2nom, excep2num,excep3nom, excep3num, csubempleo, cisr, cimss, sneto, totalexcep_deducible,fecha_desactivado,consecutivo  FROM nom_empleados_calc where usuario='" + milibreria.Usuario + "'"))
            {
                MessageBox.Show("no hay informacion de empleados con esas caracteristicas");
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
            }
            else
            {
                // Marks the loaded data as "calculada" and switches to tab index 2, where the
                // stamping button is made visible.
                mododata.Text = "calculada";
                tabControl1.SelectTab(2);
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
                button13.Visible = true;
                MessageBox.Show("Aguinaldo leida..., para timbrar...");
            }
        }

        private void leerGrabacionGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable leenomina = new DataTable();
            Application.DoEvents();
            // Reloads the editable grid from the stored bonus employee rows without copying them
            // again from nom_empleados.
            leenomina = milibreria.readdataset("select num_empleado,nombre,salariodiario,fecha_alta,pago from " + milibreria.nom_empleados_aguinaldo + " where periocidad = '" + comboBox3.Text + "' order by nombre", milibreria.nom_empleados_aguinaldo);
            Gridaguinaldo.DataSource = leenomina;
            gridacalcular.Visible = true;
            gridincidencia.Visible = false;
            string fechaperiodoi = perinical.Text;
            milibreria.checafechamex(fechaperiodoi);
            fechaperiodoi = milibreria.fechamex;
            Application.DoEvents();
            // Deletes the exception rows for this periodicity that start on the converted period
            // start date. Because creacalculoagui skips employees that already have exception
            // rows, those employees are calculated again on the next run.
            milibreria.eliminadatos("delete " + milibreria.exepciones_aguinaldo + " where periocidad='" + comboBox3.Text + "' and fecha_ini='" + fechaperiodoi + "'");
        }

        private void comentario_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
