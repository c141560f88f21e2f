/*
 * Rebuilds per-employee accumulations in acumnom and computes vacation premium, Sunday premium and
 * profit-sharing figures for the nomina form. It also walks history rows to call otroemail, and
 * uploads files over FTP. rephist2ant reads backed-up history for the period typed in perinical
 * and perfin and folds each row's concepts into one acumnom row per employee and concept.
 * concepto_Leave and porcvaca_Leave react to the concept picked in cboconcepto and send vacation
 * premium to seekvacaiones. seekvacaiones takes entitled days from leyvacas and splits the premium
 * into exempt and taxed parts against the shared umaglobal ceiling, which calculaprimav also sets.
 * button10_Click_1 calls otroemail for each flagged history row, and the two upweb overloads
 * create remote directories before uploading a local file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Net;
using System.IO;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Utilities.Net;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;
using System.Drawing.Drawing2D;
using System.ServiceModel;
using System.Drawing.Imaging;

namespace test2
{
   public partial class nomina : System.Windows.Forms.Form
   {
        /// <summary>
        /// Rebuilds acumnom for the current user. It validates both period dates and empties the
        /// user's acumnom rows. Then, for every employee with backed-up history in the period, it
        /// adds each history row's five exception concepts and its ISR, IMSS, SUELDO and SUBSIDIO
        /// amounts into one running row per employee and concept. Example: a row with BONO 100
        /// whose fecha_ini falls in January, then a row with BONO 50 whose fecha_fin falls in
        /// February, leave one BONO row with monto 150, mesini 1 and mesfin 2.
        /// </summary>
        private void rephist2ant()
        {
            string fechain = "";
            string fechafn = "";

            Report_Entry[] entry = new Report_Entry[20];

            for (int inc = 0; inc < 20; inc++)
            {
                entry[inc] = new Report_Entry(); // organiza los registros por sucursal

            }

            string clavenivel;
            int niveles;
            string w;
            System.Data.DataTable _dataset = new System.Data.DataTable();

            // checafechamex validates the text and also leaves the converted date in
            // milibreria.fechamex. That field has to be read right after each successful check,
            // before the next check overwrites it.
            if (!milibreria.checafechamex(perinical.Text))
            {
                MessageBox.Show("Cuidado con la fecha ..");
                return;
            }

            fechain = milibreria.fechamex;

            // verifica la fecha del fin
            if (!milibreria.checafechamex(perfin.Text))
            {
                MessageBox.Show("Cuidado con la fecha ..");
                return;
            }
            // A failed check on either date returns before any table is read or cleared.
            fechafn = textosql(milibreria.fechamex);

            string usuario = textosql(milibreria.Usuario);

            // One row per employee whose history lies fully inside the period, with fecha_ini on
            // or after the start and fecha_fin on or before the end. A history row that straddles
            // either boundary is not picked up.
            w = "select DISTINCT num_empleado from nom_empleados_historia_backup WHERE usuario='" + usuario + "' and fecha_ini>='" + fechain + "' and fecha_fin<='" + fechafn + "'";

            _dataset = milibreria.readdataset(w, "nom_empleados_historia_backup");

            // buscamos todos los empleados y ordenamos por numero de empleado
            bool flag = false;
            bool flag2 = false;

            double total = 0;

            System.Data.DataTable dshist = new System.Data.DataTable();
            System.Data.DataTable dsac = new System.Data.DataTable();

            creartablas.acumnom();
            // The user's acumnom rows are deleted before the loop because every later step adds to
            // monto. Without this, running the report twice would double every total.
            milibreria.eliminaregistro("delete acumnom where usuario='" + milibreria.Usuario + "'");

            for (int inc = 0; inc < _dataset.Rows.Count; inc++)
            {
                // preguntamos los repartos  de la nomina anterior 


                flag2 = false;

                // lee el historial de la nomina 

                string sqlhist = "select * from nom_empleados_historia_backup where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + "and fecha_ini>='" + fechain.ToString() + "' and fecha_fin<='" + fechafn.ToString() + "'";
                // All of this employee's history rows in the period. They are folded into acumnom
                // in the order the query returns them, which decides the final mesfin.
                dshist = milibreria.readdataset(sqlhist, "nom_empleados_historia_backup");

                string col;
                DateTime fechas;
                

                for (int y = 0; y < dshist.Rows.Count; y++)
                {
                    // The same block repeats for excep1 to excep5: look up the employee's acumnom
                    // row for the concept name, add the amount if the row exists, otherwise insert
                    // it. A concept that appears in two slots of one history row is summed,
                    // because the second lookup finds the row the first one inserted.
                    col = textosql(dshist.Rows[y]["excep1nom"].ToString());
                    dsac = milibreria.readdataset("select * from acumnom where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom");

                    if (dsac.Rows.Count > 0)
                    {
                        // On an existing row only monto and mesfin change. mesfin therefore ends
                        // as the month of the last folded row's fecha_fin, while mesini keeps the
                        // month stored when the row was first inserted.
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_fin"].ToString());
                        
                        // An empty concept name writes nothing, although the acumnom lookup above
                        // still runs for it.
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma y si es negativo resta
                            if (!milibreria.actualiza("update acumnom set monto=monto+" + dshist.Rows[y]["excep1num"].ToString() + ", mesfin="+fechas.Month.ToString()+" where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom")) MessageBox.Show("no actualizo");
                        }
                            
                    }
                    else
                    {
                        // A new exception row starts with mesini taken from this row's fecha_ini
                        // and mesfin set to 0. mesfin gets a real month only when a later history
                        // row updates it.
                        fechas= Convert.ToDateTime(dshist.Rows[y]["fecha_ini"].ToString());
                        
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma
                            if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values(" + _dataset.Rows[inc]["num_empleado"].ToString() + ",'" + col + "'," + dshist.Rows[y]["excep1num"].ToString() + ",'" + usuario + "'," + fechas.Month.ToString() + ",0)") != "OK") MessageBox.Show("insert no succefull");
                        }
                    }

                    // Second exception slot; same update-or-insert rules as the first.
                    col = textosql(dshist.Rows[y]["excep2nom"].ToString());
                    dsac = milibreria.readdataset("select * from acumnom where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom");

                    if (dsac.Rows.Count > 0)
                    {
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_fin"].ToString());
                        
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma y si es negativo resta
                            if (!milibreria.actualiza("update acumnom set monto=monto+" + dshist.Rows[y]["excep2num"].ToString() + ", mesfin="+fechas.Month.ToString()+" where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom")) MessageBox.Show("no actualizo");
                        }
                            
                    }
                    else
                    {
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_ini"].ToString());
                        
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma
                            if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values(" + _dataset.Rows[inc]["num_empleado"].ToString() + ",'" + col + "'," + dshist.Rows[y]["excep2num"].ToString() + ",'" + usuario + "'," + fechas.Month.ToString() + ",0)") != "OK") MessageBox.Show("insert no succefull");
                        }
                    }



                    // Third exception slot; same rules.
                    col = textosql(dshist.Rows[y]["excep3nom"].ToString());
                    dsac = milibreria.readdataset("select * from acumnom where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom");

                    if (dsac.Rows.Count > 0)
                    {
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_fin"].ToString());
                        
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma y si es negativo resta
                            if (!milibreria.actualiza("update acumnom set monto=monto+" + dshist.Rows[y]["excep3num"].ToString() + ", mesfin=" + fechas.Month.ToString() + " where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom")) MessageBox.Show("no actualizo");
                        }
                            
                    }
                    else
                    {
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_ini"].ToString());
                        
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma
                            if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values(" + _dataset.Rows[inc]["num_empleado"].ToString() + ",'" + col + "'," + dshist.Rows[y]["excep3num"].ToString() + ",'" + usuario + "'," + fechas.Month.ToString() + ",0)") != "OK") MessageBox.Show("insert no succefull");
                        }
                    }


                    // Fourth exception slot; same rules.
                    col = textosql(dshist.Rows[y]["excep4nom"].ToString());
                    dsac = milibreria.readdataset("select * from acumnom where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom");

                    if (dsac.Rows.Count > 0)
                    {
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_fin"].ToString());
                        
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma y si es negativo resta
                            if (!milibreria.actualiza("update acumnom set monto=monto+" + dshist.Rows[y]["excep4num"].ToString() + ", mesfin="+fechas.Month.ToString()+" where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom")) MessageBox.Show("no actualizo");
                        }
                            
                    }
                    else
                    {
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_ini"].ToString());
                        
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma
                            if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values(" + _dataset.Rows[inc]["num_empleado"].ToString() + ",'" + col + "'," + dshist.Rows[y]["excep4num"].ToString() + ",'" + usuario + "'," + fechas.Month.ToString() + ",0)") != "OK") MessageBox.Show("insert no succefull");
                        }
                    }


                    // Fifth exception slot; same rules.
                    col = textosql(dshist.Rows[y]["excep5nom"].ToString());
                    dsac = milibreria.readdataset("select * from acumnom where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom");

                    if (dsac.Rows.Count > 0)
                    {
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_fin"].ToString());
                        
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma y si es negativo resta
                            if (!milibreria.actualiza("update acumnom set monto=monto+" + dshist.Rows[y]["excep5num"].ToString() + ", mesfin="+fechas.Month.ToString()+" where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='" + col + "'", "acumnom")) MessageBox.Show("no actualizo");
                        }
                            

                    }

                    else
                    {
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_ini"].ToString());
                        
                        if (col.Length > 0)
                        {
                            // si es positivo un numero suma
                            if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values(" + _dataset.Rows[inc]["num_empleado"].ToString() + ",'" + col + "'," + dshist.Rows[y]["excep5num"].ToString() + ",'" + usuario + "'," + fechas.Month.ToString() + ",0)") != "OK") MessageBox.Show("insert no succefull");
                        }
                    }



                    // fechas is reset to fecha_fin for the fixed concepts. Convert.ToDateTime
                    // parses the column text with the current culture. If the ISR row has to be
                    // inserted, fechas switches to fecha_ini and is not reset. The IMSS, SUELDO
                    // and SUBSIDIO updates for this same history row then write fecha_ini's month
                    // as mesfin.
                    fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_fin"].ToString());

                    // calculos indirectos , isr, imss y simulado del salario
                    dsac = milibreria.readdataset("select * from acumnom where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='ISR'", "acumnom");

                    // ISR, IMSS, SUELDO and SUBSIDIO are written for every history row, with no
                    // empty-name check. Their amounts go through retornanumero, and its numeric
                    // result is placed in the SQL. The exception slots instead place the column
                    // text directly.
                    if (dsac.Rows.Count > 0)
                    {
                        // si es positivo un numero suma y si es negativo resta
                        if (!milibreria.actualiza("update acumnom set monto=monto+" + milibreria.retornanumero(dshist.Rows[y]["cisr"].ToString()).ToString() + ", mesfin="+fechas.Month.ToString()+" where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='ISR'", "acumnom")) MessageBox.Show("no actualizo");
                    }
                    else
                    {
                        // A newly inserted fixed concept gets both mesini and mesfin set to this
                        // row's fecha_ini month, unlike exception concepts, which start with
                        // mesfin 0.
                        fechas = Convert.ToDateTime(dshist.Rows[y]["fecha_ini"].ToString());

                        // si es positivo un numero suma
                        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values(" + _dataset.Rows[inc]["num_empleado"].ToString() + ",'ISR'," + milibreria.retornanumero(dshist.Rows[y]["cisr"].ToString()).ToString() + ",'" + usuario + "'," + fechas.Month.ToString() + "," + fechas.Month.ToString() + ")") != "OK") MessageBox.Show("no inserto");

                    }


                    // calculos indirectos , isr, imss y simulado del salario

                    dsac = milibreria.readdataset("select * from acumnom where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='IMSS'", "acumnom");

                    // IMSS accumulates cimss. On update, mesfin uses whatever month fechas holds
                    // after the ISR step.
                    if (dsac.Rows.Count > 0)
                    {
                       
                            // si es positivo un numero suma y si es negativo resta
                            if (!milibreria.actualiza("update acumnom set monto=monto+" + milibreria.retornanumero(dshist.Rows[y]["cimss"].ToString()).ToString() + ", mesfin="+fechas.Month.ToString()+" where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='IMSS'", "acumnom")) MessageBox.Show("no actualizo");
                        
                    }
                    else
                    {
                        // si es positivo un numero suma
                        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values(" + _dataset.Rows[inc]["num_empleado"].ToString() + ",'IMSS'," + milibreria.retornanumero(dshist.Rows[y]["cimss"].ToString()).ToString() + ",'" + usuario + "'," + fechas.Month.ToString() + "," + fechas.Month.ToString() + ")") != "OK") MessageBox.Show("no inserto");

                    }


                    // calculos indirectos , isr, imss y simulado del salario

                    dsac = milibreria.readdataset("select * from acumnom where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='SUELDO'", "acumnom");

                    // SUELDO accumulates sneto with the same update-or-insert rule.
                    if (dsac.Rows.Count > 0)
                    {
                        // si es positivo un numero suma y si es negativo resta
                        if (!milibreria.actualiza("update acumnom set monto=monto+" + milibreria.retornanumero(dshist.Rows[y]["sneto"].ToString()).ToString() + ", mesfin="+fechas.Month.ToString()+" where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='SUELDO'", "acumnom")) MessageBox.Show("no actualizo");

                    }
                    else
                    {
                        // si es positivo un numero suma
                        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values(" + _dataset.Rows[inc]["num_empleado"].ToString() + ",'SUELDO'," + milibreria.retornanumero(dshist.Rows[y]["sneto"].ToString()).ToString() + ",'" + usuario + "'," + fechas.Month.ToString() + "," + fechas.Month.ToString() + ")") != "OK") MessageBox.Show("no inserto");

                    }

                    // SUBSIDIO accumulates csubempleo with the same update-or-insert rule.
                    dsac = milibreria.readdataset("select * from acumnom where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='SUBSIDIO'", "acumnom");

                    if (dsac.Rows.Count > 0)
                    {
                        // si es positivo un numero suma y si es negativo resta
                        if (!milibreria.actualiza("update acumnom set monto=monto+" + milibreria.retornanumero(dshist.Rows[y]["csubempleo"].ToString()).ToString() + ", mesfin="+fechas.Month.ToString()+" where usuario='" + usuario + "' and num_empleado=" + _dataset.Rows[inc]["num_empleado"].ToString() + " and concepto='SUBSIDIO'", "acumnom")) MessageBox.Show("no actualizo");

                    }
                    else
                    {
                        // si es positivo un numero suma
                        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values(" + _dataset.Rows[inc]["num_empleado"].ToString() + ",'SUBSIDIO'," + milibreria.retornanumero(dshist.Rows[y]["csubempleo"].ToString()).ToString() + ",'" + usuario + "'," + fechas.Month.ToString() + "," + fechas.Month.ToString() + ")") != "OK") MessageBox.Show("no inserto");

                    }
                }



            }

        }

        /// <summary>
        /// Leaving the percentage box recalculates. Vacation premium goes through
        /// seekvacaiones(true), which keeps the day count typed in tdiasvaca and recomputes the
        /// amounts from it. Every other concept goes to calculame.
        /// </summary>
        private void porcvaca_Leave(object sender, EventArgs e)
        {
           if(cboconcepto.Text!="PRIMA VACACIONAL")
            calculame();
            else
            seekvacaiones(true);

        }

        /// <summary>
        /// Shows and relabels the shared labels for profit-sharing capture. It reuses the same
        /// input boxes the vacation premium uses: tdiasvaca, porcvaca, exprima and grabprima.
        /// </summary>
        private void activaptu()
        {
            label41.Visible = true;
            label41.Text = "Dias Trabajados";
            label42.Visible = true;
            label42.Text = "Utilidad Gral:";
            label46.Visible = true;
            label46.Text = "Ptu1";
            label47.Visible = true;
            label47.Text = "Ptu2";

            tdiasvaca.Visible = true;
            porcvaca.Visible = true;
            exprima.Visible = true;
            grabprima.Visible = true;
        }
        /// <summary>
        /// Splits the vacation amount, lsald times tdiasvaca, into an exempt part in exprima and a
        /// taxed part in grabprima. The ceiling is fifteen times traesmg's result. Example: lsald
        /// 500 and 6 days give 3000. With a ceiling of 1500, exprima shows 1500 and grabprima 1500.
        /// With a ceiling of 4000, exprima shows 3000 and grabprima 0.
        /// </summary>
        private void calculaprimav()
        {
            //  verificamos la antiguedad del empleado
            DateTime fechaingreso = Convert.ToDateTime(falta.Text);
            DateTime fechactl = DateTime.Now;

            TimeSpan _degreeDiff = fechactl - fechaingreso;

            int dias = (int)_degreeDiff.TotalDays;

            fechaingreso = Convert.ToDateTime(falta.Text);
            DateTime fechabase = Convert.ToDateTime(falta.Text);

            TimeSpan _degreeDiff2 = fechactl - fechaingreso;
            double vserv2 = Math.Round((Convert.ToDouble(_degreeDiff.Days) / 365), 0);
            double vserv = Math.Round((Convert.ToDouble(_degreeDiff2.Days) / 365), 0);

            // obtenemos el ano de la fecha inicial y final
            int ano1 = Convert.ToDateTime(falta.Text).Year;
            int ano2 = Convert.ToDateTime(perfin.Text).Year;

            int vano_actual = 0;
            double ld = 0;

            double ld_temp = 0;
            ld_temp = milibreria.retornanumero(lsald.Text) * milibreria.retornanumero(tdiasvaca.Text);

            System.Data.DataTable dx = new System.Data.DataTable();
            // umaglobal is a form field shared with seekvacaiones; each call overwrites it with
            // the current ceiling.
            umaglobal = this.traesmg(ref dx) * 15;

            // lsald es el sueldo diario integrado
            exprima.Text = String.Format("{0:n}", ld_temp);

            

            // When the amount equals the ceiling this branch is taken, giving a taxed part of 0.00
            // and the ceiling as the exempt part.
            if (umaglobal <= ld_temp)
            {
                grabprima.Text = String.Format("{0:n}", (ld_temp - umaglobal));
                exprima.Text = String.Format("{0:n}", umaglobal);
            }
            else
                grabprima.Text = String.Format("{0:n}", 0);



            // la cantidad de dias del periodo
            nocant.Text = tdiasvaca.Text;



        }
        /// <summary>
        /// Looks up the employee's vacation entitlement in leyvacas by years of service and rejects
        /// a day count above it. It computes the premium as a quarter of lsald per day and splits
        /// it into exempt and taxed parts at fifteen times traesmg's result. cambiocant false, used
        /// when the concept is first chosen, fills tdiasvaca with the entitlement. True, used when
        /// porcvaca is left, keeps the user's count.
        /// </summary>
        private void seekvacaiones(bool cambiocant)
        {
            

            activaprima();
            label42.Text = "% Prima Vacaciones";
            // falta holds the hire date. With no date there is no service length, so the method
            // stops before parsing.
            if (falta.Text == "")
            {
                MessageBox.Show("favor de seleccionar de forma correcta los datos...");
                return;
            }
            //  verificamos la antiguedad del empleado
            DataRow[] dr;

            // Convert.ToDateTime throws on text it cannot parse, so a malformed falta ends the
            // method with an exception rather than a message.
            DateTime fechaingreso = Convert.ToDateTime(falta.Text);
            DateTime fechactl = DateTime.Now;

            TimeSpan _degreeDiff = fechactl - fechaingreso;

            int dias = (int)_degreeDiff.TotalDays;

            fechaingreso = Convert.ToDateTime(falta.Text);
            DateTime fechabase = Convert.ToDateTime(falta.Text);

            TimeSpan _degreeDiff2 = fechactl - fechaingreso;
            // Service years are days divided by 365, rounded with Math.Round's default to-even
            // rule. For example, 800 days give 2.19, hence 2, and 548 days give 1.5014, hence 2,
            // while 547 days give 1.4986, hence 1. Both values come out equal, since both spans
            // run from the same falta to the same moment.
            double vserv2 = Math.Round((Convert.ToDouble(_degreeDiff.Days) / 365), 0);
            double vserv = Math.Round((Convert.ToDouble(_degreeDiff2.Days) / 365), 0);

            double ld2 = 0;

            string filtroley = "serv>=" + System.Convert.ToString(vserv) + " and diasfin<=" + System.Convert.ToString(vserv);
            dr = memory_leyvacas.Select(filtroley);
            System.Data.DataTable vauxsetvacas = new System.Data.DataTable();

            // The leyvacas row whose aniosini to aniosfin range contains the service years
            // supplies the entitlement. With no matching row the method ends silently after
            // activaprima and the relabel, computing nothing.
            vauxsetvacas = milibreria.readdataset2("select * from leyvacas where " + vserv2.ToString() + ">=aniosini and " + vserv.ToString() + "<=aniosfin", "", 2);
            ld2 = 0;

            if (vauxsetvacas.Rows.Count > 0)
            {

                int vdiasvaca;

                vdiasvaca = milibreria.retornaentero(vauxsetvacas.Rows[0]["vac"].ToString());
                // A day count in tdiasvaca above the entitled vac value is refused. This check
                // uses the value tdiasvaca holds before the entitlement may be copied into it
                // further down.
                if (vdiasvaca < milibreria.retornaentero(tdiasvaca.Text))
                {
                    MessageBox.Show("Cuidado no puedes capturar mas dias de los que tiene de prestacion");
                    return;
                }

                // ld2 becomes the premium: a quarter of lsald times the days. Example: lsald 400
                // and 12 days give 100 × 12 = 1200, while vvacaciones holds the full 400 × 12 =
                // 4800.
                ld2 = milibreria.retornanumero(lsald.Text) * .25;

                // la cantidad de dias del periodo
                nocant.Text = tdiasvaca.Text;

                vvacaciones = milibreria.retornanumero(lsald.Text) * milibreria.retornanumero(tdiasvaca.Text);
                ld2 = ld2 * milibreria.retornanumero(tdiasvaca.Text);

                System.Data.DataTable dx = new System.Data.DataTable();
                // Same ceiling as in calculaprimav, stored in the shared umaglobal field.
                umaglobal = this.traesmg(ref dx) * 15;

                // lsald es el sueldo diario integrado
                exprima.Text = String.Format("{0:n}", ld2);

                double cantidadimpo = 0;

                // Above the ceiling only the excess is taxed and exprima shows the ceiling. At or
                // below it the whole premium is exempt, and lgravado and lexcento are set.
                // Example: ceiling 1500 and premium 1200 give taxed 0 and exempt 1200. A premium
                // of 2000 gives exprima 1500 and grabprima 500.
                if (ld2 > umaglobal)
                {
                    cantidadimpo = ld2 - umaglobal;
                    exprima.Text = String.Format("{0:n}", umaglobal);
                }
                else
                {
                    cantidadimpo = 0;
                    lgravado.Text = "0";
                    lexcento.Text = ld2.ToString();
                }

                // On first selection of the concept, the entitlement is copied into textBox29,
                // tdiasvaca and nocant. The amounts above were already computed from the count
                // tdiasvaca held before this copy. They reflect the new count only after a later
                // recalculation, such as leaving porcvaca.
                if (!cambiocant)
                {
                    textBox29.Text = vauxsetvacas.Rows[0]["vac"].ToString();
                    tdiasvaca.Text = vauxsetvacas.Rows[0]["vac"].ToString();
                    nocant.Text = tdiasvaca.Text;
                }

                grabprima.Text = String.Format("{0:n}", cantidadimpo);

                // The vacation panel and the paid-days controls become visible only when an
                // entitlement row was found.
                ldiaspagados.Visible = true;
                label107.Visible = true;
                panel4.Visible = true;
                
            }

        }
        


       

        /// <summary>
        /// Runs when focus leaves the concept selector. It requires a positive day count in nodias,
        /// then adapts labels and pre-fills values for the chosen concept. Vacation premium and
        /// Sunday premium return early. Profit sharing falls through to the final check, which
        /// skips desactivaprima for the three special concepts and calls it for all others.
        /// </summary>
        private void concepto_Leave(object sender, EventArgs e)

        {
            label42.Visible = false;
            porcvaca.Visible = false;
            label87.Text = "Monto";

            // A non-positive or unreadable day count sends focus back to nodias. Only the label
            // and percentage-box changes made above remain.
            if (milibreria.retornanumero(nodias.Text) <= 0)
            {
                MessageBox.Show("Cuidado primero escribe los dias del periodo ");
                nodias.Focus();
                return;
            }

            if (cboconcepto.Text == "Comisiones")
            {
                label87.Text = "Comision";
                label88.Text = "No. Dias";

            }

            if (cboconcepto.Text == "PRIMA VACACIONAL")

            {

                // Passing false makes seekvacaiones copy the entitled days into tdiasvaca.
                seekvacaiones(false);
               
                return;

            }

            // Sunday premium only exposes the percentage box. The amount is computed when porcvaca
            // loses focus and calculame runs.
            if (cboconcepto.Text == "PRIMA DOMINICAL")
            {
                label42.Visible = true;
                porcvaca.Visible = true;
                label42.Text = "% Prima Dominical";
                return;

            }

            if (cboconcepto.Text == "PARTICIPACION DE LOS TRABAJADORES PTU")
            {
                DataTable _dataset2 = new DataTable();
                // Worked days are estimated as seven per history row of this employee. The query
                // has no user or date filter, so every stored period counts. Example: 40 history
                // rows give 280.
                _dataset2 = milibreria.readdataset("select count(*)*7 as cuanto from nom_empleados_historia where num_empleado=" + milibreria.retornaentero(noempleado.Text).ToString(), "nom_empleados_historia");

                if (_dataset2.Rows.Count > 0)
                    nocant.Text = _dataset2.Rows[0]["cuanto"].ToString();
                else
                    nocant.Text = "0";

                _dataset2.Dispose();


                // Profit-sharing amounts start at zero in the total and in every exempt and taxed
                // box.
                nvototal.Text = "0";
                lexcento.Text = "0";
                lgravado.Text = "0";
                imssexcento.Text = "0";
                imssgravado.Text = "0";
            }
            if (cboconcepto.Text != "PRIMA VACACIONAL" && cboconcepto.Text !="PARTICIPACION DE LOS TRABAJADORES PTU" && cboconcepto.Text!="PRIMA DOMINICAL")
            {
                desactivaprima();
                label42.Text = "% Prima Vacaciones";
            }

        }
        /// <summary>
        /// Walks the current user's active history rows of the chosen periodicity for the period in
        /// perinical and perfin. For each row flagged timbrado "S" whose XML file exists in the
        /// data directory, it loads the row's consecutive number and employee number into the form
        /// and calls otroemail. The first missing file stops the whole run with a message.
        /// </summary>
        private void button10_Click_1(object sender, System.EventArgs e)
        {
            DataTable dj;

            int vcuantos, vinc;

            string vfintimbrado,xmfile;
            // vfechaini and vfechafin are form fields. After validation they hold
            // milibreria.fechamex, the converted form used in the query.
            vfechaini = perinical.Text;
            if (!milibreria.checafechamex(vfechaini))
            {
                MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                perinical.Focus();
              
            }

            else
            {
                vfechaini = milibreria.fechamex;
                vfechafin = perfin.Text;
                
                if (!milibreria.checafechamex(vfechafin))
                {
                    MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                    perfin.Focus();
                 
                }
                else
                {
                    vfechafin = milibreria.fechamex;
                    // checa que exista el directorio de datos
                    xmfile = directorio + milibreria.DirDatos;
                    // A missing data directory ends the click with a message before any database
                    // read.
                    if (!Directory.Exists(xmfile))
                    {
                        MessageBox.Show("Cuidado el directorio de datos no existe, favor de calcular primero la nomina. ");
                        return;
                    }

            // This name is built from factura.Text before the loop. Convert.ToInt32 throws if that
            // box is not numeric, and the value is replaced for each processed row.
            xmfile = directorio + milibreria.DirDatos + @"\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";

            // Rows must lie fully inside the period, belong to the current user, have activo 'S',
            // and match the periodicity text in comboBox3.
            dj = milibreria.readdataset("select * from nom_empleados_historia where fecha_ini>='" + vfechaini + "' and fecha_fin<='" + vfechafin + "' and usuario='" + textosql(milibreria.Usuario) + "' and activo='S' and periocidad='"+textosql(comboBox3.Text)+"'", "nom_empleados_historia");
                    vcuantos = dj.Rows.Count;

                    if (vcuantos > 0)
                    {
                        vinc = 0;


                        // revisamos cada empleado del periodo Fecha Inicial y Fecha final que tengan timbrado
                        for (; vinc < vcuantos; vinc++)
                        {
                            // quitarnulos is applied before the comparison. Only rows whose result
                            // is exactly "S" are processed.
                            vfintimbrado = milibreria.quitarnulos(dj.Rows[vinc]["timbrado"].ToString());

                            if (vfintimbrado == "S")
                            {
                                if (((System.String)(dj.Rows[vinc]["fecha_alta"].ToString())) == null)
                                {
                                    MessageBox.Show("Cuidado hay empleados con fecha de alta nulas, no se puede timbrar..");
                                    return;
                                }

                                // consecutivo names the files. 42 formatted with {0:000000} gives
                                // R2000042, so the file looked for is R2000042.xml in the data
                                // directory.
                                factura.Text = dj.Rows[vinc]["consecutivo"].ToString();

                                // The PDF path is built and then replaced by the XML path; only
                                // the XML file's existence is checked.
                                xmfile = directorio + milibreria.DirDatos + @"\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";

                                xmfile = directorio + milibreria.DirDatos + @"\R2" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";
                                if (!File.Exists(xmfile))
                                {
                                    MessageBox.Show("Cuidado el archivo de datos no existe, favor de calcular primero la nomina. "+xmfile);
                                    return;
                                }


                                // factura.Text and numeroempleado.Text are set for this row before
                                // otroemail runs. After the loop they hold the last processed
                                // row's values.
                                numeroempleado.Text = dj.Rows[vinc]["num_empleado"].ToString();

                                otroemail();

                                
                            }

                        }
                    }




                }

            }




        }

        /// <summary>
        /// Loads the image file into a Bitmap and returns its bytes re-encoded as JPEG. The loop
        /// body runs once, because both the catch and the end of the try break out. On failure the
        /// error is shown and whatever the stream holds is returned, an empty array when the file
        /// could not be opened.
        /// </summary>
        private byte[] ImageToStream(string fileName)
        {
            MemoryStream memoryStream = new MemoryStream();


            for (; ; )
            {

                try
                {

                    Bitmap image = new Bitmap(fileName);



                    image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);

                }
                catch (Exception e1)
                {
                    MessageBox.Show("No se pudo leer la imagen " + fileName + ": " + e1.Message);
                    break;

                }

                break;
            }
            return memoryStream.ToArray();


        }


        /// <summary>
        /// Reads the FTP server and password from the first pwd_ftp row, makes sure the base remote
        /// directory and its vin subdirectory exist, then uploads namefile under the name archivo.
        /// Returns false when pwd_ftp is empty or the upload throws. Returns true when the upload
        /// completes, or when namefile does not exist locally.
        /// </summary>
        private bool upweb(byte[] qbyte, string vin, string namefile, string archivo)
        {
            DataTable ldso;
            // DoEvents lets the form process pending window messages between the blocking database
            // and FTP calls.
            Application.DoEvents();
            ldso = milibreria.readdataset("Select * from pwd_ftp", "pwd_ftp");

            if (ldso.Rows.Count == 0)
            {
                MessageBox.Show("cuidado no existe informacion de comunicacion al servidor FTP");
                ldso.Dispose();
                return false;
            }

            // Only the first pwd_ftp row is used; any further rows are ignored.
            string elpwd = ldso.Rows[0]["elpwd"].ToString();
            string servidor = ldso.Rows[0]["servidor"].ToString();

            ldso.Dispose();

            FtpWebRequest request = null;
            System.IO.Stream stream = null;

            string ftpServer = string.Format("ftp://{0}", servidor);

            bool flag = true;

            // Directory-creation errors, such as the directory already existing, are caught and
            // ignored so the upload still runs. ftpServer is extended before any call that can
            // throw, so the path grows the same way either way.
            try
            {
                ftpServer += "/evsarel.net/wwwroot/lema/nomina";
                request = (FtpWebRequest)WebRequest.Create(ftpServer);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                // acceder al servidor FTP
                request = (FtpWebRequest)WebRequest.Create(ftpServer);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.UseBinary = true;

                request.Credentials = new NetworkCredential("usuarioftp",elpwd);
                Application.DoEvents();
                FtpWebResponse creationResponse = (FtpWebResponse)request.GetResponse();
                stream = creationResponse.GetResponseStream();
            }
            catch (Exception webex)
            {
            }

            try
            {

                // vin becomes a subdirectory of the base path. ftpServer now ends with /vin, and
                // the file name is appended to it next.
                ftpServer += "/" + vin;
                request = (FtpWebRequest)WebRequest.Create(ftpServer);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                // acceder al servidor FTP
                request = (FtpWebRequest)WebRequest.Create(ftpServer);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.UseBinary = true;

                request.Credentials = new NetworkCredential("usuarioftp", elpwd);
                Application.DoEvents();
                FtpWebResponse creationResponse2 = (FtpWebResponse)request.GetResponse();
                creationResponse2 = (FtpWebResponse)request.GetResponse();
               
                stream = creationResponse2.GetResponseStream();

                stream.Close();
                creationResponse2.Close();

            }
            catch (Exception qw)
            {

            }

            // Example: vin "A1" and archivo "R2000042.xml" upload to the base path plus
            // /A1/R2000042.xml on the configured server.
            if (File.Exists(namefile))
            {
                Application.DoEvents();
                ftpServer += "/" + archivo;

                request = (FtpWebRequest)FtpWebRequest.Create(new Uri(ftpServer));

                request.Credentials = new NetworkCredential("usuarioftp", elpwd);
                request.KeepAlive = false;
                request.UseBinary = true;

                FileInfo ficheroInfo = new FileInfo(namefile);
                // ContentLength comes from the local file size, taken before the file is opened.
                request.ContentLength = ficheroInfo.Length;

                request.Method = WebRequestMethods.Ftp.UploadFile;

                // Copy the contents of the file to the request stream.



                const int bufferSize = 16384;
                // The file is copied in 16 KB blocks until Read returns 0. A 40,000-byte file goes
                // as 16384, 16384 and 7232 bytes.
                byte[] buffer = new byte[bufferSize];
                Application.DoEvents();
                FileStream fs = ficheroInfo.OpenRead();
                try
                {
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        int bytesRead;

                        while ((bytesRead = fs.Read(buffer, 0, bufferSize)) != 0)
                        {
                            requestStream.Write(buffer, 0, bytesRead);
                        }
                        requestStream.Close();
                        fs.Close();
                        MessageBox.Show("informacion almacenada...");
                    }


                }

                catch (Exception ex)
                {
                    // Any failure while opening the request stream or writing sets the result to
                    // false. No message is shown on this path.
                    flag = false;
                }


            }
            else
            {
                // A missing local file does not change the return value: the name is appended to
                // label2 and true is returned.
                label2.Text = label2.Text + namefile;
            }
            return flag;
        }

        /// <summary>
        /// Same upload as the other overload, with two differences. The server and password come
        /// from whatever elservidor and elpwdftp hold at call time, not from pwd_ftp. One more
        /// directory level is added, so the path is vin, then tipodocumento, then archivo. Example:
        /// vin "A1", tipodocumento "XML" and archivo "R2000042.xml" upload to the base path plus
        /// /A1/XML/R2000042.xml.
        /// </summary>
        private bool upweb(byte[] qbyte, string vin, string namefile, string archivo, string tipodocumento)
        {
            
            FtpWebRequest request = null;
            System.IO.Stream stream = null;

             
           


            string ftpServer = string.Format("ftp://{0}",elservidor);

            bool flag = true;

            try
            {

                // The base path and vin go into a single MakeDirectory request here, where the
                // other overload uses two steps. Errors are ignored so an existing directory does
                // not stop the upload.
                ftpServer +="/evsarel.net/wwwroot/lema/nomina/"+ vin;
                request = (FtpWebRequest)WebRequest.Create(ftpServer);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                // acceder al servidor FTP
                request = (FtpWebRequest)WebRequest.Create(ftpServer);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.UseBinary = true;

                request.Credentials = new NetworkCredential("usuarioftp", elpwdftp);
                Application.DoEvents();
                FtpWebResponse creationResponse2 = (FtpWebResponse)request.GetResponse();
                stream = creationResponse2.GetResponseStream();
            }
            catch (Exception qw)
            {

            }


            try
            {

                // tipodocumento becomes a subdirectory under vin, with errors ignored as above.
                // ftpServer keeps the appended segment either way.
                ftpServer += "/" + tipodocumento;
                request = (FtpWebRequest)WebRequest.Create(ftpServer);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                // acceder al servidor FTP
                request = (FtpWebRequest)WebRequest.Create(ftpServer);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.UseBinary = true;

                request.Credentials = new NetworkCredential("usuarioftp", elpwdftp);
                Application.DoEvents();
                FtpWebResponse creationResponse2 = (FtpWebResponse)request.GetResponse();
                creationResponse2 = (FtpWebResponse)request.GetResponse();

                stream = creationResponse2.GetResponseStream();

                stream.Close();
                creationResponse2.Close();

            }
            catch (Exception qw)
            {

            }

            // The upload goes to the path built above plus /archivo, using the field-based
            // credentials.
            if (File.Exists(namefile))
            {
                Application.DoEvents();
                ftpServer += "/" + archivo;

                request = (FtpWebRequest)FtpWebRequest.Create(new Uri(ftpServer));

                request.Credentials = new NetworkCredential("usuarioftp", elpwdftp);
                request.KeepAlive = false;
                request.UseBinary = true;

                FileInfo ficheroInfo = new FileInfo(namefile);
                request.ContentLength = ficheroInfo.Length;

                request.Method = WebRequestMethods.Ftp.UploadFile;

                // Copy the contents of the file to the request stream.



                const int bufferSize = 16384;
                // Same 16 KB block copy as the other overload; the loop ends when Read returns 0.
                byte[] buffer = new byte[bufferSize];
                Application.DoEvents();
                FileStream fs = ficheroInfo.OpenRead();
                try
                {
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        int bytesRead;

                        while ((bytesRead = fs.Read(buffer, 0, bufferSize)) != 0)
                        {
                            requestStream.Write(buffer, 0, bytesRead);
                        }
                        requestStream.Close();
                        fs.Close();
                        MessageBox.Show("informacion almacenada...");
                    }


                }

                catch (Exception ex)
                {
                    // A failure while opening or writing the request stream makes the method
                    // return false without a message.
                    flag = false;
                }


            }
            else
            {
                // A missing local file appends its name to label2 and still returns true.
                label2.Text = label2.Text + namefile;
            }
            return flag;
        }
    }
}
