/*
 * Imports employees from the first worksheet of an .xlsx workbook through Excel interop and
 * rebuilds per-employee payroll totals in the acumnom table from nom_empleados_historia rows in a
 * date range. It also has menu handlers, one of which opens the Personal form. Both import and
 * totals build SQL text and run it through milibreria helpers, filtered by milibreria.Usuario.
 * Dates go through milibreria.checafechamex, which leaves its converted text in
 * milibreria.fechamex. That value must therefore be read right after each call and before the next
 * call overwrites it.
 */
using Excel = Microsoft.Office.Interop.Excel;
using System.Web;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

namespace test2
{
    /// <summary>
    /// Description of nomina.
    /// </summary>
    public partial class nomina : Form
    {
        /// <summary>
        /// Reads rows 2 onward of the chosen workbook and maps cells to employee fields by column
        /// position, 1 to 27. It inserts a row into nom_empleados only when no row with the same
        /// rfc exists for the current Usuario. Rows for employees already stored are skipped, not
        /// updated.
        /// </summary>
        private void uploadver12()
        {
            var openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "XLSX|*.xlsx";
            openFileDialog1.Multiselect = false;

            // The dialog result is not read. If no file is chosen, SafeFileNames is empty and the
            // loop below does not run.
            openFileDialog1.ShowDialog();
            string abc = openFileDialog1.InitialDirectory;
            string filePath = "";

            // These hold the text of one spreadsheet row. They are declared outside the loops and
            // reset to "" for every row before its cells are read.
            string nombre="";
            string puesto="";
            string direccion="";
            string colonia="";
            string ciudad="";
            string estado="";
            string cp="";
            string rfc="";
            string curp="";
            string imss="";
            string salariodiario="";
            string departamento="";
            string regimenc="";
            string tipocon="";
            string tipojor="";
            string riesgo="";
            string pago="";
            string email="";
            string tiponomina="";
            string regpatron="";
            string elpassword="";
            string riesgotrabajo="";
            string periocidad="";
            string plazo="";
            string fechaalta="";
            string retiroinfonavitsn="";
            string retiroinfonavit="";
            // With Multiselect off there is at most one selected name, so this body runs at most
            // once, and the path is taken from FileNames[0].
            foreach (var item in openFileDialog1.SafeFileNames)
            {
                filePath = openFileDialog1.FileNames[0].ToString();
                DateTime fechain = System.DateTime.Now;
                string fecha = fechain.ToShortDateString();
                // checafechamex stores its converted date in milibreria.fechamex, which is copied
                // on the next line. The call must come first.
                milibreria.checafechamex(fecha);
                fecha = milibreria.fechamex;

                if (filePath != null)
                {
                    Excel.Application xlApp1;
                    Excel.Workbook xlWorkBook;
                    Excel._Worksheet xlWorkSheet;
                    object misValue = System.Reflection.Missing.Value;

                    // Starts a separate Excel instance. It is closed and its COM objects are
                    // released after all rows are processed.
                    xlApp1 = new Excel.Application();
                    // Every optional argument of Workbooks.Open is passed as Missing.Value, so
                    // Excel's own defaults apply to format, password and read-only mode.
                    xlWorkBook = xlApp1.Workbooks.Open(filePath, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue);
                    // Sheets are 1-based in Excel interop, so index 1 is the first sheet in the
                    // workbook.
                    xlWorkSheet = (Excel.Worksheet)xlWorkBook.Sheets.get_Item(1);

                    // Cells is indexed relative to the top-left of UsedRange. If the used block
                    // starts at B3, Cells[2,1] is B4, not A2.
                    Excel.Range range = xlWorkSheet.UsedRange;
                    DataTable resultado = new DataTable();

                    // Starts at 2 so the first row of the used range is treated as a header. With
                    // 11 used rows, rows 2 to 11 give ten employees.
                    for (int rCnt = 2; rCnt <= range.Rows.Count; rCnt++)
                    {
                        // Clearing every field here means a blank cell yields "" instead of the
                        // value left from the previous row.
                        nombre = puesto = direccion = colonia = ciudad = estado = cp = rfc = curp = imss = salariodiario = departamento = regimenc = tipocon = tipojor = riesgo = pago = email = tiponomina = regpatron = elpassword = riesgotrabajo = periocidad = plazo = fechaalta = retiroinfonavitsn = retiroinfonavit = "";
                        // Columns beyond 27 match no case in the switch and are read but ignored.
                        for (int cCnt = 1; cCnt <= range.Columns.Count; cCnt++)
                        {
                            // Empty cells have a null Value2 and leave their field as "".
                            if (range.Cells[rCnt, cCnt] != null && range.Cells[rCnt, cCnt].Value2 != null)
                            {
                                // Value2 gives the raw cell value, so a date cell arrives as its
                                // numeric serial. Every value passes through sqltexto before it is
                                // stored in a field.
                                string str = sqltexto(range.Cells[rCnt, cCnt].Value2.ToString());

                                // The field is chosen only by column number, not by header text,
                                // so the sheet's columns must be in this fixed order.
                                switch (cCnt)
                                {
                                    case 1:
                                        nombre = str;
                                        break;
                                    case 2:
                                        direccion = str;
                                        break;
                                    case 3:
                                        colonia = str;
                                        break;
                                    case 4:
                                        // A date cell's Value2 is an OLE Automation serial number.
                                        // When the text parses as a double, it is turned into a
                                        // DateTime with FromOADate and reformatted by
                                        // checafechamex. Otherwise the raw cell text is kept, so a
                                        // date typed as text passes through unchanged.
                                        fechaalta = str;
                                        double serialfecha;
                                        if (double.TryParse(str, out serialfecha))
                                        {
                                            milibreria.checafechamex(DateTime.FromOADate(serialfecha).ToShortDateString());
                                            fechaalta = milibreria.fechamex;
                                        }
                                        break;

                                    case 5:
                                        ciudad = str;
                                        break;
                                    case 6:
                                        estado = str;
                                        break;
                                    case 7:
                                        cp = str;
                                        break;

                                    case 8:
                                        regimenc = str;
                                        break;
                                    case 9:
                                        rfc = str;
                                        break;
                                    case 10:
                                        curp = str;
                                        break;

                                    case 11:
                                        imss = str;
                                        break;
                                    case 12:
                                        tipocon = str;
                                        break;
                                    case 13:
                                        tipojor = str;
                                        break;
                                    case 14:
                                        salariodiario = str;
                                        break;
                                    case 15:
                                        departamento = str;
                                        break;
                                    case 16:
                                        email = str;
                                        break;
                                    case 17:
                                        riesgo = str;
                                        break;
                                    case 18:
                                        periocidad = str;
                                        break;
                                    case 19:
                                        pago = str;
                                        break;
                                    case 20:
                                        retiroinfonavitsn = str;
                                        break;
                                    case 21:
                                        retiroinfonavit = str;
                                        break;
                                    case 22:
                                        plazo = str; 
                                        plazo = "01/01/2088";
                                        break;
                                    case 23:
                                        puesto = str;
                                        break;
                                    case 24:
                                        tiponomina = str;

                                        break;
                                    case 25:
                                        regpatron = str;
                                        break;
                                    case 26:
                                        riesgotrabajo = str;
                                        break;
                                    case 27:
                                        elpassword = str;
                                        break;



                                }
                            }
                        }
                        DataTable dpempleado = new DataTable();
                        // Matches on rfc and the current Usuario together, so the same RFC can
                        // exist once per user. A row with an empty RFC cell looks up rfc=''.
                        dpempleado = milibreria.readdataset("SELECT * FROM nom_empleados where rfc='" + rfc + "' and usuario='" +milibreria.Usuario + "'", "nom_empleados");
                        if (dpempleado.Rows.Count == 0)
                        {
                            // Only salariodiario, pago and retiroinfonavit go through
                            // retornanumero and are written unquoted as numbers. Every other value
                            // is written as quoted text. activo is set to 'S' and usuario to
                            // milibreria.Usuario.
                            milibreria.insertaregistro("insert into nom_empleados(nombre,direccion,colonia,ciudad,estado,cp,rfc,curp,imss,salariodiario,usuario,departamento,email,activo,fecha_alta,regimencontratacion,tipocontrato,tipojornada,riesgo,Periocidad,pago,retiroinfonavitSN,retiroinfonavit,puesto,regpatron,elpassword) values ('" + nombre + "','" + direccion + "','" + colonia + "','" + ciudad + "','" + estado + "','" + cp + "','" + rfc + "','" + curp + "','" + imss + "'," + milibreria.retornanumero(salariodiario).ToString() + ",'" + milibreria.Usuario + "','" + departamento + "','" + email + "','S','" + fechaalta + "','" + regimenc + "','" + tipocon + "','" + tipojor + "','" + riesgo + "','" + periocidad + "'," + milibreria.retornanumero(pago).ToString() + ",'" + retiroinfonavitsn + "'," + milibreria.retornanumero(retiroinfonavit).ToString() + ",'" + puesto + "','" + regpatron + "','" + elpassword + "')"
                                                                                             );
                        }
                    }

                    resultado.Dispose();
                    // Passing false closes the workbook without saving it, so the import never
                    // changes the source file.
                    xlWorkBook.Close(false, misValue, misValue);
                    xlApp1.Quit();
                    // Releases the range, sheet, workbook and application COM references after
                    // Quit, so the Excel process is not kept alive by references held here.
                    foreach (object com in new object[] { range, xlWorkSheet, xlWorkBook, xlApp1 })
                        if (System.Runtime.InteropServices.Marshal.IsComObject(com))
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(com);
                    // Shown once after all rows are processed, whatever number of rows were
                    // inserted or skipped.
                    System.Windows.Forms.MessageBox.Show("informacion almacenada ");

                    // Refresh repaints the indicator at once instead of waiting for the next paint
                    // message.
                    ocupado.Image = test2.Properties.Resources.HAPPY;
                    ocupado.Refresh();


                }
            }
        }



        /// <summary>
        /// Has no body, so clicking this menu item does nothing.
        /// </summary>
        private void uploadEmpleadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }


                 
        /// <summary>
        /// Show opens Personal without blocking, so this form stays usable while Personal is open.
        /// </summary>
        private void personalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Personal per = new Personal();
            
            per.Show();
        }

        /// <summary>
        /// Validates the start and end dates from the perinical and perfin text boxes and clears
        /// the current user's acumnom rows. It then sums each employee's history amounts into one
        /// acumnom row per concept. Each row also records the month the concept was first seen and
        /// the last month it was added to.
        /// </summary>
        private void rephist2()
        {
            string perini="";
            string perfin="";
            Report_Entry[] phr;

            //build array  
            phr=new Report_Entry[20];
            // Every slot gets its own Report_Entry, so no element of the twenty is left null.
            for( int c=0 ; c<20 ; c++ )
            {
                phr[c]=new Report_Entry();
            }
            string filePath = "";
            int a=0;
            DataTable dtnom = new DataTable();
            string sqlnom ="";
            // A false result means the start date text was not accepted. On success, fechamex
            // holds the converted date read on the next line.
            if (milibreria.checafechamex(this.perinical.Text)== false)
            {
                System.Windows.Forms.MessageBox.Show("Cuidado con la fecha ..");
            }
            else
            {
                    perini = milibreria.fechamex;
                    // This second call overwrites fechamex, which is why perini was copied out
                    // first.
                    if (!milibreria.checafechamex(this.perfin.Text))
                    {
                        System.Windows.Forms.MessageBox.Show("Cuidado con la fecha ..");
                        return;
                    }
                    perfin = milibreria.fechamex;

                    // Chooses employees with at least one history row whose whole period lies
                    // inside the range and whose uuid is not empty. The per-employee query below
                    // does not filter on uuid, so all of that employee's rows in the range are
                    // summed.
                    sqlnom="select DISTINCT num_empleado from nom_empleados_historia WHERE usuario='" + milibreria.Usuario +  "' and fecha_ini>='"+perini+"' and fecha_fin<='"+perfin+"' and len(uuid)>0";
                    dtnom=milibreria.readdataset(sqlnom,"nom_empleados_historia");
                    bool mifecha,chechqtotal;
                    mifecha=false;
                    chechqtotal=false;
                    double variable;
                    variable=0;
                    DataTable ds;
                    DataTable ds1;
                    ds=new DataTable();
                    ds1=new DataTable();
                    DateTime checafecha;
                    
                    creartablas.acumnom();
		            // Removes this user's earlier totals first. Later updates add with
		            // monto=monto+, so a rerun would otherwise add onto old sums.
		            milibreria.eliminaregistro("delete acumnom where usuario='" + milibreria.Usuario + "'");

                    for (int rc = 0; rc < dtnom.Rows.Count; rc++)
                    {
                        chechqtotal=false;
                        // Fetches every history row of one employee whose fecha_ini and fecha_fin
                        // fall inside the range. Each row is summed into the concepts below.
                        ds=milibreria.readdataset("select * from nom_empleados_historia where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+"and fecha_ini>='"+perini+"' and fecha_fin<='"+perfin+"'","nom_empleados_historia");
				        // Each history row contributes up to five named extra concepts, excep1 to
				        // excep5, plus four fixed concepts: ISR, IMSS, SUELDO and SUBSIDIO.
				        for(int ac=0;ac<ds.Rows.Count;ac++)
                        {
                            
					        // The concept name comes from excep1nom through sqltexto and is looked
					        // up in acumnom for this employee and user.
					        sqlnom=sqltexto(ds.Rows[ac]["excep1nom"].ToString());
                            ds1=milibreria.readdataset("select * from acumnom where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom");
                            // If the concept exists, excep1num is added to monto and mesfin
                            // becomes the month of this row's fecha_fin. If not, the concept is
                            // inserted with mesini from fecha_ini and mesfin 0. Example: a January
                            // row with 100 inserts monto 100, mesini 1, mesfin 0. A later February
                            // row with 50 updates it to 150 with mesfin 2.
                            if(ds1.Rows.Count>0)
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_fin"].ToString());					

						        // An empty concept name skips both the update and the insert. The
						        // lookup above still runs with concept=''.
						        if(sqlnom.Length>0)
						        {
							        if (!milibreria.actualiza("update acumnom set monto=monto+"+ds.Rows[ac]["excep1num"].ToString()+", mesfin="+checafecha.Month.ToString()+" where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom"))
							        System.Windows.Forms.MessageBox.Show("no actualizo");
						        }
					        }
					        else
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_ini"].ToString());					

						        if(sqlnom.Length>0)
						        {
							        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values("+dtnom.Rows[rc]["num_empleado"].ToString()+",'"+sqlnom+"',"+ds.Rows[ac]["excep1num"].ToString()+",'"+milibreria.Usuario+"',"+checafecha.Month.ToString()+",0)")!="OK")
							        System.Windows.Forms.MessageBox.Show("insert no succefull");
						        }					
					        }
					
					        // Same add-or-insert as the first concept, using excep2nom and
					        // excep2num.
					        sqlnom=sqltexto(ds.Rows[ac]["excep2nom"].ToString());
					        ds1=milibreria.readdataset("select * from acumnom where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom");
					        if(ds1.Rows.Count>0)
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_fin"].ToString());
                                if (sqlnom.Length>0)
						        {
							        if (!milibreria.actualiza("update acumnom set monto=monto+"+ds.Rows[ac]["excep2num"].ToString()+", mesfin="+checafecha.Month.ToString()+" where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom"))
							        System.Windows.Forms.MessageBox.Show("no actualizo");
						        }
					        }
					        else
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_ini"].ToString());

						        if(sqlnom.Length>0)
						        {
                                    if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values("+dtnom.Rows[rc]["num_empleado"].ToString()+",'"+sqlnom+"',"+ds.Rows[ac]["excep2num"].ToString()+",'"+milibreria.Usuario+"',"+checafecha.Month.ToString()+",0)")!="OK")
							        System.Windows.Forms.MessageBox.Show("insert no succefull");						
						        }

					        }
					        // Same add-or-insert, using excep3nom and excep3num.
					        sqlnom=sqltexto(ds.Rows[ac]["excep3nom"].ToString());
					        ds1=milibreria.readdataset("select * from acumnom where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom");
					        if(ds1.Rows.Count>0)
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_fin"].ToString());

						        if (sqlnom.Length>0)
						        {
							        if (!milibreria.actualiza("update acumnom set monto=monto+"+ds.Rows[ac]["excep3num"].ToString()+", mesfin="+checafecha.Month.ToString()+" where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom"))
							        System.Windows.Forms.MessageBox.Show("no actualizo");
						        }
					        }
					        else
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_ini"].ToString());

						        if(sqlnom.Length>0)
						        {
							        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values("+dtnom.Rows[rc]["num_empleado"].ToString()+",'"+sqlnom+"',"+ds.Rows[ac]["excep3num"].ToString()+",'"+milibreria.Usuario+"',"+checafecha.Month.ToString()+",0)")!="OK")
							        System.Windows.Forms.MessageBox.Show("insert no succefull");						
						        }

					        }
					        // Same add-or-insert, using excep4nom and excep4num.
					        sqlnom=sqltexto(ds.Rows[ac]["excep4nom"].ToString());
					        ds1=milibreria.readdataset("select * from acumnom where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom");
					        if(ds1.Rows.Count>0)
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_fin"].ToString());

						        if(sqlnom.Length>0)
						        {
							        if (!milibreria.actualiza("update acumnom set monto=monto+"+ds.Rows[ac]["excep4num"].ToString()+", mesfin="+checafecha.Month.ToString()+" where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom"))
							        System.Windows.Forms.MessageBox.Show("no actualizo");
						        }
					        }
					        else
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_ini"].ToString());

						        if(sqlnom.Length>0)
						        {
							        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values("+dtnom.Rows[rc]["num_empleado"].ToString()+",'"+sqlnom+"',"+ds.Rows[ac]["excep4num"].ToString()+",'"+milibreria.Usuario+"',"+checafecha.Month.ToString()+",0)")!="OK")
							        System.Windows.Forms.MessageBox.Show("insert no succefull");						
						        }

					        }
					        // Same add-or-insert, using excep5nom and excep5num.
					        sqlnom=sqltexto(ds.Rows[ac]["excep5nom"].ToString());
					        ds1=milibreria.readdataset("select * from acumnom where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom");
					        if(ds1.Rows.Count>0)
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_fin"].ToString());
						
						        if(sqlnom.Length>0)
						        {
							        if (!milibreria.actualiza("update acumnom set monto=monto+"+ds.Rows[ac]["excep5num"].ToString()+", mesfin="+checafecha.Month.ToString()+" where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom"))
							        System.Windows.Forms.MessageBox.Show("no actualizo");
						        }
					        }
					        else
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_ini"].ToString());
						
						        if(sqlnom.Length>0)
						        {
							        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values("+dtnom.Rows[rc]["num_empleado"].ToString()+",'"+sqlnom+"',"+ds.Rows[ac]["excep5num"].ToString()+",'"+milibreria.Usuario+"',"+checafecha.Month.ToString()+",0)")!="OK")
							        System.Windows.Forms.MessageBox.Show("insert no succefull");						
						        }

					        }
					        // checafecha set here also serves IMSS, SUELDO and SUBSIDIO below,
					        // which set no date of their own. It holds the fecha_fin month when
					        // ISR already exists, or the fecha_ini month when ISR is inserted at
					        // this step.
					        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_fin"].ToString());						
					        sqlnom="ISR";
					        ds1=milibreria.readdataset("select * from acumnom where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom");
					        if(ds1.Rows.Count>0)
					        {
						        // Unlike the named concepts, the fixed amounts such as cisr pass
						        // through retornanumero before being written into the SQL text.
						        if (!milibreria.actualiza("update acumnom set monto=monto+"+milibreria.retornanumero(ds.Rows[ac]["cisr"].ToString()).ToString()+", mesfin="+checafecha.Month.ToString()+" where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom"))
							        System.Windows.Forms.MessageBox.Show("no actualizo");
					        }
					        else
					        {
						        checafecha=Convert.ToDateTime(ds.Rows[ac]["fecha_ini"].ToString());						
						        // On first insert of a fixed concept, mesini and mesfin are both
						        // set to the same month, whereas named concepts start with mesfin
						        // 0.
						        if(milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values("+dtnom.Rows[rc]["num_empleado"].ToString()+",'ISR',"+milibreria.retornanumero(ds.Rows[ac]["cisr"].ToString()).ToString()+",'"+milibreria.Usuario+"',"+checafecha.Month.ToString()+","+checafecha.Month.ToString()+")")!="OK")
							        System.Windows.Forms.MessageBox.Show("no inserto");
					        }

					        // Uses the checafecha month left by the ISR step, so the ISR block
					        // must stay before this one.
					        sqlnom="IMSS";
					        ds1=milibreria.readdataset("select * from acumnom where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom");
					        if(ds1.Rows.Count>0)
					        {
						        if (!milibreria.actualiza("update acumnom set monto=monto+"+milibreria.retornanumero(ds.Rows[ac]["cimss"].ToString()).ToString()+", mesfin="+checafecha.Month.ToString()+" where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom"))
							        System.Windows.Forms.MessageBox.Show("no actualizo");
					        }
					        else
					        {
						        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values("+dtnom.Rows[rc]["num_empleado"].ToString()+",'IMSS',"+milibreria.retornanumero(ds.Rows[ac]["cimss"].ToString()).ToString()+",'"+milibreria.Usuario+"',"+checafecha.Month.ToString()+","+checafecha.Month.ToString()+")")!="OK")
							        System.Windows.Forms.MessageBox.Show("no inserto");
					        }
					        // Accumulates sneto under SUELDO with the same add-or-insert rule as
					        // ISR.
					        sqlnom="SUELDO";
					        ds1=milibreria.readdataset("select * from acumnom where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom");
					        if(ds1.Rows.Count>0)
					        {
						        if (!milibreria.actualiza("update acumnom set monto=monto+"+milibreria.retornanumero(ds.Rows[ac]["sneto"].ToString()).ToString()+", mesfin="+checafecha.Month.ToString()+" where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom"))
							        System.Windows.Forms.MessageBox.Show("no actualizo");
					        }
					        else
					        {
						        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values("+dtnom.Rows[rc]["num_empleado"].ToString()+",'SUELDO',"+milibreria.retornanumero(ds.Rows[ac]["sneto"].ToString()).ToString()+",'"+milibreria.Usuario+"',"+checafecha.Month.ToString()+","+checafecha.Month.ToString()+")")!="OK")
							        System.Windows.Forms.MessageBox.Show("no inserto");
					        }
					        // Accumulates csubempleo under SUBSIDIO with the same add-or-insert
					        // rule as ISR.
					        sqlnom="SUBSIDIO";
					        ds1=milibreria.readdataset("select * from acumnom where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom");
					        if(ds1.Rows.Count>0)
					        {
						        if (!milibreria.actualiza("update acumnom set monto=monto+"+milibreria.retornanumero(ds.Rows[ac]["csubempleo"].ToString()).ToString()+", mesfin="+checafecha.Month.ToString()+" where usuario='"+milibreria.Usuario+"' and num_empleado="+dtnom.Rows[rc]["num_empleado"].ToString()+" and concepto='"+sqlnom+"'","acumnom"))
							        System.Windows.Forms.MessageBox.Show("no actualizo");
					        }
					        else
					        {
						        if (milibreria.insertaregistro("insert into acumnom(num_empleado,concepto,monto,usuario,mesini,mesfin) values("+dtnom.Rows[rc]["num_empleado"].ToString()+",'SUBSIDIO',"+milibreria.retornanumero(ds.Rows[ac]["csubempleo"].ToString()).ToString()+",'"+milibreria.Usuario+"',"+checafecha.Month.ToString()+","+checafecha.Month.ToString()+")")!="OK")
							        System.Windows.Forms.MessageBox.Show("no inserto");
					        }
				        }
                    }



            }
        }
        /// <summary>
        /// Has no body, so clicking this menu item does nothing.
        /// </summary>
        private void historicoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
   
        }
        
    }
}
