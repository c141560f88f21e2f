/*
 * Saves the employee shown on the payroll form and prepares a payroll period for calculation. Both
 * build SQL text by hand and pass it to milibreria's read, insert, update and delete helpers.
 * Saving validates the selectors and dates, writes normalized text and numbers back into the
 * controls, then inserts or updates nom_empleados, the employee's account row, a log row and, on
 * request, the history table. Period preparation picks a period, copies the eligible active
 * employees into nom_empleados_calc for the current user and shows them. Date conversions call
 * milibreria.checafechamex and read the converted value from milibreria.fechamex immediately
 * afterwards, so these calls must not be interleaved.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace test2
{
    public partial class nomina : System.Windows.Forms.Form
    {
        /// <summary>
        /// Saves the employee. A chain of guards stops at the first missing or invalid entry and
        /// focuses the offending control where it can, so nothing is written until every check
        /// passes. modo chooses between inserting (Alta) and updating (Modifica). Any other mode
        /// stops at the first check.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (modo.Text != "Alta" && modo.Text != "Modifica")
            {
                MessageBox.Show("favor de seleccionar si es alta o modificacion ...");
                return;
            }
            // tipocontrato is checked here by its text and again below by SelectedValue, so both
            // must be set.
            if (tipocontrato.Text.Length == 0)
            {
                MessageBox.Show("favor de seleccionar tipo de contrato ...");
                return;
            }
            if (!milibreria.ValidarEmail(email.Text))
            {
                MessageBox.Show("El formato de email es invalido");
                email.Focus();
                return;
            }
            if (tnom.Text == "")
            {
                MessageBox.Show("Favor de completar el nombre del Empleado ");
                tnom.Focus();
                return;
            }
            if (C_TipoPercepcion.SelectedValue == null)
            {
                MessageBox.Show("selecciona un tipo de percepcion ...");
                C_TipoPercepcion.Focus();
                return;
            }
            if (tipojornada.SelectedValue == null)
            {
                MessageBox.Show("selecciona un tipo de jornada ...");
                tipojornada.Focus();
                return;
            }
            // A selected value only one character long counts as no real selection and gets the
            // same message as an empty one. regimen follows the same rule below.
            if (tipojornada.SelectedValue.ToString().Length == 1)
            {
                MessageBox.Show("selecciona un tipo de jornada ...");
                tipojornada.Focus();
                return;
            }
            if (periocidad.SelectedValue == null)
            {
                MessageBox.Show("selecciona la periocidad ...");
                periocidad.Focus();
                return;
            }
            if (regimen.SelectedValue == null)
            {
                MessageBox.Show("selecciona regimen ...");
                regimen.Focus();
                return;
            }
            if (regimen.SelectedValue.ToString().Length == 1)
            {
                MessageBox.Show("selecciona regimen ...");
                regimen.Focus();
                return;
            }

            if (tipocontrato.SelectedValue == null)
            {
                MessageBox.Show("selecciona tipo contrato ...");
                tipocontrato.Focus();
                return;
            }
            // The sex selector's text must have at least three characters and start with M or F.
            // Only that first letter is stored in the sexo column.
            if (cbosexo.Text.Length < 3)
            {
                MessageBox.Show("selecciona tipo el Sexo...");
                cbosexo.Focus();
                return;
            }
            if (cbosexo.Text.Substring(0, 1) != "M" && cbosexo.Text.Substring(0, 1) != "F")
            {
                MessageBox.Show("selecciona tipo el Sexo...");
                cbosexo.Focus();
                return;
            }

            // Trims surrounding spaces from the name, address, colonia, delegacion, city and RFC
            // and writes them back to the controls. The duplicate RFC lookup and the saved row
            // therefore use the same trimmed text the user sees. Other text fields are saved as
            // typed.
            string cadena = tnom.Text;
            cadena = cadena.TrimEnd();
            cadena = cadena.TrimStart();
            tnom.Text = cadena;

            cadena = tdir.Text;
            cadena = cadena.TrimEnd();
            cadena = cadena.TrimStart();
            tdir.Text = cadena;

            cadena = tcol.Text;
            cadena = cadena.TrimEnd();
            cadena = cadena.TrimStart();
            tcol.Text = cadena;
            cadena = tdele.Text;
            cadena = cadena.TrimEnd();
            cadena = cadena.TrimStart();
            tdele.Text = cadena;
            cadena = tciu.Text;
            cadena = cadena.TrimEnd();
            cadena = cadena.TrimStart();
            tciu.Text = cadena;
            cadena = trfc.Text;
            cadena = cadena.TrimEnd();
            cadena = cadena.TrimStart();
            trfc.Text = cadena;
            // When the INFONAVIT discount is a percentage or a multiple of the minimum wage, its
            // value must read as nonzero through retornanumero. Any other tipodesc skips this
            // check.
            if (tipodesc.Text == "Porcentaje")
            {
                if (milibreria.retornanumero(valorinfonavit.Text) == 0)
                {
                    MessageBox.Show("Favor de escribir el porcentaje a descontar del infonavit");
                    valorinfonavit.Focus();
                    return;
                }
            }
            if (tipodesc.Text == "Veces SM")
            {
                if (milibreria.retornanumero(valorinfonavit.Text) == 0)
                {
                    MessageBox.Show("Favor de escribir el numero de veces salario minimo a descontar del infonavit");
                    valorinfonavit.Focus();
                    return;
                }
            }
            // "Selecciona" is the placeholder entry. Choosing it shows a message and skips the
            // whole save without an explicit return, because the rest of the method sits in the
            // else branch. The state selector bedos uses the same pattern below.
            if (periocidad.Text == "Selecciona")
            {
                MessageBox.Show("Favor de seleccionar la periocidad");
                periocidad.Focus();
            }
            else
            {
                int idobra = 0;
                // When manejoCC is "Si", a work site from cc is mandatory and its integer id is
                // stored in the nofactura column. Otherwise nofactura is saved as 0.
                if (manejoCC == "Si")
                {
                    if (cc.SelectedValue == null)
                    {
                        MessageBox.Show("Favor de Seleccionar una Obra");
                        return;
                    }
                    idobra = milibreria.retornaentero(cc.SelectedValue.ToString());
                }
                else idobra = 0;
                if (bedos.Text == "Selecciona")
                {
                    MessageBox.Show("Favor de Seleccionar un Estado");
                }
                else
                {
                    // Vacation days must convert to a nonzero integer.
                    if (milibreria.retornaentero(tdiavac.Text) == 0)
                    {
                        MessageBox.Show("Favor de escribir dias de vacaciones");
                        tdiavac.Focus();
                        return;
                    }
                    // An invalid birth or hire date is replaced with today's short date, giving
                    // the user a valid value to edit. The save stops in either case.
                    if (!milibreria.IsDate(dob.Text))
                    {
                        MessageBox.Show("fecha incorreca el formato es DD/MM/CCYY");
                        dob.Text = string.Format("{0:d}", DateTime.Now);
                        dob.Focus();
                        return;
                    }

                    if (!milibreria.IsDate(falta.Text))
                    {
                        MessageBox.Show("fecha incorreca el formato es DD/MM/CCYY");
                        falta.Text = string.Format("{0:d}", DateTime.Now);
                        return;
                    }

                    // Each checafechamex call validates one DD/MM/YYYY entry and leaves its
                    // converted form in milibreria.fechamex, which the next call overwrites. Each
                    // result is therefore copied into its own variable immediately: birth into
                    // fechamex2, hire into fechamex, leave into fechamex3, return into fechamex4
                    // and disability into fechamex5.
                    string fechamex = falta.Text;
                    string fechamex2 = dob.Text;
                    milibreria.checafechamex(fechamex2);
                    fechamex2 = milibreria.fechamex;


                    // Hire, leave, return and disability dates are checked in nested order. Any
                    // failure shows a message and ends the save, since all later work lives in the
                    // innermost else.
                    if (!milibreria.checafechamex(fechamex))
                    {
                        MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                    }
                    else
                    {
                        fechamex = milibreria.fechamex;
                        if (!milibreria.checafechamex(fbaja.Text))
                        {
                            MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY en baja");
                        }
                        else
                        {
                            string fechamex3 = milibreria.fechamex;
                            if (!milibreria.checafechamex(datereturn.Text))
                            {
                                MessageBox.Show("CUIDADO LA FECHA de retorno ES INCORRECTA DD/MM/YYYY");
                            }
                            else
                            {
                                string fechamex4 = milibreria.fechamex;
                                if (!milibreria.checafechamex(datedis.Text))
                                {
                                    MessageBox.Show("CUIDADO LA FECHA de incapacidad ES INCORRECTA DD/MM/YYYY");
                                }
                                else
                                {
                                    string fechamex5 = milibreria.fechamex;
                                    // These amounts are replaced by the numbers retornanumero
                                    // reads from them, because they are later concatenated into
                                    // the SQL without quotes.
                                    infopago.Text = milibreria.retornanumero(infopago.Text).ToString();
                                    prestainfonavit.Text = milibreria.retornanumero(prestainfonavit.Text).ToString();
                                    saldoinfonavit.Text = milibreria.retornanumero(saldoinfonavit.Text).ToString();
                                    tsal.Text = milibreria.retornanumero(tsal.Text).ToString();

                                    string cuentacontable = "";
                                    // Left-pads the perception type code to three digits. "7"
                                    // becomes "007" at the first test, which makes its length 3,
                                    // so the second test does not fire. "12" becomes "012", and
                                    // longer codes pass unchanged.
                                    string codigo = C_TipoPercepcion.SelectedValue.ToString();
                                    if (codigo.Length == 1) codigo = "00" + C_TipoPercepcion.SelectedValue.ToString();
                                    if (codigo.Length == 2) codigo = "0" + C_TipoPercepcion.SelectedValue.ToString();

                                    // With no bank selected, the banco column is saved as an empty
                                    // string.
                                    if (banco.SelectedValue == null) cuentacontable = ""; else cuentacontable = banco.SelectedValue.ToString();
                                    infopago.Text = milibreria.retornanumero(infopago.Text).ToString();
                                    diaspago.Text = milibreria.retornanumero(diaspago.Text).ToString();
                                    string borrainfo;
                                    // The checkbox becomes the S or N flag stored in
                                    // retiroinfonavitSN.
                                    if (checkBox1.Checked)
                                        borrainfo = "S";
                                    else
                                        borrainfo = "N";
                                    if (modo.Text == "Alta")
                                    {
                                        // Alta first rejects an RFC already registered under the
                                        // current usuario, so the same RFC cannot be added twice
                                        // for one user.
                                        DataTable dtf = milibreria.readdataset("SELECT * FROM nom_empleados where rfc='" + escapa(trfc.Text) + "' and usuario='" + milibreria.Usuario + "'", "nom_empleados");
                                        if (dtf.Rows.Count > 0)
                                        {
                                            MessageBox.Show("Cuidado ese empleado ya existe ..");
                                            return;
                                        }
                                        // New employees are stored as active ('S') with
                                        // saldoinfonavit 0 and the SDI rounded to two decimals.
                                        // The returned text is read as the new num_empleado, and a
                                        // value that converts to 0 is treated as a failed insert.
                                        string cadenaa = milibreria.insertaregistroconsecutivo("Insert into nom_empleados(nombre,direccion,colonia,delegacion,ciudad,estado,cp,telefono,rfc,curp,imss,infonavit,salariodiario,pago,departamento,fecha_alta,activo,prestamoinfonavit,retiroinfonavitSN,retiroinfonavit,saldoinfonavit,puesto,regimencontratacion,banco,clabe,tipocontrato,tipojornada,riesgo,periocidad,usuario,fecha_desactivado,email,datedes,diasdes,datereturn,diasvac,diasagui,porvac,sdi,facint,pais,sindicalizado,regpatron,nofactura,TipoPercepcion,uuid,dob,sexo,edocivil,beneficiario,parentesco) Values('" + escapa(tnom.Text) + "','" + escapa(tdir.Text) + "','" + escapa(tcol.Text) + "','" + escapa(tdele.Text) + "','" + escapa(tciu.Text) + "','" + escapa(bedos.Text) + "','" + escapa(tcp.Text) + "','" + escapa(ttel.Text) + "','" + escapa(trfc.Text) + "','" + escapa(tcurp.Text) + "','" + escapa(timss.Text) + "','" + escapa(infonavit.Text) + "'," + tsal.Text + "," + diaspago.Text + ",'" + escapa(tdepto.Text) + "','" + fechamex + "','S'," + prestainfonavit.Text + ",'" + borrainfo + "'," + infopago.Text + ",0,'" + escapa(dpuesto.Text) + "','" + regimen.SelectedValue + "','" + cuentacontable + "','" + escapa(clabe.Text) + "','" + tipocontrato.SelectedValue.ToString() + "','" + tipojornada.SelectedValue.ToString() + "','" + riesgo.SelectedValue.ToString() + "','" + escapa(periocidad.Text) + "','" + milibreria.Usuario + "','" + fechamex3 + "','" + escapa(email.Text) + "','" + fechamex5 + "'," + milibreria.retornaentero(diasdes.Text).ToString() + ",'" + fechamex4 + "'," + milibreria.retornaentero(tdiavac.Text).ToString() + "," + milibreria.retornaentero(tdiasagui.Text).ToString() + "," + milibreria.retornanumero(tporvac.Text).ToString() + "," + Math.Round(milibreria.retornanumero(TSDI.Text), 2).ToString() + "," + milibreria.retornanumero(newfacin.Text).ToString() + ",'" + escapa(pais.Text) + "','" + escapa(sindicato.Text) + "','" + escapa(regpatron.Text) + "'," + idobra.ToString() + ",'" + codigo + "','" + escapa(rfid.Text) + "','" + fechamex2 + "','" + cbosexo.Text.Substring(0, 1) + "','" + escapa(cboedocivil.Text) + "','" + escapa(beneficiario.Text) + "','" + escapa(parentesco.Text) + "')");
                                        if (milibreria.retornaentero(cadenaa) == 0)
                                        {
                                            MessageBox.Show("Cuidado existio un error al grabar..");
                                            return;
                                        }
                                        else
                                        {
                                            // The account combo's text holds the account and its
                                            // description separated by '|'. The account comes from
                                            // SelectedValue and the description is everything
                                            // after the first '|', e.g. "1020|Nomina" gives
                                            // "Nomina". The confirmation message here appears only
                                            // when an account is linked.
                                            if (cbocta.SelectedValue != null)
                                            {
                                                milibreria.insertaregistro("insert into nom_empleado_cuenta(num_empleado,cuenta,usuario,descripcion) values (" + cadenaa + ",'" + escapa(cbocta.SelectedValue.ToString()) + "','" + milibreria.Usuario + "','" + escapa(cbocta.Text.Substring(cbocta.Text.IndexOf('|') + 1)) + "')");
                                                MessageBox.Show("Empleado almacenado ");
                                            }
                                        }
                                    }

                                    // guarda informacion de empleado
                                    if (modo.Text == "Modifica")
                                    {
                                        // Modifica revalidates the leave date and stores its
                                        // converted value as fecha_desactivado.
                                        string fecharealbaja = fbaja.Text;
                                        if (!milibreria.checafechamex(fecharealbaja))
                                        {
                                            MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                                            return;
                                        }
                                        fecharealbaja = milibreria.fechamex;
                                        // DoEvents lets the form process pending window messages,
                                        // such as repaints, between the blocking database calls.
                                        Application.DoEvents();

                                        // Rewrites every field of the row matching tnum and the
                                        // current user. This includes elpassword from pwds, which
                                        // the insert path does not set. A false result stops the
                                        // save before the log and account steps.
                                        if (!milibreria.actualiza("update nom_empleados set nombre='" + escapa(tnom.Text) + "',direccion='" + escapa(tdir.Text) + "',colonia='" + escapa(tcol.Text) + "',delegacion='" + escapa(tdele.Text) + "',ciudad='" + escapa(tciu.Text) + "',estado='" + escapa(bedos.Text) + "',cp='" + escapa(tcp.Text) + "',telefono='" + escapa(ttel.Text) + "',rfc='" + escapa(trfc.Text) + "',curp='" + escapa(tcurp.Text) + "',imss='" + escapa(timss.Text) + "',infonavit='" + escapa(infonavit.Text) + "',salariodiario=" + tsal.Text + ",pago=" + diaspago.Text + ",departamento='" + escapa(tdepto.Text) + "',fecha_alta='" + fechamex + "',prestamoinfonavit=" + prestainfonavit.Text + ",retiroinfonavitSN='" + borrainfo + "',retiroinfonavit=" + milibreria.retornanumero(infopago.Text).ToString() + ",saldoinfonavit=" + milibreria.retornanumero(saldoinfonavit.Text).ToString() + ",puesto='" + escapa(dpuesto.Text) + "',regimencontratacion='" + regimen.SelectedValue + "',banco='" + cuentacontable + "',clabe='" + escapa(clabe.Text) + "',tipocontrato='" + tipocontrato.SelectedValue.ToString() + "',tipojornada='" + tipojornada.SelectedValue.ToString() + "',riesgo='" + riesgo.SelectedValue + "',periocidad='" + escapa(periocidad.Text) + "',fecha_desactivado='" + fecharealbaja + "',email='" + escapa(email.Text) + "',datedes='" + fechamex5 + "',diasdes=" + milibreria.retornaentero(diasdes.Text).ToString() + ",datereturn='" + fechamex4 + "',diasvac=" + milibreria.retornaentero(tdiavac.Text).ToString() + ",diasagui=" + milibreria.retornaentero(tdiasagui.Text).ToString() + ",porvac=" + milibreria.retornanumero(tporvac.Text).ToString() + ",sdi=" + milibreria.retornanumero(TSDI.Text).ToString() + ",facint=" + milibreria.retornanumero(newfacin.Text).ToString() + ",pais='" + escapa(pais.Text) + "',sindicalizado='" + escapa(sindicato.Text) + "',regpatron='" + escapa(regpatron.Text) + "',elpassword='" + escapa(pwds.Text) + "',nofactura=" + idobra.ToString() + ",TipoPercepcion='" + codigo + "',uuid='" + escapa(rfid.Text) + "',dob='" + fechamex2 + "',sexo='" + cbosexo.Text.Substring(0, 1) + "',edocivil='" + escapa(cboedocivil.Text) + "',beneficiario='" + escapa(beneficiario.Text) + "',parentesco='" + escapa(parentesco.Text) + "' where num_empleado=" + milibreria.retornaentero(tnum.Text).ToString() + " and usuario='" + milibreria.Usuario + "'", "nom_empleados"))
                                        {
                                            MessageBox.Show("Cuidado existio un error al actualizar.");
                                            return;
                                        }

                                        // Records the change in LogFile with today's date
                                        // converted through checafechamex, the user's name and
                                        // nick, and the employee number from tnum.
                                        string f = DateTime.Now.ToShortDateString();
                                        milibreria.checafechamex(f);
                                        f = milibreria.fechamex;
                                        Application.DoEvents();
                                        milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + f + "','Cambio Empleado " + escapa(tnum.Text) + "')");

                                        DataTable dtp = new DataTable();
                                        Application.DoEvents();
                                        // If the employee already has an account row it is
                                        // updated; otherwise one is inserted when an item is
                                        // selected. Either way, the combo text must contain a '|'
                                        // after at least one character (IndexOf greater than 0).
                                        // The part before it becomes the account and the part
                                        // after it the description.
                                        dtp = milibreria.readdataset("select * from nom_empleado_cuenta where num_empleado=" + milibreria.retornaentero(tnum.Text).ToString() + " and usuario='" + milibreria.Usuario + "'", "nom_empleado_cuenta");
                                        if (dtp.Rows.Count > 0)
                                        {
                                            if (cbocta.Text.IndexOf('|') > 0)
                                            {
                                                Application.DoEvents();
                                                milibreria.actualiza("update nom_empleado_cuenta set cuenta='" + escapa(cbocta.Text.ToString().Substring(0, cbocta.Text.IndexOf('|'))) + "',descripcion='" + escapa(cbocta.Text.ToString().Substring(cbocta.Text.IndexOf('|') + 1, cbocta.Text.Length - cbocta.Text.IndexOf('|') - 1)) + "' where usuario='" + milibreria.Usuario + "' and num_empleado=" + milibreria.retornaentero(tnum.Text).ToString(), "nom_empleado_cuenta");
                                            }
                                        }
                                        else
                                        {
                                            if (cbocta.SelectedItem != null)
                                            {
                                                if (cbocta.Text.IndexOf('|') > 0)
                                                {
                                                    Application.DoEvents();
                                                    milibreria.insertaregistro("insert into nom_empleado_cuenta(num_empleado,cuenta,usuario,descripcion) values (" + milibreria.retornaentero(tnum.Text).ToString() + ",'" + escapa(cbocta.Text.ToString().Substring(0, cbocta.Text.IndexOf('|'))) + "','" + milibreria.Usuario + "','" + escapa(cbocta.Text.ToString().Substring(cbocta.Text.IndexOf('|') + 1, cbocta.Text.Length - cbocta.Text.IndexOf('|') - 1)) + "')");

                                                }
                                            }
                                        }
                                    }
                                    // Asked after both Alta and Modifica. Answering Yes copies the
                                    // identifying and contract fields into every
                                    // nom_empleados_historia row with this employee number and
                                    // user, so stored history carries the new RFC, CURP and
                                    // related data.
                                    DialogResult dg = MessageBox.Show("Cambias esos RFC y CURP al historico?", "CUIDADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (dg == DialogResult.Yes)
                                    {
                                        Application.DoEvents();
                                        if (!milibreria.actualiza("update nom_empleados_historia set TipoJornada='" + tipojornada.SelectedValue.ToString() + "',rfc='" + escapa(trfc.Text) + "',curp='" + escapa(tcurp.Text) + "',imss='" + escapa(timss.Text) + "',infonavit='" + escapa(infonavit.Text) + "',cp='" + escapa(tcp.Text) + "',pais='" + escapa(pais.Text) + "',estado='" + escapa(bedos.Text) + "',regpatron='" + escapa(regpatron.Text) + "',regimencontratacion='" + regimen.SelectedValue.ToString() + "',tipocontrato='" + tipocontrato.SelectedValue.ToString() + "',nombre='" + escapa(tnom.Text) + "' where num_empleado=" + milibreria.retornaentero(tnum.Text).ToString() + " and usuario='" + milibreria.Usuario + "'", "nom_empleados"))
                                        {
                                            MessageBox.Show("Cuidado existio un error al actualizar.");
                                            return;
                                        }
                                    }
                                    Application.DoEvents();
                                    // Reloads the employee grid for the current user, ordered by
                                    // name, then disables button1 and enables button14.
                                    milibreria.llenargrid(gridempleado, "SELECT * FROM nom_empleados where usuario='" + milibreria.Usuario + "' order by nombre");
                                    MessageBox.Show("Grabacion Satisfactoria ...");
                                    button1.Enabled = false;
                                    button14.Enabled = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        private void salirToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void consultaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Maps the HTML non-breaking-space placeholder "&amp;nbsp;" to an empty string and returns
        /// any other text unchanged.
        /// </summary>
        private string quita(string dato)
        {
            if (dato == "&nbsp;")
                return "";
            else
                return dato;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. A null value becomes an empty string.
        /// </summary>
        private static string escapa(string dato)
        {
            if (dato == null)
                return "";
            return dato.Replace("'", "''");
        }

        /// <summary>
        /// Fills the shared fields vfechaini and vfechafin with the converted period start and end.
        /// Each field first receives the raw text. If the start fails the check, vfechaini keeps
        /// the unconverted entry and the end is not processed at all.
        /// </summary>
        private void cambiofecha()
        {
                vfechaini = perinical.Text;
               
                
                if (!milibreria.checafechamex(vfechaini)) {
                        MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                        perinical.Focus();
                        return;
                }
                vfechaini = milibreria.fechamex;
                vfechafin = perfin.Text;
                if (!milibreria.checafechamex(vfechafin)) {
                        MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                        perfin.Focus();
                        return;
                }

                vfechafin = milibreria.fechamex;
        }

        /// <summary>
        /// Loads the period chosen by payroll type (comboBox3) and calculated flag (comboBox1,
        /// which must be "Si" or "No"). It then refreshes the converted period dates through
        /// cambiofecha.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            if (comboBox1.Text != "Si" && comboBox1.Text != "No")
            {
                MessageBox.Show("Favor de seleccionar la nomina calculada o no!");
                return;
            }

            if (comboBox1.Text == "No")
            {
                // For an uncalculated payroll, the period with the lowest consecutivo still marked
                // calculada='No' fills the start, end, day-count and consecutive boxes. If there
                // is no such period, the boxes keep their previous values.
                DataTable dtperiodo = milibreria.readdataset("select * from nom_periodo where calculada='" + comboBox1.Text + "' and nomina='" + escapa(comboBox3.Text) + "' and usuario='" + milibreria.Usuario + "' order by consecutivo ", "nom_periodo");
                if (dtperiodo.Rows.Count > 0)
                {
                    // Dates are shown with {0:d}, the current culture's short date pattern, and
                    // later conversions read them back in that form.
                    perinical.Text = string.Format("{0:d}", Convert.ToDateTime(dtperiodo.Rows[0]["inicial"].ToString()));
                    perfin.Text = string.Format("{0:d}", Convert.ToDateTime(dtperiodo.Rows[0]["final"].ToString()));
                    nodias.Text = dtperiodo.Rows[0]["nodias"].ToString();
                    perconse.Text = dtperiodo.Rows[0]["consecutivo"].ToString();
                }

                // Lists active employees of the selected periodicity. If none are found, the
                // method returns before hiding comboBox2 and button17 and before cambiofecha runs.
                if (!milibreria.llenargrid(gridpersonal, "SELECT num_empleado, nombre, rfc, salariodiario, pago FROM nom_empleados WHERE Periocidad ='" + escapa(comboBox3.Text) + "'  AND ACTIVO='S' and usuario='" + milibreria.Usuario + "'"))
                {
                    MessageBox.Show("no hay informacion de empleados con esas caracteristicas");
                    return;
                }
                dtperiodo.Dispose();
                comboBox2.Visible = false;
                button17.Visible = false;
            }
            if (comboBox1.Text == "Si")
            {
                // For calculated payrolls, offers the distinct start dates already stored in
                // nom_empleados_historia for this periodicity. It shows comboBox2 and button17 so
                // the user can pick one.
                milibreria.llenacombo(comboBox2, "SELECT DISTINCT fecha_ini from nom_empleados_historia where  periocidad='" + escapa(comboBox3.Text) + "' and usuario='" + milibreria.Usuario + "' order by fecha_ini", "nom_empleados_historia", "fecha_ini", "fecha_ini", 1);
                comboBox2.Visible = true;
                button17.Visible = true;
            }
            cambiofecha();
        }

        private void label27_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Seeds the current user's concept catalog. When the user has no nom_conceptos rows, every
        /// row belonging to user 'PRUEBA' is copied with usuario replaced. Once any row exists,
        /// later calls copy nothing.
        /// </summary>
        private void checaconceptos()
        {
            DataTable dtperiodo = milibreria.readdataset("select * from nom_conceptos where usuario='" + milibreria.Usuario + "'", "nom_coneptos");

            if (dtperiodo.Rows.Count == 0)
            {
                DataTable dtnom = milibreria.readdataset("select * from nom_conceptos where usuario='PRUEBA'", "nom_coneptos");
                int total = dtnom.Rows.Count;
                for (int i = 0; i < total; i++)
                {
                    // num_concepto and monto are inserted unquoted, as numbers. The remaining
                    // columns are escaped and quoted.
                    string sql1 = "INSERT INTO nom_conceptos(num_concepto,concepto,monto,deducible,cuenta,descripcion,origen,tipo,xcalc,noborrar,formula,claveshcp,clave,usuario) " +
                                  "VALUES (" + dtnom.Rows[i]["num_concepto"].ToString() + ",'" + escapa(dtnom.Rows[i]["concepto"].ToString()) + "'," + dtnom.Rows[i]["monto"].ToString() + ",'" +
                                  escapa(dtnom.Rows[i]["deducible"].ToString()) + "','" + escapa(dtnom.Rows[i]["cuenta"].ToString()) + "','" + escapa(dtnom.Rows[i]["descripcion"].ToString()) + "','" + escapa(dtnom.Rows[i]["origen"].ToString()) + "','" +
                                  escapa(dtnom.Rows[i]["tipo"].ToString()) + "','" + escapa(dtnom.Rows[i]["xcalc"].ToString()) + "','" + escapa(dtnom.Rows[i]["noborrar"].ToString()) + "','" + escapa(dtnom.Rows[i]["formula"].ToString()) + "','" +
                                  escapa(dtnom.Rows[i]["claveshcp"].ToString()) + "','" + escapa(dtnom.Rows[i]["clave"].ToString()) + "','" + milibreria.Usuario + "')";

                    string s = milibreria.insertaregistro(sql1);
                }
                dtnom.Dispose();
                dtperiodo.Dispose();
            }      // Chequea NomCobceptos
        }

        /// <summary>
        /// Prepares a payroll run. It seeds concepts, checks the period, rebuilds this user's
        /// nom_empleados_calc rows from the eligible employees, stamps the period dates on them and
        /// shows them in gridacalcular. ocupado shows a loading image at the start and switches to
        /// the HAPPY image once the grid is filled.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            ocupado.Image = test2.Properties.Resources.loader_white;
            ocupado.Refresh();
            checaconceptos();

            // The period's day count must be positive.
            if (milibreria.retornanumero(nodias.Text) <= 0.0)
            {
                MessageBox.Show("Cuidado deberas de escribir el numero de dias contenido en el periodo..");
                nodias.Focus();
                return;
            }

            // Start and end are converted through checafechamex for the selection query below.
            // TryParse afterwards rejects text that does not parse as a date.
            string fechaini = perinical.Text;
            milibreria.checafechamex(fechaini);
            fechaini = milibreria.fechamex;

            string fechafin = perfin.Text;
            milibreria.checafechamex(fechafin);
            fechafin = milibreria.fechamex;

            Application.DoEvents();
            DateTime fechaprueba;
            if (!DateTime.TryParse(perinical.Text, out fechaprueba))
            {
                MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
                perinical.Focus();
                return;
            }
            if (!DateTime.TryParse(perfin.Text, out fechaprueba))
            {
                MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
                perfin.Focus();
                return;
            }
            // Clears only this user's previous calculation rows before refilling them.
            milibreria.eliminaregistro("delete nom_empleados_calc where usuario='" + milibreria.Usuario + "'");
            // Copies each active employee of the selected periodicity whose employment overlaps
            // the period: deactivated on or after the start and hired on or before the end. This
            // insert signals success by returning "OK".
            string cd = milibreria.insertaregistro("Insert into nom_empleados_calc select * from nom_empleados where activo='S' and periocidad='" + escapa(comboBox3.Text) + "' and usuario='" + milibreria.Usuario + "' and fecha_desactivado>='" + fechaini + "' and fecha_alta<='" + fechafin + "'");
            if (cd != "OK")
            {
                MessageBox.Show("Cuidado existio un error al seleccionar los empleados..");
                return;
            }
            else
            {
                DateTime vfechaini = Convert.ToDateTime(perinical.Text);
                if (!milibreria.IsDate(vfechaini))
                {
                    MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
                    perinical.Focus();
                    return;
                }
                vfechaini = Convert.ToDateTime(perfin.Text);
                if (!milibreria.IsDate(vfechaini))
                {
                    MessageBox.Show("Cuidado la fecha es erronea DD/MM/YYYY");
                    perfin.Focus();
                    return;
                }
                string vfechafin = perfin.Text;
                // Swaps day and month. Characters 0-1 (day), 3-4 (month) and 6-9 (year) of a
                // DD/MM/YYYY entry become MM/DD/YYYY, so the text must have at least ten
                // characters in that layout.
                vfechafin = vfechafin.Substring(3, 2) + "/" + vfechafin.Substring(0, 2) + "/" + vfechafin.Substring(6, 4);

                string vfechaini2 = perinical.Text;
                vfechaini2 = vfechaini2.Substring(3, 2) + "/" + vfechaini2.Substring(0, 2) + "/" + vfechaini2.Substring(6, 4);
                milibreria.actualiza("update nom_empleados_calc set fecha_ini='" + vfechaini2 + "',fecha_fin='" + vfechafin + "' where usuario='" + milibreria.Usuario + "'", "nom_empleados_calc");
                // Shows the calculation columns for this user's rows. noempl is set to the grid's
                // row count minus one.
                if (!milibreria.llenargrid(gridacalcular, "SELECT nombre, imss, rfc, curp, salariodiario, pago, sdn, excep1nom, excep1num, excep2nom, excep2num, csubempleo, cisr, cimss, sneto, totalexcep_deducible, fecha_desactivado FROM nom_empleados_calc where usuario='" + milibreria.Usuario + "'"))
                {
                    MessageBox.Show("no hay informacion de empleados con esas caracteristicas");
                }
                else
                {
                    noempl.Text = (gridacalcular.Rows.Count - 1).ToString();
                    ocupado.Image = test2.Properties.Resources.HAPPY;
                }
            }
        }

        /// <summary>
        /// Reads the minimum-wage row with the latest fechafin in the start date's year. It stores
        /// column "a" in the shared vsmg, hands the table back through dtsm and returns column
        /// "uma". With no row it warns and returns 0, leaving vsmg and dtsm untouched.
        /// </summary>
        double traesmg(ref DataTable dtsm)
        {
            int rows;
            double lafecha = 0;
            // The year comes from parsing perinical directly, so the box must hold a parseable
            // date or Convert throws.
            string cone = Convert.ToDateTime(perinical.Text).Year.ToString();
            string fechaini = perinical.Text;
            milibreria.checafechamex(fechaini);
            fechaini = milibreria.fechamex;

            string fechafin = perfin.Text;
            milibreria.checafechamex(fechafin);
            fechafin = milibreria.fechamex;
            Application.DoEvents();
            DataTable dtsm2 = milibreria.readdataset2("select top 1 * from nom_smg where year(fechafin)=" + cone + " order by fechafin desc", "nom_smg", 2);
            rows = dtsm2.Rows.Count;
            if (rows == 0)
            {
                MessageBox.Show("Cuidado SMGZ para el calculo ");
                return 0;
            }
            else
            {
                lafecha = milibreria.retornanumero(dtsm2.Rows[0]["uma"].ToString());
                vsmg = milibreria.retornanumero(dtsm2.Rows[0]["a"].ToString());
                dtsm = dtsm2;
                dtsm2.Dispose();
                return lafecha;
            }
        }

        /// <summary>
        /// Returns column "a" from the first nom_smg row whose fechafin is on or after the
        /// converted period start. If no row qualifies, it warns and returns 0. Unlike traesmg, it
        /// sets no shared field.
        /// </summary>
        double traesmg2()
        {
            int rows;
            double lafecha = 0;
            string cone = Convert.ToDateTime(perinical.Text).Year.ToString();
            string fechaini = perinical.Text;
            milibreria.checafechamex(fechaini);
            fechaini = milibreria.fechamex;

            string fechafin = perfin.Text;
            milibreria.checafechamex(fechafin);
            fechafin = milibreria.fechamex;
            Application.DoEvents();
            DataTable dtsm2 = milibreria.readdataset2("select * from nom_smg where fechafin>='" + fechaini + "'", "nom_smg", 2);
            rows = dtsm2.Rows.Count;
            if (rows == 0)
            {
                MessageBox.Show("Cuidado SMGZ para el calculo ");
                return 0;
            }
            else
            {
                lafecha = milibreria.retornanumero(dtsm2.Rows[0]["a"].ToString());
                dtsm2.Dispose();
                return lafecha;
            }
        }
    }
}
