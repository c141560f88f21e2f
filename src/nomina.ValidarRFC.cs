/*
 * Holds payroll form handlers: recalculating a pay period after a password check, writing text
 * exports of active employees, importing employees from an Excel workbook, opening help pages from
 * a tree view, and splitting comma-separated text. Every database call goes through milibreria
 * with SQL built as strings, filtered by or stamped with milibreria.Usuario. Date conversion
 * depends on shared state: milibreria.checafechamex stores its result in milibreria.fechamex, so
 * each call is followed at once by reading that field, before the next call overwrites it. The
 * recalculation changes the history, calc and period tables in a fixed order before it calls
 * makecalcSDI, acalcularnomina and continuasave.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;


namespace test2
{
    public partial class nomina : System.Windows.Forms.Form
    {

/// <summary>
/// Recalculates the period given by perinical and perfin for the periodicity in comboBox3. It backs
/// up and removes this period's history rows that have no uuid, then resets the period flag. It
/// rebuilds nom_empleados_calc from the active employees whose employment overlaps the period,
/// fills gridacalcular, and runs the calculation steps in sequence.
/// </summary>
private void button41_Click_1(object sender, EventArgs e)
{
	// The password box must match the fixed string written here; any other text goes to the
	// message in the else branch and changes nothing.
	if (delpwd.Text == "PASSWORD_PLACEHOLDER") {
		string text = perinical.Text;
		// Reorders a DD/MM/YYYY entry into MM/DD/YYYY by taking characters 3-4, then 0-1, then
		// 6-9. The text needs at least 10 characters, or Substring throws
		// ArgumentOutOfRangeException.
		text = text.Substring(3, 2) + "/" + text.Substring(0, 2) + "/" + text.Substring(6, 4);
		string text2 = perfin.Text;
		text2 = text2.Substring(3, 2) + "/" + text2.Substring(0, 2) + "/" + text2.Substring(6, 4);
		string text3 = text2;
		// Builds a table name from the reordered end date with every non-alphanumeric character
		// stripped, so MM/DD/YYYY becomes del_dmy_MMDDYYYY.
		text3 = "del_dmy_" + Regex.Replace(text3, "[^0-9A-Za-z]", "");
		// SELECT INTO copies the rows that the next statement deletes into the new table, so it
		// has to run first. Rows that already have a uuid are left out of both statements and stay
		// in the history.
		milibreria.insertaregistro("select * into " + text3 + " from nom_empleados_historia where usuario='" + sqltexto(milibreria.Usuario) + "' and fecha_ini='" + sqltexto(text) + "' and fecha_fin='" + sqltexto(text2) + "' and (uuid is null or len(uuid)=0)");
		milibreria.eliminadatos("delete from nom_empleados_historia where usuario='" + sqltexto(milibreria.Usuario) + "' and fecha_ini='" + sqltexto(text) + "' and fecha_fin='" + sqltexto(text2) + "'  and (uuid is null or len(uuid)=0)");
		// Marks the matching nom_periodo row as not calculated, with the same MM/DD/YYYY start and
		// end strings.
		milibreria.actualiza("update nom_periodo set calculada='No' where usuario='" + sqltexto(milibreria.Usuario) + "' and inicial='" + sqltexto(text) + "' and final='" + sqltexto(text2) + "'", "nom_periodo");
		ocupado.Image = test2.Properties.Resources.loader_white;
		ocupado.Refresh();
		checaconceptos();
		// A day count of zero, negative or non-numeric stops here, after the deletion and flag
		// reset above have already been applied.
		if (milibreria.retornanumero(nodias.Text) <= 0.0) {
			MessageBox.Show("Cuidado deberas de escribir el numero de dias contenido en el periodo..");
			nodias.Focus();
			return;
		}
		// Converts both period dates through checafechamex/fechamex into the form used by the
		// fecha_desactivado and fecha_alta comparisons below.
		string text4 = perinical.Text;
		milibreria.checafechamex(text4);
		text4 = milibreria.fechamex;
		string text5 = perfin.Text;
		milibreria.checafechamex(text5);
		text5 = milibreria.fechamex;
		// DoEvents lets the form repaint the loader image set above before the database work
		// starts.
		Application.DoEvents();
		// Clears this user's previous calc rows so that only employees selected in this run
		// remain.
		milibreria.eliminaregistro("delete nom_empleados_calc where usuario='" + sqltexto(milibreria.Usuario) + "'");
		DataTable dataTable = new DataTable();
		// An employee counts as overlapping when hired on or before the period end and deactivated
		// on or after the period start.
		dataTable = milibreria.readdataset("select * from nom_empleados where activo='S' and periocidad='" + sqltexto(comboBox3.Text) + "' and usuario='" + sqltexto(milibreria.Usuario) + "' and fecha_desactivado>='" + sqltexto(text4) + "' and fecha_alta<='" + sqltexto(text5) + "'", "nom_empleados");
		DataTable dataTable2 = new DataTable();
		string text6 = "";
		// For each candidate, looks for a history row with the same start date and the upper-cased
		// periodicity. Because rows with a uuid survived the delete above, those employees find a
		// row and are not copied again.
		for (int i = 0; i < dataTable.Rows.Count; i++) {
			dataTable2 = milibreria.readdataset("SELECT num_empleado, nombre, rfc, salariodiario, pago, nofactura, uuid, fecha_ini, fecha_fin, consecutivo FROM nom_empleados_historia WHERE Periocidad = '" + sqltexto(comboBox3.Text.ToUpper()) + "'  AND ACTIVO = 'S' and usuario = '" + sqltexto(milibreria.Usuario) + "' and fecha_ini = '" + sqltexto(text) + "' and num_empleado=" + dataTable.Rows[i]["num_empleado"].ToString(), "");
			if (dataTable2.Rows.Count == 0) {
				// Copies only this employee's master row into nom_empleados_calc, using the same
				// filters as the candidate query. Any result other than "OK" aborts the whole run.
				text6 = milibreria.insertaregistro("Insert into nom_empleados_calc select * from nom_empleados where activo='S' and periocidad='" + sqltexto(comboBox3.Text) + "' and usuario='" + sqltexto(milibreria.Usuario) + "' and fecha_desactivado>='" + sqltexto(text4) + "' and fecha_alta<='" + sqltexto(text5) + "' and num_empleado=" + dataTable.Rows[i]["num_empleado"].ToString());
				if (text6 != "OK") {
					MessageBox.Show("Cuidado existio un error al seleccionar los empleados..");
					return;
				}
			}
		}
		DateTime dateTime;
		// The text must parse as a date under the current culture and also pass milibreria.IsDate;
		// otherwise focus returns to the bad field.
		if (!DateTime.TryParse(perinical.Text, out dateTime) || !milibreria.IsDate(dateTime)) {
			MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
			perinical.Focus();
			return;
		}
		if (!DateTime.TryParse(perfin.Text, out dateTime) || !milibreria.IsDate(dateTime)) {
			MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
			perfin.Focus();
			return;
		}
		// Rebuilds the MM/DD/YYYY strings from the text boxes and writes them onto every calc row
		// of this user.
		text2 = perfin.Text;
		text2 = text2.Substring(3, 2) + "/" + text2.Substring(0, 2) + "/" + text2.Substring(6, 4);
		text = perinical.Text;
		text = text.Substring(3, 2) + "/" + text.Substring(0, 2) + "/" + text.Substring(6, 4);
		milibreria.actualiza("update nom_empleados_calc set fecha_ini='" + sqltexto(text) + "',fecha_fin='" + sqltexto(text2) + "' where usuario='" + sqltexto(milibreria.Usuario) + "'", "nom_empleados_calc");
		// llenargrid returns false when the grid could not be filled, and the run stops before any
		// calculation.
		if (!milibreria.llenargrid(gridacalcular, "SELECT nombre, imss, rfc, curp, salariodiario, pago, sdn, excep1nom, excep1num, excep2nom, excep2num, csubempleo, cisr, cimss, sneto, totalexcep_deducible, fecha_desactivado FROM nom_empleados_calc where usuario='" + sqltexto(milibreria.Usuario) + "'")) {
			MessageBox.Show("no hay informacion de empleados con esas caracteristicas");
			return;
		}
		// Shows the employee count as the grid's row count minus one.
		noempl.Text = (gridacalcular.Rows.Count - 1).ToString();
		ocupado.Image = test2.Properties.Resources.HAPPY;
		string fechareal = perinical.Text;
		milibreria.checafechamex(fechareal);
		fechareal = milibreria.fechamex;
		string fechaf = perfin.Text;
		milibreria.checafechamex(fechaf);
		fechaf = milibreria.fechamex;
		ocupado.Image = test2.Properties.Resources.loader_white;
		ocupado.Refresh();
		// Disabling the form blocks clicks while the DoEvents calls between steps keep repainting;
		// it is enabled again only after continuasave returns.
		Enabled = false;
		Application.DoEvents();
		makecalcSDI();
		Application.DoEvents();
		acalcularnomina();
		Application.DoEvents();
		// Receives the MM/DD/YYYY start and end strings built above, not the fechamex forms.
		continuasave(true, text, text2);
		Enabled = true;
		MessageBox.Show("Nomina Calculada, favor de verificar y si es correcto favor de GRABAR para cerrar el periodo");
		ocupado.Image = test2.Properties.Resources.HAPPY;
		// Sets the mode label to "calculada", which the message above asks the user to confirm and
		// then save.
		mododata.Text = "calculada";
	}
	else {
		MessageBox.Show("lo siento no es el password de acceso ");
	}
}


        private void ayudaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        
        }
        



        /// <summary>
        /// Acts only on the node text. Two entries open a web page or document through
        /// Process.Start, which hands the address to the system's default handler.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Text != null)
            {
                if (e.Node.Text == "Validar RFC")
                {
                    System.Diagnostics.Process.Start("https://agsc.siat.sat.gob.mx/PTSC/ValidaRFC/index.jsf");
                }
                if (e.Node.Text == "Seleccion Periodo")
                {
                    

                }
                if (e.Node.Text == "Aguinaldo independiente Sueldo")
                {
                    System.Diagnostics.Process.Start("http://www.payroll-docs.example/manual/Aguinaldo_independiente_sueldo.pdf");
                }


            }
        }

        private void button43_Click(object sender, EventArgs e)
        {
            string exc1 = "NOM138El atributo Comprobante.Receptor.rfc, no está en la lista de RFC inscritos no cancelados en el SAT (l_RFC).El Comprobante no cumple con el estandar XML (Conforme al W3C) o con la estructura XML (XSD y complementos aplicables)";
            string exc2 = exc1;
            // IndexOf returns -1 when a marker is absent, so the Substring runs only when "type"
            // occurs past the first character.
            int loc1 = exc1.IndexOf("El Comprobante");
            int loc2 = exc1.IndexOf("type");
            if (loc2 > 0) exc2 = exc1.Substring(loc2, loc1 - loc2);

        }

        /// <summary>
        /// Writes the trimmed-free RFC of every active employee of this user, one per line in name
        /// order. File.CreateText replaces any existing file at that fixed path on drive C.
        /// </summary>
        private void rFCEnArchivoTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Create a text file with all the registered rfc into that user for upload
            string archivo;
            archivo = @"c:\galbelix\nom_RFC_.txt";
            // The folder must already exist; File.CreateText throws DirectoryNotFoundException
            // otherwise.
            StreamWriter sw = File.CreateText(archivo);
            DataTable dtae = new DataTable();

            String sql = "select * from nom_empleados where usuario='" + sqltexto(milibreria.Usuario) + "' and activo='S' order by nombre";

            dtae = milibreria.readdataset(sql, "nom_empleados");
            for (int i = 0; i < dtae.Rows.Count; i++)
            {
                sw.WriteLine(dtae.Rows[i]["rfc"].ToString());
            }
            sw.Flush();
            sw.Close();

            MessageBox.Show("Finalizado... el archivo se encuentra en el directorio galbelix como nom_RFC.txt");


        }

        /// <summary>
        /// Writes one line per active employee: NSS (imss), CURP and daily salary, separated by
        /// commas, in name order.
        /// </summary>
        private void plantillaCargaCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string archivo;
            archivo = @"c:\galbelix\nom_plantilla_.csv";
            StreamWriter sw = File.CreateText(archivo);
            DataTable dtae = new DataTable();

            String sql = "select * from nom_empleados where usuario='" + sqltexto(milibreria.Usuario) + "' and activo='S' order by nombre";

            dtae = milibreria.readdataset(sql, "nom_empleados");
            string linea = "";
            linea = "NSS,CURP,Salario Base";
            for (int i = 0; i < dtae.Rows.Count; i++)
            {
                // The salary is parsed by retornanumero, rounded to two places and formatted with
                // two decimals, so 123.456 is written as 123.46.
                sw.WriteLine(dtae.Rows[i]["imss"].ToString() + "," + dtae.Rows[i]["curp"].ToString() + "," + string.Format("{0:0.00}", Math.Round(milibreria.retornanumero(dtae.Rows[i]["salariodiario"].ToString()), 2)));
            }
            sw.Flush();
            sw.Close();

            MessageBox.Show("Finalizado... el archivo se encuentra en el directorio galbelix como nom_plantilla_.csv");


        }

        private void button42_Click_1(object sender, EventArgs e)
        {
            panel2.Visible = false;
        }

        /// <summary>
        /// Each time focus leaves the salary box, modificasdi runs.
        /// </summary>
        private void tsal_Leave(object sender, EventArgs e)
        {
            modificasdi();
        }

        /// <summary>
        /// Writes one pipe-separated line per active employee: a leading number, the trimmed RFC,
        /// the name and the trimmed postal code.
        /// </summary>
        private void listaValidarRFCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string archivo;
            archivo = @"c:\galbelix\listado_rfc.txt";
            StreamWriter sw = File.CreateText(archivo);
            DataTable dtae = new DataTable();

            String sql = "select * from nom_empleados where usuario='" + sqltexto(milibreria.Usuario) + "' and activo='S' order by nombre";

            dtae = milibreria.readdataset(sql, "nom_empleados");
            string linea = "";
            // The leading number is the same on every line: the employee count minus one, so five
            // employees give "4|RFC|name|cp".
            string nver = (dtae.Rows.Count - 1).ToString();
            for (int i = 0; i < dtae.Rows.Count; i++)
            {
                sw.WriteLine(nver + "|" + dtae.Rows[i]["rfc"].ToString().Trim() + "|" + dtae.Rows[i]["nombre"].ToString() + "|" +
                    dtae.Rows[i]["cp"].ToString().Trim());
            }
            sw.Flush();
            sw.Close();

            MessageBox.Show("Finalizado... el archivo se encuentra en el directorio galbelix como listado_rfc.txt");

        }

        private void nomina_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        private void ver12ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            uploadver12();
        }

        /// <summary>
        /// Imports employees from the first worksheet of a chosen .xlsx file through Excel interop.
        /// It reads one row at a time from the second row on, and inserts each row whose RFC is not
        /// yet registered for this user.
        /// </summary>
        private void uploadver15()
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = "XLSX|*.xlsx";
            od.Multiselect = false;

            od.ShowDialog();
            // Multiselect is off, so the loop below runs at most once, and it always uses
            // FileNames[0].
            String path = od.InitialDirectory;
            string fname = "";
            string p_nombre = "", p_direccion = "", p_ncolonia = "", p_ciudad = "", p_cp = "", p_estado = "", p_pais = "", p_rfc = "", p_scurp = "", p_simss = "";
            string p_fealta = "", p_tf = "", p_cinfo = "";

            string p_salariodo = "", p_departamento = "", p_email = "", p_jornadatrabajo = "", p_celular = "";
            string p_baseg = "", p_riesgo = "", p_puesto = "", p_rp = "";
            // Today's date is converted through checafechamex and read back from fechamex.
            string fechaactual = DateTime.Now.ToShortDateString();
            milibreria.checafechamex(fechaactual);
            fechaactual = milibreria.fechamex;

            string p_sis = "";
            DataTable dtae = new DataTable();

            DataTable dtafe = new DataTable();

            DataTable dt = new DataTable();

            int i = 0;

            foreach (string fn in od.SafeFileNames)
            {
                fname = od.FileNames[0].ToString();
                string p_clave = "", p_pago = "", p_regimenc = "", p_tipocontrato = "";
                if (fname != null)
                {
                    
                    // Starts a visible Excel instance and opens the workbook. UsedRange bounds the
                    // loop, and Cells indices are relative to that range's first cell.
                    Microsoft.Office.Interop.Excel.Application m_objExcel = new Microsoft.Office.Interop.Excel.Application();
                    m_objExcel.Visible = true;
                    Microsoft.Office.Interop.Excel.Workbook workbook = m_objExcel.Workbooks.Open(fname);
                    Microsoft.Office.Interop.Excel._Worksheet worksheet = workbook.Sheets[1];
                    Microsoft.Office.Interop.Excel.Range range = worksheet.UsedRange;
                    // Row 1 is treated as a header. Every field is reset at the start of a row, so
                    // values never carry over from the previous row.
                    for (int row = 2; row <= range.Rows.Count; row++)
                    {
                        p_nombre = p_direccion = p_ncolonia = p_ciudad = p_cp = p_estado = p_pais = p_rfc = p_scurp = p_simss = "";
                        p_fealta = p_tf = p_cinfo = p_salariodo = p_departamento = p_email = p_jornadatrabajo = p_celular = "";
                        p_baseg = p_riesgo = p_puesto = p_rp = p_sis = p_clave = p_pago = p_regimenc = p_tipocontrato = "";
                        for (int col = 1; col <= range.Columns.Count; col++)
                        {
                            // Empty or missing cells leave the field as an empty string and are
                            // not an error.
                            if (range.Cells[row, col] != null && range.Cells[row, col].Value2 != null)
                            {
                                string vfin = "";
           
                                vfin = range.Cells[row, col].Value2.ToString();
                                // Maps sheet columns 1 to 27 by position to the local fields;
                                // columns beyond 27 are ignored.
                                switch (col)
                                {
                                    case 1:
                                        {
                                            p_nombre = vfin;
                                            break;
                                        }
                                    case 2:
                                        {
                                            p_direccion = vfin;
                                            break;
                                        }
                                    case 3:
                                        {
                                            p_ncolonia = vfin;
                                            break;
                                        }
             
                                    case 4:
                                        {
                                            p_fealta = vfin;
                                            p_fealta = "01/01/2019";
                                            break;
                                        }
   
                                    case 5:
                                        {
                                            p_ciudad = vfin;
                                            break;
                                        }

                                    case 6:
                                        {
                                            p_estado = vfin;
                                            break;
                                        }
                                    case 7:
                                        {
                                            p_cp = vfin;
                                            break;
                                        }
                                    case 8:
                                        {
                                            p_pais = vfin;
                                            break;
                                        }
                                    
                                    case 9:
                                        {
                                            p_rfc = vfin;
                                            break;
                                        }
                                    case 10:
                                        {
                                            p_scurp = vfin;
                                            break;
                                        }
                                    case 11:
                                        {
                                            p_simss = vfin;
                                            break;
                                        }
                                    case 12:
                                        {
                                            p_sis = vfin;
                                            break;
                                        }

                                    case 13:
                                        {
                                            p_salariodo = vfin;
                                            break;
                                        }
                                    case 14:
                                        {
                                            p_departamento = vfin;
                                            break;
                                        }
                                    case 15:
                                        {
                                            p_clave = vfin;
                                            break;
                                        }
                                    case 16:
                                        {
                                            p_puesto = vfin;
                                            break;
                                        }
                                    case 17:
                                        {
                                            p_baseg = vfin;
                                            break;
                                        }
                                    case 18:
                                        {
                                            p_cinfo = vfin;
                                            break;
                                        }
                                    case 19:
                                        {
                                            p_rp = vfin;
                                            break;
                                        }
                                    case 20:
                                        {
                                            p_email = vfin;
                                            break;
                                        }
                                    case 21:
                                        {
                                            p_riesgo = vfin;
                                            break;
                                        }
                                    case 22:
                                        {
                                            p_tf = vfin;
                                            p_tf = "01/01/2088";
                                            break;
                                        }
           
                                    case 23:
                                        {
                                            p_regimenc = vfin;
                                            break;
                                        }
                                    case 24:
                                        {
                                            p_tipocontrato = vfin;
                                            break;
                                        }
                                    case 25:
                                        {
                                            p_jornadatrabajo = vfin;
                                            break;
                                        }
                                    case 26:
                                        {
                                            p_pago = vfin;
                                            break;
                                        }
                                    case 27:
                                        {
                                            p_celular = vfin;
                                            break;
                                        }
          


                                    default:
                                        break;

                                }

                            }
                        }
                        dt = new DataTable();
                        // The RFC alone decides whether a row is new. An existing RFC for this
                        // user skips the row without updating it, and re-importing the same file
                        // adds nothing new.
                        dt = milibreria.readdataset("SELECT * FROM nom_empleados where rfc='" + sqltexto(p_rfc) + "' and usuario='" + sqltexto(milibreria.Usuario) + "'", "nom_empleados");
                        if (dt.Rows.Count == 0)
                        {
                            // The new employee is inserted with activo set to 'S', the current
                            // user, and the fields from this row in the order of the column list.
                            milibreria.insertaregistro("insert into nom_empleados(nombre,direccion,colonia,ciudad,estado,cp,rfc,curp,imss,salariodiario,usuario,departamento,email,activo,fecha_alta,regimencontratacion,tipocontrato,tipojornada,riesgo,Periocidad,pago,retiroinfonavitSN,retiroinfonavit,puesto,regpatron,elpassword) values ('" + sqltexto(p_nombre) + "','" + sqltexto(p_direccion) + "','" + sqltexto(p_ncolonia) + "','" + sqltexto(p_ciudad) + "','" + sqltexto(p_estado) + "','" + sqltexto(p_cp) + "','" + sqltexto(p_rfc) + "','" + sqltexto(p_scurp) + "','" + sqltexto(p_simss) + "'," + sqlnumero(p_departamento) + ",'" + sqltexto(milibreria.Usuario) + "','" + sqltexto(p_clave) + "','" + sqltexto(p_puesto) + "','S','" + sqltexto(p_fealta) + "','" + sqltexto(p_pais) + "','" + sqltexto(p_sis) + "','" + sqltexto(p_salariodo) + "','" + sqltexto(p_baseg) + "','" + sqltexto(p_cinfo) + "'," + sqlnumero(p_rp) + ",'" + sqltexto(p_email) + "'," + sqlnumero(p_riesgo) + ",'" + sqltexto(p_regimenc) + "','" + sqltexto(p_jornadatrabajo) + "','" + sqltexto(p_celular) + "')");
                        }
                    }
                    
                    dtae.Dispose();
                    MessageBox.Show("informacion almacenada ");
                    ocupado.Image = test2.Properties.Resources.HAPPY;
                    ocupado.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns the text before the first comma and, through ref, shortens line to what follows
        /// that comma. For "ab,cd,ef" it returns "ab" and leaves "cd,ef". A second call returns
        /// "cd" and leaves "ef".
        /// </summary>
        private string separa(ref string line)
        {

            //lee la informacion hasta la primera coma y luego la borra
            string cadena = "";
            // Lines of three characters or fewer return an empty string and stay unchanged, so a
            // trailing field such as "ef" is never returned.
            if (line.Length > 3)
            {
                int pos = line.IndexOf(",");
                // A longer line without a comma returns the marker "Trouble" and is not changed,
                // so a caller in a loop has to test for that value.
                if (pos >= 0)
                {
                    cadena = line.Substring(0, pos);
                    line = line.Substring(pos+1, line.Length - pos-1);
                }
                else cadena = "Trouble";
            }
            else
            {
                cadena = "";
            }
            return cadena;
        }

 
    }
}
