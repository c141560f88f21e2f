/*
 * Handles several payroll tasks on the nomina form. It computes vacation pay per employee into
 * nom_empleados_calc, shows and deletes incidents, and starts a test payroll run. It also copies
 * employees and concepts into the database named by payroll_db, imports employees from CSV files,
 * refreshes the employee grid, checks two text fields, and reads a status code from an XML
 * response. Most queries go through milibreria and are limited to milibreria.Usuario, and ocupado
 * switches between a loader image and a HAPPY image to show busy and idle. Dates pass through
 * milibreria.checafechamex, which leaves its result in milibreria.fechamex, so each call must be
 * read back before the next one.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using rutinamodule2;
using ThoughtWorks.QRCode.Codec;
using System.Xml;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Drawing;
using System.Threading;

namespace test2
{
  public partial class nomina : Form
  {

    /// <summary>
    /// Pays each row of vacaciones_pay whose fechaini equals the period start. Each employee is
    /// copied into nom_empleados_calc and given a new consecutive number. The method then works out
    /// income tax from nom_table_subsidio, a subsidy for contract type 2, contributions capped by
    /// days paid and net pay, and writes them back to the employee's calc row.
    /// </summary>
    private void vacacionesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // All the work runs on the UI thread, so Refresh forces the loader image to paint before the
      // long loop starts.
      ocupado.Image = test2.Properties.Resources.loader_white;
      ocupado.Refresh();
      string myper1 = perinical.Text;
      // checafechamex puts its result in the shared milibreria.fechamex, so that value is read
      // straight away before the next call replaces it.
      milibreria.checafechamex(myper1);
      myper1 = milibreria.fechamex;
      string myper2 = perfin.Text;
      milibreria.checafechamex(myper2);
      myper2 = milibreria.fechamex;

      string cadf = "";
      double utilidad = 0;
      double periocidad = 0;

      double isrpagar = 0;
      // Days per period for the chosen period. Text that matches none of these options leaves
      // periocidad at 0.
      if (comboBox3.Text.ToUpper() == "MENSUAL") periocidad = 30.4;
      if (comboBox3.Text.ToUpper() == "SEMANAL") periocidad = 7;
      if (comboBox3.Text.ToUpper() == "CATORCENAL") periocidad = 14;
      if (comboBox3.Text.ToUpper() == "QUINCENAL") periocidad = 15;
      // The text is compared after ToUpper, so "Q15.2083" matches no matter how it is typed.
      if (comboBox3.Text.ToUpper() == "Q15.2083") periocidad = 15.2083;

      Application.DoEvents();
      // Clears this user's calc rows so the loop below builds them again for this period only.
      milibreria.eliminaregistro("delete nom_empleados_calc where usuario='" + milibreria.Usuario + "'");
      DataTable dt = new DataTable();
      DataTable dtVAC = new DataTable();
      int mytipo_de_contrato = 0;
      double value_cafets = 0;
      double ssdn;
      double subempleo;
      double netopagar = 0;
      double sneto;
      double myinv;
      double valor1b;
      double value2;
      double value3 = 0;
      double value4 = 0;
      double value5 = 0;
      double value6 = 0;
      double SDIr = 0;
      double value1 = 0;
      double value11 = 0;

      // Year of the period start, used to choose the tax and subsidy tables for that year.
      // Convert.ToDateTime throws if perinical does not hold a date.
      string anioperiodo = System.Convert.ToDateTime(perinical.Text).Year.ToString();
      string cadgrito = "";

      bool iscouta = false; // significaraque es un trabajador con base a la cuota diaria

      Application.DoEvents();
      // Each vacaciones_pay row gives the employee number, days paid, a taxed amount (grabado) and
      // an exempt amount (exento).
      dtVAC = milibreria.readdataset("select * from vacaciones_pay where fechaini='" + myper1 + "'", "");
      int n = 0;
      while (n < dtVAC.Rows.Count)
      {
        // value_cafets (taxed) is added to the tax base, while myinv (exempt) is only added to the
        // net pay at the end.
        value_cafets = milibreria.retornanumero(dtVAC.Rows[n]["grabado"].ToString());
        myinv = milibreria.retornanumero(dtVAC.Rows[n]["exento"].ToString());
        Application.DoEvents();
        // The employee is copied only if active, on the chosen period, owned by this user and
        // employed across the period (deactivated on or after the start and hired on or before the
        // end). If no row qualifies, the check below skips the employee.
        string mucho = milibreria.insertaregistro("Insert into nom_empleados_calc select * from nom_empleados where activo='S' and periocidad='" + comboBox3.Text + "' and usuario='" + milibreria.Usuario + "' and fecha_desactivado>='" + myper1 + "' and fecha_alta<='" + myper2 + "' and num_empleado=" + dtVAC.Rows[n]["no_empleado"].ToString() );
        dt = milibreria.readdataset("select * from nom_empleados_calc where num_empleado=" + dtVAC.Rows[n]["no_empleado"].ToString(), "");
        // No row in the calc table means the employee failed the filter, so the counter moves on
        // and nothing else is written for this row.
        if (dt.Rows.Count == 0)
        {
          n++;
          continue;
        }
        // Keeps the employee's patronal registration in Module2 so code outside this method can
        // read it for the current employee.
        Module2.EmpleadoRegistroPatronal = dt.Rows[0]["regpatron"].ToString();

        // Each employee who gets this far takes the next number from mynumbernomina. It is shown
        // in factura and saved as consecutivo below.
        factura.Text = milibreria.mynumbernomina("mycount_nomina", "", false).ToString() ;
        Application.DoEvents();

        // CAMBIA EL REGISTRO DE EMPLEADO CON LA NUEVA FACTURA, SOLO IMPORTA SI PROCEDE EL CALCULO
        milibreria.actualiza("update nom_empleados_calc set fecha_ini='" + myper1 + "',fecha_fin='" + myper2 + "',consecutivo='" + factura.Text + "' where num_empleado=" + dt.Rows[0]["num_empleado"].ToString(), "");

        // FIN CAMBIO DE REGISTRO DEL EMPLEADO


        Application.DoEvents();
        string mynumer = dt.Rows[0]["num_empleado"].ToString();
       
        // value11 (facint) is used further down only in the 0.004 surcharge of the uncapped
        // branch.
        value11 = milibreria.retornanumero(dt.Rows[0]["facint"].ToString());

        if (dt.Rows[0]["activo"].ToString() == "S") // checa que el empleado no este inactivo, y que si inicie y termine en el base a la fecha finalizacion
        {
          // ToInt16 throws if regimencontratacion is not numeric.
          mytipo_de_contrato = System.Convert.ToInt16(dt.Rows[0]["regimencontratacion"].ToString());
          SDIr = milibreria.retornanumero(dt.Rows[0]["pago"].ToString()); // ES ESPECIAL PARA LA TARIFA
          sneto = milibreria.retornanumero(dt.Rows[0]["salariodiario"].ToString());

          // Tax base is daily salary × days paid + taxed amount. For example, 300 × 6 + 200 =
          // 2000.
          ssdn = System.Convert.ToInt16(dtVAC.Rows[n]["dias_pagados"].ToString());
          value1 = (sneto * ssdn) + value_cafets;
          value2 = (sneto * periocidad) + value_cafets;



          // INICIO DE CONDICION DE PAGO *************************************
          if (mytipo_de_contrato >= 5 && mytipo_de_contrato <= 10)
          {
            // Contract types 5 through 10 clear iscouta. It decides whether contributions and
            // subsidy enter the net pay and whether cimss is stored as zero.
            iscouta = false;
          }
          else
            iscouta = true;
          // FIN DE CONDICION DE PAGO ***************************************


          string cadajuste = "";
          // Turns the period into the tipobase code of the tax tables. Both fortnightly options
          // use QNA.
          if (comboBox3.Text.ToUpper() == "MENSUAL") cadajuste = "MES";
          if (comboBox3.Text.ToUpper() == "SEMANAL") cadajuste = "SEM";
          if (comboBox3.Text.ToUpper() == "CATORCENAL") cadajuste = "CAT";
          if (comboBox3.Text.ToUpper() == "QUINCENAL") cadajuste = "QNA";
          if (comboBox3.Text.ToUpper() == "Q15.2083") cadajuste = "QNA";
          // Finds the bracket whose base..ls range holds value1 for this year and period type.
          // value1 is put into the SQL as text in the current culture's number format.
          DataTable tablesubsidio = milibreria.readdataset2("select * from nom_table_subsidio where " + value1.ToString() + " between base and ls and periodo='" + anioperiodo + "' and tipobase='" + cadajuste + "'", "nom_table_subsidio",2);

       
          if (System.Convert.ToInt16(tablesubsidio.Rows.Count) > 0)
          {
            // el periodo es el año de la tabla vigente, de esta forma puede usarse otro año(tablas)
            cadf = tablesubsidio.Rows[0]["BASE"].ToString();
            // Tax is (base − bracket floor) × rate/100 + fixed fee CF. For example, value1 2000,
            // floor 1500, 10% and CF 50 give 500 × 0.10 + 50 = 100, kept in value6 and isrpagar.
            value4 = value1 - milibreria.retornanumero(cadf);
            cadf = tablesubsidio.Rows[0]["PORCENTUAL"].ToString();
            value5 = value4 * (milibreria.retornanumero(cadf) / 100);
            cadf = tablesubsidio.Rows[0]["CF"].ToString();
            value3 = milibreria.retornanumero(cadf);
            value6 = value5 + value3;
            isrpagar = value6;
          }
          else
          {
            // With no matching bracket the message shows the daily salary, and the tax values are
            // not set for this employee.
            System.Windows.Forms.MessageBox.Show("No existen datos en ISR de :" + Convert.ToString(sneto));
          }          

          double value2b = 0;
          // Reset to "0" so that subempleo below comes out as zero unless the type 2 subsidy
          // lookup succeeds.
          TextBox4.Text = "0";
          // INICIO DE CONDICION DE PAGO ISR MENSUAL O QUINCENAL ******************
          if (mytipo_de_contrato == 2)
          {
            // Only contract type 2 gets a subsidy. It comes from nom_table_subsidioreal, looked up
            // with the same value1, year and tipobase key, and its CF column is the subsidy
            // amount.
            tablesubsidio = milibreria.readdataset2("select * from nom_table_subsidioreal where " + value1.ToString() + " between base and ls and periodo='" + anioperiodo + "' and tipobase='" + cadajuste + "'", "nom_table_subsidioreal", 2);
            if (System.Convert.ToInt16(tablesubsidio.Rows.Count) > 0)
            {
              TextBox4.Text = tablesubsidio.Rows[0]["CF"].ToString();
              value2b = milibreria.retornanumero(TextBox4.Text);
              // Reading the text as a number and writing it back sets its format before it is put
              // into the UPDATE below.
              double m235 = milibreria.retornanumero(TextBox4.Text);
              TextBox4.Text = Convert.ToString(m235);
              // Saves the subsidy and the computed tax right away. The final UPDATE further down
              // writes isrcalculado again.
              milibreria.actualiza("update nom_empleados_calc set csubempleo=" + TextBox4.Text + ",isrcalculado=" + value6.ToString() + " where num_empleado=" + dt.Rows[0]["num_empleado"].ToString() + " and usuario='" + milibreria.Usuario + "' and fecha_ini between '" + myper1 + "' and '" + myper2 + "'", "nom_empleados_calc");
            }
            else
            {
              System.Windows.Forms.MessageBox.Show("No existen datos en table_subsidio_real de :" + Convert.ToString(sneto));
            }
          }
          // The subsidy is read back from TextBox4, which is "0" for contract types other than 2.
          subempleo = milibreria.retornanumero(TextBox4.Text);
          // FIN DE CONDICION DE PAGO ISR MENSUAL O QUINCENAL ******************

          // aqui arranca la parte del calculo comunes
          DataTable dtm = new DataTable();
          Application.DoEvents();
          // traesmg fills dtm by ref and returns valor1b. Below, valor1b × 25 per day is the cap
          // and valor1b × 3 per day the surcharge threshold.
          valor1b = traesmg(ref dtm); // MANDA LLAMAR LA TABLA ISR VIGENTE UMA e IMSS
          // fin de la parte de calculo comuness


          // INICIO DE RECALCULO DEL MES CON LOS DIAS DE AGUINALDO TRABAJADOS
          value1 = Math.Round(sneto * ssdn, 2);
          // For example, valor1b 100 and 6 days cap value1 at 100 × 25 × 6 = 15000.
          if (value1 > (valor1b * 25) * ssdn) value1 = (valor1b * 25) * ssdn; // maximo veinticinco Uma
          // vfactordelsalario is a form field read from the FS text box, and it multiplies the
          // daily salary in value4 and value6b.
          vfactordelsalario = milibreria.retornanumero(FS.Text);
          value4 = sneto * vfactordelsalario;
          // This value5 only reaches the netopagar on the next iscouta line. value5 is replaced by
          // the rounded tax before the net pay is worked out again.
          value5 = (value1 * vfactordelsalario) - (valor1b * 3) * ssdn;
          // aguinaldo no tiene imss, pero cobra imss como un salario lineal, por eso etaba aqui,pero alli en la tabla consible 005 de hacienda
          // de negocio no cobran imss y si cobran pos adquisicion de equipo 0.4% pero en esta situacion lo sumo ya despues al resultado total mal calculado lo corrijo
          // ok.
          double value7, value8, value9, valueA, valueB, value6b, value7b;
          value7 = 0.004;

          // value6b is salary × factor × days, and value7b is the cap 25 × valor1b × days. The
          // smaller of the two becomes the base for the four contribution rates.
          value6b = sneto * vfactordelsalario * ssdn;
          value7b = 25 * valor1b * ssdn;
          System.Windows.Forms.Application.DoEvents();
          if (value7b >= value6b)
          {
            // Uncapped case: each rate field is applied to value4 × days, which equals value6b.
            value8 = value4 * ssdn * vprestaciondinero;
            value9 = value4 * ssdn * vgastosmedicos;
            valueA = value4 * ssdn * vinvalidez;
            valueB = value4 * ssdn * votrofactor;
            value7 = value8 + value9 + valueA + valueB;
            // Surcharge of 0.004 on the part above 3 × valor1b × days, using facint, or zero if
            // nothing is above. For example, 300 × 1.05 × 6 = 1890 less 1800 gives 90 × 0.004 =
            // 0.36.
            double value4b = (sneto * value11 * ssdn) - (3 * valor1b * ssdn);
            if (value4b > 0) value4b *= 0.004; else value4b = 0;
            value7 = value8 + value9 + valueA + valueB + value4b;
          }
          else
          {
            // Capped case: the rates are applied to the cap value7b, and the surcharge is measured
            // from the cap as well.
            value8 = value7b * vprestaciondinero;
            value9 = value7b * vgastosmedicos;
            valueA = value7b * vinvalidez;
            valueB = value7b * votrofactor;
            value7 = value8 + value9 + valueA + valueB;
            double value4b = (value7b) - (3 * valor1b * ssdn);
            if (value4b > 0) value4b *= 0.004; else value4b = 0;
            value7 = value8 + value9 + valueA + valueB + value4b;
          }
          if (iscouta) netopagar = Math.Round((sneto * ssdn) - value5 - value7 + subempleo + value_cafets + myinv, 2);
          // Today's date goes through checafechamex and is saved as fechapago.
          lFechausa = DateTime.Now.ToShortDateString();
          milibreria.checafechamex(lFechausa);
          lFechausa = milibreria.fechamex;
          Application.DoEvents();
          // value5 now holds the tax rounded to cents. Both the net pay and the offset below use
          // it.
          value5 = Math.Round((value6), 2);
          subempleo = Math.Round(milibreria.retornanumero(TextBox4.Text), 2);
          // With iscouta, net = salary − tax − contributions + subsidy + taxed + exempt. Otherwise
          // net = salary − tax + taxed + exempt. For example, 1800 − 100 − 50 + 0 + 200 + 0 =
          // 1850. The offset below comes after this and does not change netopagar.
          if (iscouta) netopagar = Math.Round((sneto * ssdn) - value5 - value7 + subempleo + value_cafets + myinv, 2); else netopagar = Math.Round((sneto * ssdn) - value6 + value_cafets + myinv, 2);

          // inicio de reajustes por favor no mover

          if (subempleo >= value5)
          {
            // The subsidy is set against the tax. With subsidy 120 and tax 100, the subsidy left
            // is 20 and the tax 0, and the next test is then false because 20 is not below 0.
            subempleo = subempleo - value5;
            value5 = 0;
          }
          // With subsidy 30 and tax 100, the tax left is 70 and the subsidy 0.
          if (subempleo < value5)
          {
            value5 = value5 - subempleo;
            subempleo = 0;
          }

          // Gross salary without the taxed extra, saved as sdn.
          double value6c = Math.Round(sneto * ssdn, 2);
          // Contract types 5 through 10 store cimss as zero.
          if (!iscouta) value7 = 0;
          // Only a warning. The row is still saved by the UPDATE below.
          if (netopagar <= 0) System.Windows.Forms.MessageBox.Show("Cuidado existe un salario neto Negativo o igual a cero, por lo que aun siendo guardada la nomina este trabajador no seran timbrados, ya que por disposicion del SAT no puede haber nominas negativas. No. Trabajador" + mynumer);
          // fin de reajustes por favor no mover

          if (mytipo_de_contrato == 2)
          {
            System.Windows.Forms.Application.DoEvents();
            // For type 2, cisr stores the tax after the subsidy offset (value5). Other types store
            // the raw tax value6. pago receives days paid, totalexcep_deducible the factored daily
            // salary, and pensionados the subsidy.
            milibreria.actualiza("update nom_empleados_calc set sdn=" + value6c.ToString() + ",pago=" + ssdn.ToString() + ",cisr=" + value5.ToString() + ",cimss=" + value7.ToString() + ",sneto=" + netopagar.ToString() + ", fecha_ini='" + myper1 + "',fecha_fin='" + myper2 + "',fechapago='" + lFechausa + "',totalexcep_deducible=" + value4.ToString() + ",pensionados=" + value2b.ToString() + ",isrcalculado=" + value6.ToString() + " where num_empleado=" + mynumer + " and usuario='" + milibreria.Usuario + "'", "nom_empleados_calc");
          }
          else
          {
            System.Windows.Forms.Application.DoEvents();
            milibreria.actualiza("update nom_empleados_calc set sdn=" + value6c.ToString() + ",pago=" + ssdn.ToString() + ",cisr=" + value6.ToString() + ",cimss=" + value7.ToString() + ",sneto=" + netopagar.ToString() + ", fecha_ini='" + myper1 + "',fecha_fin='" + myper2 + "',fechapago='" + lFechausa + "',totalexcep_deducible=" + value4.ToString() + ",pensionados=" + value2b.ToString() + ",isrcalculado=" + value6.ToString() + " where num_empleado=" + mynumer + " and usuario='" + milibreria.Usuario + "'", "nom_empleados_calc");
          }
        }
        // Reached both after a saved employee and after an inactive one, so each vacaciones_pay
        // row is visited once.
        n++;
      }
      ocupado.Image = test2.Properties.Resources.HAPPY;
      ocupado.Refresh();
    }




    /// <summary>
    /// Shows the incidents for the employee in no2 and the concept in exep. Quotes in both inputs
    /// are doubled so they stay inside the SQL string literals.
    /// </summary>
    private void button45_Click(object sender, EventArgs e)
    {
      string cad1 = "select num_empleado,nombre,excep1nom,excep1num,fecha_alta,fecha_ini,fecha_fin from nom_periodosII_excepciones where usuario='" + milibreria.Usuario + 
        "' and num_empleado='" + no2.Text.Replace("'", "''") + "' and excep1nom='" + exep.Text.Replace("'", "''") + "'" ;
      DataTable a = new DataTable();
      a = milibreria.readdataset(cad1, "");
      gridincidencia.DataSource = a;
      gridincidencia.Refresh();
    }

    private void button46_Click(object sender, EventArgs e)
    {
      // Deletes the matching incidents, then runs the same query again so the grid shows the
      // result of the delete.
      string cad1 = "delete nom_periodosII_excepciones where usuario='" + milibreria.Usuario + "' and num_empleado='" + no2.Text.Replace("'", "''") + "' and excep1nom='" + exep.Text.Replace("'", "''") + "'";
      milibreria.eliminadatos(cad1);
      cad1 = "select num_empleado,nombre,excep1nom,excep1num,fecha_alta,fecha_ini,fecha_fin from nom_periodosII_excepciones where usuario='" + milibreria.Usuario +
        "' and num_empleado='" + no2.Text.Replace("'", "''") + "' and excep1nom='" + exep.Text.Replace("'", "''") + "'";
      DataTable a = new DataTable();
      a = milibreria.readdataset(cad1, "");
      gridincidencia.DataSource = a;
      gridincidencia.Refresh();
      milibreria.mensajeerror("VERIFICAR", "la incidencia fue elimininada!");
    }

    /// <summary>
    /// Shows panel2 at a fixed size and position.
    /// </summary>
    private void procesosToolStripMenuItem_Click(object sender, EventArgs e)
    {
      panel2.Size = new Size(796, 501);
      panel2.Visible = true;
      panel2.Location = new Point(397, 46);
    }
    /// <summary>
    /// Runs a non-query against the payroll_db connection string instead of through milibreria, so
    /// payroll_db has to be a static member. Errors are only shown in a message box, and the method
    /// returns nothing to its caller.
    /// </summary>
    private static void insertaregistro_mocha(string strCadSQL)
    {
      string strCon = payroll_db;
      System.Data.SqlClient.SqlConnection conn;
      conn = new System.Data.SqlClient.SqlConnection(strCon);
      // Open is outside the try, so a failed connection throws back to the caller.
      conn.Open();

      // //prepare cmd to send comand
      System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(strCadSQL, conn);

      // //token a regresar ok o sin signo el error
      string laopreacion = "";
      try
      {
        Application.DoEvents();
        //Ejecutar instruccion sql   
        comando.ExecuteNonQuery();
        laopreacion = "OK";
        conn.Close();
      }
      catch (Exception ex)
      {
        //Capturar Excepcion   
        laopreacion = Convert.ToString(ex);
        conn.Close();
        milibreria.mensajeerror("Cuidado", "error " + ex.Message.ToString());
      }
     
    }
    /// <summary>
    /// Loads the result of cadenabusca from the payroll_db database into a DataTable. Only errors
    /// whose text contains "TIMEOUT" are shown, and for the others the table returned is whatever
    /// had loaded.
    /// </summary>
    private DataTable readdatamocha(String cadenabusca, string tabla)
    {
      string strCon = payroll_db;
      System.Data.SqlClient.SqlConnection conn2 = new System.Data.SqlClient.SqlConnection(strCon);
      System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(cadenabusca, conn2);
      // Open is outside the try, so a failed connection throws to the caller.
      conn2.Open();
      DataTable drg = new DataTable();
      try
      {
        Application.DoEvents();
        System.Data.SqlClient.SqlDataReader reader;
        reader = comando.ExecuteReader();
        drg.Load(reader);
        reader.Close();

      }
      catch (Exception ex)
      {
        if (ex.ToString().ToUpper().Contains("TIMEOUT")) MessageBox.Show("Cudado existe un problema " + ex); // no borrar momentaneamente
      }
      conn2.Close();
      return (drg);
    }

    /// <summary>
    /// After a password prompt, copies every nom_empleados row of this user from the milibreria
    /// database into the payroll_db database. An employee is skipped when the target already has a
    /// row with the same rfc.
    /// </summary>
    private void transferDataToolStripMenuItem_Click(object sender, EventArgs e)
    {
      string dato11 = "";
      if (milibreria.InputBox("Please write the password", "Only for make table", ref dato11, true) == DialogResult.OK)
      {
      }
      // The typed value is compared whether or not the dialog returned OK.
      if (dato11 == "<data-transfer-password>")
      {
        DataTable dtVAC = new DataTable();
        Application.DoEvents();
        DataTable dtempleado = new DataTable();
        DataTable lrm = new DataTable();
        DataTable dds = new DataTable();
        Application.DoEvents();
        lrm = milibreria.readdataset("SELECT * FROM nom_empleados where usuario='" + milibreria.Usuario + "' order by num_empleado", "nom_empleados");
        for (int i = 0; i < lrm.Rows.Count; i++)
        {
          // Shows progress as total rows and current index. Refresh repaints it during the loop.
          modo.Text = "ingresando historia " + lrm.Rows.Count.ToString() + " insertando " + i.ToString();
          modo.Refresh();
          // Dates are written as MM-dd-yyyy. Convert.ToDateTime throws on an empty or invalid
          // fecha_alta or fecha_desactivado.
          DateTime datetime1 = Convert.ToDateTime(lrm.Rows[i]["fecha_alta"].ToString());
          string fechaalta = String.Format("{0:MM-dd-yyyy}", datetime1);
          DateTime dt2 = Convert.ToDateTime(lrm.Rows[i]["fecha_desactivado"].ToString());
          string nFecha2 = String.Format("{0:MM-dd-yyyy}", dt2);
          DateTime DATE3;
          string fecha3;
          // A datereturn or datedes shorter than 10 characters is stored as 01/01/1900.
          if (lrm.Rows[i]["datereturn"].ToString().Length >= 10)
          {
            DATE3 = Convert.ToDateTime(lrm.Rows[i]["datereturn"].ToString());
            fecha3 = String.Format("{0:MM-dd-yyyy}", DATE3);
          }
          else
            fecha3 = "01/01/1900";

          DateTime DateS;
          string fechaS;
          if (lrm.Rows[i]["datedes"].ToString().Length >= 10)
          {
            DateS = Convert.ToDateTime(lrm.Rows[i]["datedes"].ToString());
            fechaS = String.Format("{0:MM-dd-yyyy}", DateS);
          }
          else
            fechaS = "01/01/1900";

          Application.DoEvents();

          // Checks for the employee by rfc in the target database, without a user filter.
          dds = readdatamocha("select * from nom_empleados where rfc='" + lrm.Rows[i]["rfc"].ToString() + "'", "");
          if (dds.Rows.Count == 0)
          {
            // Numeric columns go through retornanumero before they are put into the SQL.
            // calculoimss is inserted as a quoted value.
            string stra = "insert into nom_empleados(nombre,direccion,colonia,delegacion,ciudad,estado,cp,telefono,rfc,curp,imss,infonavit,salariodiario,usuario,departamento,email,activo,fecha_alta,regimencontratacion,tipocontrato,tipojornada,riesgo,Periocidad,pago,retiroinfonavitSN,retiroinfonavit,puesto,regpatron,elpassword,fecha_desactivado,prestamoinfonavit,banco,clabe,moneda,sindicalizado,pais,datereturn,datedes,facint,sdi,porvac,diasagui,diasvac,consecutivo,sdn,nofactura,uuid,timbrado,cesentia,invalidez,pensionados,totalexcep_deducible,excep4num,excep4nom,excep3num,excep3nom,excep2num,excep2nom,excep1num,excep1nom,sneto,cimss,cisr,csubempleo,calculoimss,sar) values ('" + 
              lrm.Rows[i]["nombre"].ToString() + "','" + lrm.Rows[i]["direccion"].ToString() + "','" + lrm.Rows[i]["colonia"].ToString() + "','" + lrm.Rows[i]["delegacion"].ToString() + "','" + lrm.Rows[i]["ciudad"].ToString() + "','" + lrm.Rows[i]["estado"].ToString() + "','" + lrm.Rows[i]["cp"].ToString() + "','" + lrm.Rows[i]["telefono"].ToString() + "','" + lrm.Rows[i]["rfc"].ToString() + "','" + lrm.Rows[i]["curp"].ToString() + "','" + lrm.Rows[i]["imss"].ToString() + "','" + lrm.Rows[i]["infonavit"].ToString() + "'," + milibreria.retornanumero(lrm.Rows[i]["salariodiario"].ToString()).ToString() + ",'" + lrm.Rows[i]["usuario"].ToString() + "','" + lrm.Rows[i]["departamento"].ToString() + "','" + lrm.Rows[i]["email"].ToString() + "','" + lrm.Rows[i]["activo"].ToString() + "','" + fechaalta + "','" + lrm.Rows[i]["regimencontratacion"].ToString() + "','" + lrm.Rows[i]["tipocontrato"].ToString() + "','" + lrm.Rows[i]["tipojornada"].ToString() + "','" + lrm.Rows[i]["riesgo"].ToString() + "','" + lrm.Rows[i]["Periocidad"].ToString() + 
              "'," + milibreria.retornanumero(lrm.Rows[i]["pago"].ToString()).ToString() + ",'" + lrm.Rows[i]["retiroinfonavitSN"].ToString() + "'," + milibreria.retornanumero(lrm.Rows[i]["retiroinfonavit"].ToString()).ToString() + ",'" + lrm.Rows[i]["puesto"].ToString() + "','" + lrm.Rows[i]["regpatron"].ToString() + "','" + lrm.Rows[i]["elpassword"].ToString() + "','" + nFecha2 + "','" + lrm.Rows[i]["prestamoinfonavit"].ToString() + "','" + lrm.Rows[i]["banco"].ToString() + "','" + lrm.Rows[i]["clabe"].ToString() + "','" + lrm.Rows[i]["moneda"].ToString() + "','" + lrm.Rows[i]["sindicalizado"].ToString() + "','" + lrm.Rows[i]["pais"].ToString() + "','" + fecha3 + "','" + fechaS + "'," + milibreria.retornanumero(lrm.Rows[i]["facint"].ToString()).ToString() + "," +
              milibreria.retornanumero(lrm.Rows[i]["sdi"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["porvac"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["diasagui"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["diasvac"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["consecutivo"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["sdn"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["nofactura"].ToString()).ToString() + ",'" + lrm.Rows[i]["uuid"].ToString() + "','" + lrm.Rows[i]["timbrado"].ToString() + "'," + milibreria.retornanumero(lrm.Rows[i]["cesentia"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["invalidez"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["pensionados"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["totalexcep_deducible"].ToString()).ToString() + "," + 
              milibreria.retornanumero(lrm.Rows[i]["excep4num"].ToString()).ToString() + ",'" + lrm.Rows[i]["excep4nom"].ToString() + "'," + milibreria.retornanumero(lrm.Rows[i]["excep3num"].ToString()).ToString() + ",'" + lrm.Rows[i]["excep3nom"].ToString() + "'," + milibreria.retornanumero(lrm.Rows[i]["excep2num"].ToString()).ToString() + ",'" + lrm.Rows[i]["excep2nom"].ToString() + "'," + milibreria.retornanumero(lrm.Rows[i]["excep1num"].ToString()).ToString() + ",'" + lrm.Rows[i]["excep1nom"].ToString() + "'," + milibreria.retornanumero(lrm.Rows[i]["sneto"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["cimss"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["cisr"].ToString()).ToString() + "," + milibreria.retornanumero(lrm.Rows[i]["csubempleo"].ToString()).ToString() + ",'" + milibreria.retornanumero(lrm.Rows[i]["calculoimss"].ToString()).ToString() + "','" + lrm.Rows[i]["sar"].ToString() + "')";
            Application.DoEvents();
            insertaregistro_mocha(stra);
          }
        }
      }

    }
    /// <summary>
    /// Runs the given query and binds the result to gridempleado. The count shown is the grid's row
    /// count minus one.
    /// </summary>
    private void dataresca(string parametro)
    {
      ocupado.Image = test2.Properties.Resources.loader_white;
      ocupado.Refresh();
      DataTable jc = new DataTable();
      jc = milibreria.readdataset(parametro, "nom_empleados");
      gridempleado.DataSource = jc;
      gridempleado.Refresh();
      numempl2.Text = (gridempleado.Rows.Count-1).ToString();
      jc.Dispose();
      ocupado.Image = test2.Properties.Resources.HAPPY;
      ocupado.Refresh();

    }

    /// <summary>
    /// Checked lists all of this user's employees, and unchecked lists only those with activo='S'.
    /// The label text changes to match.
    /// </summary>
    private void checkBox7_Click(object sender, EventArgs e)
    {
      if (checkBox7.Checked)
      {
        checkBox7.Text = "Todos";
        dataresca("SELECT * FROM nom_empleados where usuario='" + milibreria.Usuario + "' order by nombre");

      }
      if (!checkBox7.Checked)
      {
        checkBox7.Text = "Activos";
        dataresca("SELECT * FROM nom_empleados where usuario='" + milibreria.Usuario + "' and activo='S' order by nombre");
      }

    }


    /// <summary>
    /// Runs a test payroll calculation for the period. It stops if nom_empleados_historia already
    /// has rows for this user with exactly these start and end dates, and otherwise calls
    /// makecalcSDI and then acalcularnomina in that order.
    /// </summary>
    private void button47_Click(object sender, EventArgs e)
    {
      modocalculo = "TEST";
      panel5.Visible = true;
      string myper1 = perinical.Text;
      milibreria.checafechamex(myper1);
      myper1 = milibreria.fechamex;
      string myper2 = perfin.Text;
      milibreria.checafechamex(myper2);
      myper2 = milibreria.fechamex;

      ocupado.Image = test2.Properties.Resources.loader_white;
      ocupado.Refresh();
      // The form stays disabled during the calculation so no other click can start work at the
      // same time.
      this.Enabled = false;
      Application.DoEvents();
      // Only the row count is used. Any history row for the same start and end dates blocks the
      // calculation.
      DataTable mids = milibreria.readdataset("select * from nom_empleados_historia where usuario='" + milibreria.Usuario + "' and fecha_ini='" + myper1 + "' and fecha_fin='" + myper2 + "'", "nom_empleados_calc");
      int yacalculados;
      yacalculados = mids.Rows.Count;
      if (yacalculados > 0)
      {
        System.Windows.Forms.MessageBox.Show("Cuidado ese periodo ya fue calculado ");
        mids.Dispose();
        this.Enabled = true;
      }
      else
      {
        Application.DoEvents();
        makecalcSDI();
        Application.DoEvents();
        acalcularnomina();
        button12.Visible = true;
        this.Enabled = true;
        System.Windows.Forms.MessageBox.Show("Nomina Calculada, favor de verificar y si es correcto favor de GRABAR para cerrar el periodo");
        ocupado.Image = test2.Properties.Resources.HAPPY;
        mododata.Text = "calculada";
      }
    }

    /// <summary>
    /// Hides panel5, which the test calculation shows.
    /// </summary>
    private void button48_Click(object sender, EventArgs e)
    {
      panel5.Visible = false;
    }

    /// <summary>
    /// After a password prompt, copies this user's NOMINA concepts into the payroll_db database.
    /// There is no existence check, so running it twice inserts the rows again unless the target
    /// table refuses them.
    /// </summary>
    private void transferExcepcionesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      string dato11 = "";
      if (milibreria.InputBox("Please write the password", "Only for make table", ref dato11, true) == DialogResult.OK)
      {
      }
      if (dato11 == "<concepts-transfer-password>")
      {
        DataTable dtVAC = new DataTable();
        DataTable lrm = new DataTable();
        lrm = milibreria.readdataset("SELECT * FROM nom_conceptos where usuario='" + milibreria.Usuario + "' and tipo='NOMINA'", "nom_empleados");
        for (int i = 0; i < lrm.Rows.Count; i++)
        {
          modo.Text = "ingresando historia " + lrm.Rows.Count.ToString() + " insertando " + i.ToString();
          modo.Refresh();
          insertaregistro_mocha("Insert into nom_conceptos(num_concepto,concepto,cuenta,descripcion,origen,tipo,claveshcp,clave,usuario) Values ('" + lrm.Rows[i]["num_concepto"].ToString() + "','" + lrm.Rows[i]["concepto"].ToString() + "','" + lrm.Rows[i]["cuenta"].ToString() + "','" + lrm.Rows[i]["descripcion"].ToString() + "','" + lrm.Rows[i]["origen"].ToString() + "','" + lrm.Rows[i]["tipo"].ToString() + "','" + lrm.Rows[i]["claveshcp"].ToString() + "','" + lrm.Rows[i]["clave"].ToString() + "','" + lrm.Rows[i]["usuario"].ToString() + "')");
        }
      }

    }

    /// <summary>
    /// Trims the bank clabe and warns if it is over 20 characters. Focus is not sent back.
    /// </summary>
    private void clabe_Leave(object sender, EventArgs e)
    {
      clabe.Text = clabe.Text.Trim();
      if (clabe.Text.Length > 20)
      {
        milibreria.mensajeerror("CUIDADO", "la clabe de banco no puede revazar de 20 caracteres.!");
      }
    }

    /// <summary>
    /// Trims the phone number. If it is over 10 characters, a warning is shown and focus returns to
    /// the field.
    /// </summary>
    private void ttel_Leave(object sender, EventArgs e)
    {
      string miname = ttel.Text;
      miname = miname.Trim(' ');
      ttel.Text = ttel.Text.Trim();
      if (ttel.Text.Length > 10)
      {
        milibreria.mensajeerror("CUIDADO", "el telefono no puede revazar de 20 caracteres.!");
        ttel.Focus();
      }
    }

    /// <summary>
    /// Imports employees from one or more CSV files. Each line is split into 23 fields, and a new
    /// nom_empleados row is inserted when no employee has that rfc yet.
    /// </summary>
    private void ver15ToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Filter = "CSV|*.csv";
      ofd.Multiselect = true;
      // The dialog result is not checked. On cancel FileNames is empty, the loop does nothing and
      // the final message still appears.
      ofd.ShowDialog();
      string destino = ofd.InitialDirectory;
      string archivoOrigen = "";
      string cadwrite = "";
      this.Enabled = false;
      int checapuntero = 1;
      string mypath1, firs2, mymunicipio, mynode, mymunicipio2, mynum1;
      String efecfiscal = "";
      String[] rgFiles = ofd.FileNames;
      int conloc = 0;
      DataTable dtempleado = new DataTable();
      ocupado.Image = test2.Properties.Resources.loader_white;
      ocupado.Refresh();
      foreach (String fName in rgFiles)
      {
        #region body1
        // archivo origen
        archivoOrigen = fName;
        // si el archivo no es null
        if (archivoOrigen != null)
        {
          Stream myStream = null;

          StreamReader sr = new StreamReader(archivoOrigen);
          try
          {
            String line;
            // Read lines from the file until the end of
            // the file is reached.
            while ((line = sr.ReadLine()) != null)
            {
              // separa is called once per column with line passed by ref, so the order of these
              // calls decides which column each variable gets.
              mypath1 = separa(ref line);
              firs2 = separa(ref line);
              mynode = separa(ref line);
              mymunicipio = separa(ref line);
              mymunicipio2 = separa(ref line);
              mynum1 = separa(ref line);
              string cs1 = separa(ref line);
              string cs2 = separa(ref line);
              string cs3 = separa(ref line);
              string cs4 = separa(ref line);
              string cs5 = separa(ref line);
              string cs6 = separa(ref line);
              string cs7 = separa(ref line);
              string cs8 = separa(ref line);
              string cs9 = separa(ref line);
              string cs10 = separa(ref line);
              string cs11 = separa(ref line);
              // Swaps the day and month of a date. For example, "25/12/2020" becomes "12/25/2020".
              // Values shorter than 10 characters become 01/01/2900.
              if (cs11.Length < 10) cs11 = "01/01/2900"; else cs11 = cs11.Substring(3, 2) + "/" + cs11.Substring(0, 2) + "/" + cs11.Substring(6, 4);
              string cs12 = separa(ref line);
              string cs13 = separa(ref line);
              string cs14 = separa(ref line);
              string cs15 = separa(ref line);
              string cs16 = separa(ref line);
              string cs17 = separa(ref line);
              string cs18 = separa(ref line);
              string cs19 = separa(ref line);
              string cs20 = separa(ref line);
              string cs21 = separa(ref line);
              // Same swap for the value inserted as dob.
              if (cs21.Length < 10) cs21 = "01/01/2900"; else cs21 = cs21.Substring(3, 2) + "/" + cs21.Substring(0, 2) + "/" + cs21.Substring(6, 4);
              string cs22 = separa(ref line);

              // agregado para asegurar que lo que sigue existe

              string cadcuentas1 = "";
              cadcuentas1 = "select * from nom_empleados where rfc=@rfc";
              // The rfc lookup is parameterized and has no user filter.
              dtempleado = milibreria.readdataset(cadcuentas1, "nom_empleados", new SqlParameter("@rfc", cs3));
              if (dtempleado.Rows.Count == 0)
              {
                // cs7 and cs22 are read to keep the column order but are not inserted. tipojornada
                // receives efecfiscal, which is empty, and usuario comes from milibreria.Usuario.
                cadwrite = "insert into nom_empleados (nombre, direccion, colonia,delegacion, ciudad, estado, cp,telefono, rfc, curp, imss, salariodiario, usuario, departamento, email, activo,fecha_alta, regimencontratacion, tipocontrato, tipojornada, riesgo, Periocidad, pago, retiroinfonavitSN, retiroinfonavit,puesto, regpatron,dob) values(@mypath1,@firs2,@mynode,@mymunicipio,@mymunicipio2,@mynum1,@cs1,@cs2,@cs3,@cs4,@cs5,@cs6,'" + milibreria.Usuario + "',@cs8,@cs9,@cs10,@cs11,@cs12,@cs13,@efecfiscal,@cs14,@cs15,@cs16,@cs17,@cs18,@cs19,@cs20,@cs21)";
                milibreria.insertaregistro(cadwrite, new SqlParameter("@mypath1", mypath1), new SqlParameter("@firs2", firs2), new SqlParameter("@mynode", mynode), new SqlParameter("@mymunicipio", mymunicipio), new SqlParameter("@mymunicipio2", mymunicipio2), new SqlParameter("@mynum1", mynum1), new SqlParameter("@cs1", cs1), new SqlParameter("@cs2", cs2), new SqlParameter("@cs3", cs3), new SqlParameter("@cs4", cs4), new SqlParameter("@cs5", cs5), new SqlParameter("@cs6", cs6), new SqlParameter("@cs8", cs8), new SqlParameter("@cs9", cs9), new SqlParameter("@cs10", cs10), new SqlParameter("@cs11", cs11), new SqlParameter("@cs12", cs12), new SqlParameter("@cs13", cs13), new SqlParameter("@efecfiscal", efecfiscal), new SqlParameter("@cs14", cs14), new SqlParameter("@cs15", cs15), new SqlParameter("@cs16", cs16), new SqlParameter("@cs17", cs17), new SqlParameter("@cs18", cs18), new SqlParameter("@cs19", cs19), new SqlParameter("@cs20", cs20), new SqlParameter("@cs21", cs21));
              }
            }
          }
          finally
          {
            // Done with file.
            if (sr != null) sr.Dispose();

          }
        }
        #endregion
      }


      // Shown after all files are processed, whatever number of rows were inserted.
      System.Windows.Forms.MessageBox.Show("Se termino el proceso, deberas de chequear. ");
      ocupado.Image = test2.Properties.Resources.HAPPY;
      ocupado.Refresh();
      this.Enabled = true;
    }

    /// <summary>
    /// Walks XmlRespuesta and puts the text of each EstatusUUID element into CodigoDeRespuesta. If
    /// the element is missing the value stays empty, and if it appears more than once the last one
    /// wins.
    /// </summary>
    private void leercomplementoSTATUS()
    {

      CodigoDeRespuesta = "";
      System.Xml.XmlTextReader reader = null;
      reader = new System.Xml.XmlTextReader(new StringReader(XmlRespuesta.OuterXml));
      // Whitespace nodes are dropped so that only element nodes reach the switch.
      reader.WhitespaceHandling = WhitespaceHandling.None;
      while (reader.Read())
      {
        // Start element 
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            if (reader.Name == "EstatusUUID")
            {
              // ReadElementString moves the reader past the element, and Read in the loop carries
              // on from there.
              CodigoDeRespuesta = reader.ReadElementString();
            }

            break;
        }
      }
    }
  }



}
