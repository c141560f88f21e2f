using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace test2
{
    // Métodos que el código de nomina llama y ningún archivo define.
    public partial class nomina : Form
    {
        // comprime el XML del recibo en data (zip que recibe el PAC)
        private void Comprimir(string numero, string serie, string archivoxml)
        {
            // The zip is not returned; it is kept in the form field data, so any later step that
            // needs it reads it from there after this call.
            data = milibreria.ComprimirXml(numero, serie, archivoxml);
        }

        // descomprime la respuesta del PAC (zip con el XML timbrado) sobre el XML del recibo
        private void Descomprimir(byte[] respuesta, string archivoxml, string numero)
        {
            // The unpacked PAC response is written over archivoxml, so the unsigned receipt at
            // that path is replaced by the response content.
            milibreria.DescomprimirXml(respuesta, archivoxml);
        }

        // baja por FTP <server><rutadestino>/<nombredestino> a <origen>\<nombredestino>
        private static bool DisplayFileFromServer(string server, string user, string pass, string origen, string rutadestino, string nombredestino)
        {
            try
            {
                // CreateDirectory does nothing when the folder already exists, so the local target
                // folder is always present before DownloadFile writes into it.
                Directory.CreateDirectory(origen);
                using (System.Net.WebClient cliente = new System.Net.WebClient())
                {
                    cliente.Credentials = new System.Net.NetworkCredential(user, pass);
                    cliente.DownloadFile(server + rutadestino + "/" + nombredestino, origen + "\\" + nombredestino);
                }
                return true;
            }
            catch (System.Net.WebException)
            {
                // Only WebException is caught (network or credential failures), which shows the
                // warning and returns false; any other exception, such as a local IO error,
                // reaches the caller.
                MessageBox.Show("Cuidado el proceso de respaldo no funciona..");
                return false;
            }
        }

        private static MemoryStream FileToMemory(string filename)
        {
            // The whole file is read into memory first, so the returned stream does not keep the
            // file open.
            return new MemoryStream(File.ReadAllBytes(filename));
        }

        // termina el calculo: muestra lo calculado del periodo y el boton para grabarlo
        private void continuasave(bool mostrargrabar, string fechaini, string fechafin)
        {
            // Rows are matched on the user and on the exact fecha_ini and fecha_fin text, so the
            // dates must be in the same format they were stored with.
            milibreria.llenargrid(gridacalcular, "SELECT nombre, imss, rfc, curp, salariodiario, pago, sdn, excep1nom, excep1num, excep2nom, excep2num, csubempleo, cisr, cimss, sneto, totalexcep_deducible, fecha_desactivado FROM nom_empleados_calc where usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(fechaini) + "' and fecha_fin='" + textosql(fechafin) + "'");
            // One is subtracted for the empty new-row line the grid shows at the end; 10 employees
            // give 11 grid rows and show 10.
            noempl.Text = (gridacalcular.Rows.Count - 1).ToString();
            button12.Visible = mostrargrabar;
            button12.Enabled = mostrargrabar;
        }

        // GRABAR: cierra el periodo calculado, pasa nom_empleados_calc a la historia con sus percepciones y deducciones
        private void button12_Click(object sender, EventArgs e)
        {
            string fechaini = perinical.Text;
            // checafechamex returns nothing; its normalised date is read from milibreria.fechamex,
            // so each value must be taken right after its own call, before the next call
            // overwrites it.
            milibreria.checafechamex(fechaini);
            fechaini = milibreria.fechamex;
            string fechafin = perfin.Text;
            milibreria.checafechamex(fechafin);
            fechafin = milibreria.fechamex;
            DataTable calculo = milibreria.readdataset("select * from nom_empleados_calc where usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(fechaini) + "' and fecha_fin='" + textosql(fechafin) + "'", "nom_empleados_calc");
            if (calculo.Rows.Count == 0)
            {
                MessageBox.Show("no hay informacion calculada de ese periodo...");
                return;
            }
            DataTable historia = milibreria.readdataset("select num_empleado from nom_empleados_historia where usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(fechaini) + "' and fecha_fin='" + textosql(fechafin) + "'", "nom_empleados_historia");
            // If any history row exists for this user and period, the save is blocked, so this
            // path records a period at most once.
            if (historia.Rows.Count > 0)
            {
                MessageBox.Show("Cuidado ese periodo ya fue grabado ");
                return;
            }
            // select * copies whole rows, so both tables need the same columns in the same order;
            // insertaregistro reports success as "OK", and any other text is shown before
            // stopping, leaving the concept tables untouched.
            string cd = milibreria.insertaregistro("Insert into nom_empleados_historia select * from nom_empleados_calc where usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(fechaini) + "' and fecha_fin='" + textosql(fechafin) + "'");
            if (cd != "OK")
            {
                MessageBox.Show("Cuidado existio un error al grabar la historia.. " + cd);
                return;
            }
            // Any concept rows already stored for this user and period are cleared first, so the
            // loop below writes the only set.
            milibreria.eliminadatos("delete nom_percepciones where usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(fechaini) + "' and fecha_fin='" + textosql(fechafin) + "'");
            milibreria.eliminadatos("delete nom_deducciones where usuario='" + textosql(milibreria.Usuario) + "' and fecha_ini='" + textosql(fechaini) + "' and fecha_fin='" + textosql(fechafin) + "'");
            for (int i = 0; i < calculo.Rows.Count; i++)
            {
                DataRow r = calculo.Rows[i];
                string num = r["num_empleado"].ToString();
                double sueldo = milibreria.retornanumero(r["sdn"].ToString());
                double subsidio = milibreria.retornanumero(r["csubempleo"].ToString());
                double isr = milibreria.retornanumero(r["cisr"].ToString());
                double imss = milibreria.retornanumero(r["cimss"].ToString());
                // SUELDO is always written, even at zero, and goes in the taxed (grabado) column;
                // subsidy, ISR and IMSS are written only when positive and go in the exempt
                // column.
                grabaconcepto("nom_percepciones", num, fechaini, fechafin, "001", "SUELDO", sueldo, 0);
                if (subsidio > 0) grabaconcepto("nom_percepciones", num, fechaini, fechafin, "017", "SUBSIDIO AL EMPLEO", 0, subsidio);
                if (isr > 0) grabaconcepto("nom_deducciones", num, fechaini, fechafin, "002", "ISR", 0, isr);
                if (imss > 0) grabaconcepto("nom_deducciones", num, fechaini, fechafin, "001", "IMSS", 0, imss);
                // incidencias del periodo: las de nom_conceptos deducibles van a deducciones, las demas a percepciones
                for (int k = 1; k <= 6; k++)
                {
                    // k builds the column names excep1nom through excep6nom and their matching
                    // excepNnum amounts, for example "excep3nom" with "excep3num".
                    string concepto = r["excep" + k + "nom"].ToString();
                    double importe = milibreria.retornanumero(r["excep" + k + "num"].ToString());
                    // An empty concept name or a zero amount produces no row.
                    if (concepto.Length == 0 || importe == 0) continue;
                    DataTable con = milibreria.readdataset("select * from nom_conceptos where usuario='" + textosql(milibreria.Usuario) + "' and concepto='" + textosql(concepto) + "'", "nom_conceptos");
                    // A concept that is not in nom_conceptos gets an empty clave but is still
                    // recorded.
                    string clave = con.Rows.Count > 0 ? con.Rows[0]["claveshcp"].ToString() : "";
                    // A negative amount or a deducible value starting with S in any case makes a
                    // deduction stored as its absolute value: -150 becomes deduction 150. A
                    // positive non-deducible 200 becomes perception grabado 200.
                    bool deduccion = importe < 0 || (con.Rows.Count > 0 && con.Rows[0]["deducible"].ToString().ToUpper().StartsWith("S"));
                    if (deduccion) grabaconcepto("nom_deducciones", num, fechaini, fechafin, clave, concepto, 0, Math.Abs(importe));
                    else grabaconcepto("nom_percepciones", num, fechaini, fechafin, clave, concepto, importe, 0);
                    con.Dispose();
                }
            }
            // nom_periodo is matched on inicial and final, not fecha_ini and fecha_fin, and is
            // flagged calculada='Si'.
            milibreria.actualiza("update nom_periodo set calculada='Si' where usuario='" + textosql(milibreria.Usuario) + "' and inicial='" + textosql(fechaini) + "' and final='" + textosql(fechafin) + "'", "nom_periodo");
            calculo.Dispose();
            button12.Visible = false;
            mododata.Text = "grabada";
            MessageBox.Show("Periodo grabado, ya puedes timbrar, imprimir y generar la poliza");
        }

        private void grabaconcepto(string tabla, string num_empleado, string fechaini, string fechafin, string codigo, string concepto, double grabado, double exento)
        {
            // codigo is written to both the codigo and clave columns, and amounts are rounded to
            // two decimals (1234.567 becomes 1234.57); num_empleado goes in unquoted, so it must
            // be numeric text.
            milibreria.insertaregistro("insert into " + tabla + "(num_empleado,fecha_ini,fecha_fin,codigo,clave,concepto,grabado,exento,usuario) values (" + num_empleado + ",'" + textosql(fechaini) + "','" + textosql(fechafin) + "','" + textosql(codigo) + "','" + textosql(codigo) + "','" + textosql(concepto) + "'," + Math.Round(grabado, 2).ToString() + "," + Math.Round(exento, 2).ToString() + ",'" + textosql(milibreria.Usuario) + "')");
        }

        // aguinaldo de un empleado por sus dias (monto: los dias de aguinaldo, nocant de la incidencia) a su salario diario:
        // exento hasta 30 UMA, el resto gravado con ISR de la tabla mensual del año.
        // "no": solo calcula la incidencia (nvototal, lgravado, lexcento); "todos": lo deja en nom_empleados_calc para timbrar
        // (sin UUID: la copia de nom_empleados trae en uuid el gafete del empleado).
        private void paracalcularaguinaldo(string num_empleado, string modo, string todos, double monto)
        {
            DataTable dt = new DataTable();
            // traesmg fills dt and returns the daily UMA value used as the exemption unit.
            double uma = traesmg(ref dt);
            double salario = Vsalariodiario;
            if (todos == "todos")
            {
                DataTable emp = milibreria.readdataset("select salariodiario from nom_empleados_calc where usuario='" + textosql(milibreria.Usuario) + "' and num_empleado=" + num_empleado, "nom_empleados_calc");
                if (emp.Rows.Count > 0) salario = milibreria.retornanumero(emp.Rows[0]["salariodiario"].ToString());
            }
            // With monto 15 days, salary 300 and uma 100: total 4500, cap 30×100=3000, exento
            // 3000, gravado 1500; with total 2000, exento is 2000 and gravado 0.
            double total = Math.Round(monto * salario, 2);
            double exento = Math.Round(Math.Min(total, 30 * uma), 2);
            double gravado = Math.Round(total - exento, 2);
            nvototal.Text = total.ToString();
            lgravado.Text = gravado.ToString();
            lexcento.Text = exento.ToString();
            if (todos != "todos") return;
            double isr = 0;
            // Convert.ToDateTime throws if perinical does not hold a date; the year picks which
            // year's tax table applies.
            string year = Convert.ToDateTime(perinical.Text).Year.ToString();
            // The monthly tax table row is chosen by gravado lying between base and ls for that
            // year.
            DataTable tarifa = milibreria.readdataset2("select * from nom_table_subsidio where " + gravado.ToString() + " between base and ls and periodo='" + year + "' and tipobase='MES'", "nom_table_subsidio", 2);
            // ISR = (gravado − BASE) × PORCENTUAL / 100 + CF; gravado 1500, BASE 1000, 10% and CF
            // 20 give 70. A zero gravado or no matching row leaves ISR at 0.
            if (gravado > 0 && tarifa.Rows.Count > 0)
                isr = Math.Round((gravado - milibreria.retornanumero(tarifa.Rows[0]["BASE"].ToString())) * milibreria.retornanumero(tarifa.Rows[0]["PORCENTUAL"].ToString()) / 100.0 + milibreria.retornanumero(tarifa.Rows[0]["CF"].ToString()), 2);
            // sdn takes the total and cisr the ISR, which button12_Click later records as SUELDO
            // and ISR; sneto becomes total minus ISR (4500 − 70 = 4430).
            milibreria.actualiza("update nom_empleados_calc set sdn=" + total.ToString() + ",invalidez=" + exento.ToString() + ",cesentia=" + gravado.ToString() + ",isrcalculado=" + isr.ToString() + ",cisr=" + isr.ToString() + ",sneto=" + Math.Round(total - isr, 2).ToString() + ",uuid=null where usuario='" + textosql(milibreria.Usuario) + "' and num_empleado=" + num_empleado, "nom_empleados_calc");
        }
    }
}
