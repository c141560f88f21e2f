/*
 * Rebuilds, recalculates and closes inventory movement rows in movimiento_articul for the current
 * milibreria.Usuario, and also prints a PDF article list, calls the exports and can delete every
 * article. The rebuild handler walks each article one day at a time from fechainventario to
 * fechafinal. It appends rows for purchase orders, finished production, consumed components,
 * invoices and, for one RFC, extra sales, and it carries the running stock in acostear and the
 * weighted cost in costo. The two recalculation handlers re-read the stored rows from
 * fechainventario on and rewrite existencia and costprom on each one. The close handler copies
 * each article's last balance into an INV row, which those recalculations later treat as a new
 * starting point.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace test2
{
    public partial class produc: Form
    {
        /// <summary>
        /// Generates movement rows for each selected article by replaying source documents day by
        /// day. The fechainventario and fechafinal text must parse with Convert.ToDateTime. The
        /// loop is inclusive, so equal dates process one day. Every date string sent to SQL is
        /// first passed through milibreria.checafechamex and then read back from
        /// milibreria.fechamex.
        /// </summary>
        private void existFromINventarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// The warning appears before the password prompt, so it shows even when the user then
			// cancels.
			MessageBox.Show("Cuidado esta opcion opera desde una fecha donde se tenga Inventario, no debe existir ningun otro movimiento, este lo crea a partir de facturas y ordenes de compra");
	        string mipassword = "";
	        // Cancel returns at once. Two passwords are accepted, and the one typed also picks the
	        // article scope a few lines below.
	        if (milibreria.InputBox("Password ", "Favor de escribir el password, la fecha a tomar como inventario es:" + fechainventario.Text, ref mipassword, true) == DialogResult.OK)
	        {

		        if (mipassword != "PASSWORD_PLACEHOLDER_2" && mipassword!="PASSWORD_PLACEHOLDER_3")
		        {
			        MessageBox.Show("Cuidado el password no es correcto");
			        return;
		        }
	        }
	        else return;

	        milibreria.checafechamex(fechainventario.Text);
	        string miurl = milibreria.fechamex;
			// Disabling the form makes it ignore clicks while Application.DoEvents pumps messages
			// during the long loop. It is re-enabled only after every article has been processed.
			this.Enabled = false;

			string fecha = fechainventario.Text;
			milibreria.checafechamex(fecha);
	        fecha = milibreria.fechamex;
	        string fecha1 = "";
	        string movi = "";
	        string fecha2 = "";
	        double costo = 0;
	        double acostear = 0;
	        double costonuevo = 0;
            double recargo = 0;
	        double existencianueva = 0;
	        string miselect = "";
            long idarticulo = 0;
            // Reads the id for the single-article run. If pwdinv.Text is not numeric, TryParse
            // leaves idarticulo at 0.
            long.TryParse(pwdinv.Text, out idarticulo);
            // The first password rebuilds every article of the user. The second rebuilds only the
            // article whose id was typed in pwdinv. The earlier check guarantees that one of the
            // two strings is assigned.
            if(mipassword == "PASSWORD_PLACEHOLDER_2") miselect= "select * from articul where usuario='" + milibreria.Usuario + "'  order by id";
            if(mipassword == "PASSWORD_PLACEHOLDER_3") miselect = "select * from articul where usuario='" + milibreria.Usuario + "' and id="+idarticulo.ToString()+ "  order by id";
            DataTable dtc = milibreria.readdataset(miselect, "articul");
			DataTable dtables = new DataTable();
	        DataTable dtable2 = new DataTable();
	        DataTable dtbooms = new DataTable();
	        DataTable dtbooms2 = new DataTable();
            Application.DoEvents();
	        // Month and year are cut from fixed positions of the fechamex string: two characters
	        // at the start and four starting at index 6. The fechamex format must keep that
	        // layout.
	        int month = Convert.ToInt16(fecha.Substring(0, 2));
	        int year = Convert.ToInt16(fecha.Substring(6, 4));
	        Application.DoEvents();
            DataTable dt2 = new DataTable();
            string fechactual = fechafinal.Text;
			DateTime fechainventario1 = Convert.ToDateTime(fechainventario.Text);
			DateTime fechafinal1 = Convert.ToDateTime(fechactual);
	        string fechacheck = "";
	        string fechacheck2 = "";
            bool landa = true;
            double factoru = 1;
            double cantida = 0;
            string ciudad = "";
            for (int vp = 0; vp < dtc.Rows.Count; vp++)
            {
                Application.DoEvents();
                // Loads every stored movement of this article in the month and year of the start
                // date, ordered by fecha and consecutivo. The last row therefore supplies the
                // starting cost, stock and warehouse.
                dt2 = milibreria.readdataset("select * from movimiento_articul where usuario='" + milibreria.Usuario + "' and idarticul=" + dtc.Rows[vp]["id"].ToString() + " and month(fecha)="+month.ToString()+" and year(fecha)="+year.ToString()+" order by idarticul,fecha,consecutivo", "movimiento_articul");
                // With no prior movements the article starts at zero stock and zero cost. ciudad
                // is then empty, so the purchase-order and sales queries only match rows whose
                // almacen is ''.
                if (dt2.Rows.Count == 0)
                {
                    costo = 0;
                    acostear = 0;
                    ciudad = "";
                }
                else
                {
                    // costprom and existencia of the newest row seed the running average and the
                    // running stock. almacen is kept in ciudad for filtering.
                    costo = milibreria.retornanumero(dt2.Rows[dt2.Rows.Count - 1]["costprom"].ToString());
                    acostear = milibreria.retornanumero(dt2.Rows[dt2.Rows.Count - 1]["existencia"].ToString());
                    ciudad = dt2.Rows[dt2.Rows.Count - 1]["almacen"].ToString();
                }

				// The day cursor is reset for each article, because the inner while loop leaves it
				// one day past fechafinal.
				fechainventario1 = Convert.ToDateTime(fechainventario.Text);
                fechacheck = fechainventario1.ToShortDateString();
                fechacheck = fechacheck.Substring(0, 10);
				// Each day is handled in a fixed order: purchase orders, finished batches,
				// consumed components, invoices, then the optional sales. A later step therefore
				// sees the stock already changed by earlier steps of the same day.
				while (fechainventario1<=fechafinal1)
				{
					fecha2 = fechainventario1.ToString();
					milibreria.checafechamex(fecha2);
					fecha2 = milibreria.fechamex;
					
					// Fetches type 'A' purchase orders of this day for the article code, limited
					// to the warehouse of the article's last movement.
					dtables = milibreria.readdataset("select * from orden_compra where usuario='" + milibreria.Usuario + "' and fechaalta='" + fecha2 + "' and tipo='A' and codigo='" + dtc.Rows[vp]["id"].ToString()+ "' and almacen='"+ ciudad+"' order by codigo,fechaalta,nopedido", "orden_compra");
					for (int zz = 0; zz < dtables.Rows.Count; zz++)
					{
						// Orders whose entregada is not above zero are skipped and post no
						// movement.
						if (milibreria.retornanumero(dtables.Rows[zz]["entregada"].ToString()) > 0)
						{
							milibreria.checafechamex(dtables.Rows[zz]["fechaalta"].ToString());
							fecha1 = milibreria.fechamex;
							// Unit cost is the price less a fractional discount, divided by the
							// provider unit factor. Example: precio1 100 and descp 0.1 give 90;
							// with umprov 12 that becomes 7.5 per unit.
							costonuevo = milibreria.retornanumero(dtables.Rows[zz]["precio1"].ToString()) * (1 - milibreria.retornanumero(dtables.Rows[zz]["descp"].ToString()));
                            // An umprov of zero is treated as 1, so the division below never
                            // divides by zero.
                            if (milibreria.retornanumero(dtables.Rows[zz]["umprov"].ToString()) == 0) factoru=1;else factoru= milibreria.retornanumero(dtables.Rows[zz]["umprov"].ToString());
                            costonuevo /= factoru;
							// Only shows a message when costo has become infinite; processing
							// continues with that value.
							if (costo.ToString().Contains("Infi")) MessageBox.Show("error en diviion");
							// Weighted average. Example: costo 8 with stock 10, plus cantcliente 5
							// at 7.5, gives recargo 80 + 37.5 = 117.5. Stock becomes 15 and costo
							// becomes 117.5 / 15 ≈ 7.833.
							recargo = costo * acostear + milibreria.retornanumero(dtables.Rows[zz]["cantcliente"].ToString()) * costonuevo;
							acostear += milibreria.retornanumero(dtables.Rows[zz]["cantcliente"].ToString());
							// When the stock after the receipt is zero, costo keeps its previous
							// value instead of being divided by zero.
							if (acostear == 0)
							{
								recargo = costo;
							}
							else costo = recargo / acostear;
							// The movement code is "OC" followed by the order number. The
							// recalculation handlers get the number back by removing every 'O' and
							// 'C'.
							movi = "OC" + dtables.Rows[zz]["nopedido"].ToString();
							// The stored existencia and costprom are the running values after this
							// receipt. almacen comes from finder.Text through a parameter, not
							// from ciudad.
							milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values('" + dtc.Rows[vp]["id"].ToString() + "','" + dtc.Rows[vp]["descripcion"].ToString().Replace("'", "''") + "'," + dtables.Rows[zz]["cantcliente"].ToString() + ",@almacen,'" + fecha1 + "','" + movi + "','" + milibreria.Usuario + "'," + acostear.ToString() + "," + costo.ToString() + ")", new SqlParameter("@almacen", finder.Text));
						}; // la condicion de control en la orden de compra

					}; // lupeeo de orden de compra
					milibreria.checafechamex(fechainventario1.ToString());
					fecha1 = milibreria.fechamex;
                    // Closed production batches whose fechacierre is this day. This pass credits
                    // the article when it is the produced item.
                    dtables = milibreria.readdataset("select * from boomproduccion where fechacierre='" + fecha1 + "' and cerrado='Si'", "");
                    for (int kk = 0; kk < dtables.Rows.Count; kk++)
                    {
                        // The proceso row with noproceso equal to the batch noboom names the
                        // produced article in its consecutivo field, which is compared with the
                        // article id.
                        dtable2 = milibreria.readdataset("select * from proceso where noproceso="+dtables.Rows[kk]["noboom"].ToString(), "proceso" );
                        if(dtable2.Rows.Count>0)
                        {
                            if( dtable2.Rows[0]["consecutivo"].ToString()== dtc.Rows[vp]["id"].ToString())
                            {
                                fecha1 = fechainventario1.ToString();
                                milibreria.checafechamex(fecha1);
                                fecha1 = milibreria.fechamex;
                                // Produced quantity raises the running stock, but costo is left
                                // unchanged, so finished units enter at the current average cost.
                                recargo = milibreria.retornanumero(dtables.Rows[kk]["cantidad"].ToString());
                                acostear += recargo;
                                // The code is "PT", the article, a dash and the batch lote.
                                movi = "PT" + dtable2.Rows[0]["consecutivo"].ToString() + "-"+ dtables.Rows[kk]["lote"].ToString();
                                if (recargo > 0)
                                {
                                    // Production rows always go to the literal warehouse
                                    // 'Central', unlike order and invoice rows, which use
                                    // finder.Text.
                                    milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values('" + dtc.Rows[vp]["id"].ToString() + "','" + dtc.Rows[vp]["descripcion"].ToString().Replace("'", "''") + "'," + recargo.ToString() + ",'Central','" + fecha1 + "','" + movi + "','" + milibreria.Usuario + "'," + acostear.ToString() + "," + costo.ToString() + ")");

                                }
                                
                            }
                        }
                    }//lupeo ed proceso de boom termiando
                    fecha2= fechainventario1.ToString();
					milibreria.checafechamex(fecha2);
					fecha2 = milibreria.fechamex;
                    // Re-reads the same day's closed batches. This pass debits the article when it
                    // appears as a component.
                    dtables = milibreria.readdataset("select * from boomproduccion where fechacierre='" + fecha2 + "' and cerrado='Si'", "");
                    for (int kk = 0; kk < dtables.Rows.Count; kk++)
                    {
                        // boom_articul rows with nogrupo equal to the batch noboom form the
                        // component list, each with a per-unit cantidad.
                        dtable2 = milibreria.readdataset("select * from boom_articul where nogrupo=" + dtables.Rows[kk]["noboom"].ToString(), "boom_articul");
                        for (int kb = 0; kb < dtable2.Rows.Count; kb++)
                        {
                            if (dtable2.Rows[kb]["codigo_art"].ToString() == dtc.Rows[vp]["id"].ToString())
                            {
                                fecha1 = fechainventario1.ToString();
                                milibreria.checafechamex(fecha1);
                                fecha1 = milibreria.fechamex;
                                Application.DoEvents();
                                // Before each consumption, costo and acostear are reloaded from
                                // the newest stored row of the start month. The running values
                                // held in memory are replaced by the last saved balance.
                                dtbooms2 = milibreria.readdataset("select * from movimiento_articul where usuario='" + milibreria.Usuario + "' and idarticul=" + dtable2.Rows[kb]["codigo_art"].ToString() + " and month(fecha)=" + month.ToString() + " and year(fecha)=" + year.ToString() + " order by idarticul,fecha,consecutivo", "movimiento_articul");
                                if (dtbooms2.Rows.Count == 0)
                                {
                                    costo = 0;
                                    acostear = 0;
                                }
                                else
                                {
                                    costo = milibreria.retornanumero(dtbooms2.Rows[dtbooms2.Rows.Count - 1]["costprom"].ToString());
                                    acostear = milibreria.retornanumero(dtbooms2.Rows[dtbooms2.Rows.Count - 1]["existencia"].ToString());
                                }
                                // Consumption is the per-unit component quantity times the batch
                                // quantity. Example: 0.5 per unit × 200 units = 100 subtracted
                                // from stock.
                                recargo = milibreria.retornanumero(dtable2.Rows[kb]["cantidad"].ToString())* milibreria.retornanumero(dtables.Rows[kk]["cantidad"].ToString());
                                acostear -= recargo;
                                // The code is "PP" plus the lote. The row is written only when the
                                // per-unit quantity is positive, but acostear has already been
                                // reduced.
                                movi = "PP" + dtables.Rows[kk]["lote"].ToString();
                                if(milibreria.retornanumero(dtable2.Rows[kb]["cantidad"].ToString())>0)
                                milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values('" + dtable2.Rows[kb]["codigo_art"].ToString() + "','" + dtable2.Rows[kb]["descripcion"].ToString().Replace("'", "''") + "'," + recargo.ToString() + ",'Central','" + fecha1 + "','" + movi + "','" + milibreria.Usuario + "'," + acostear.ToString() + "," + costo.ToString() + ")");
                               
                            }
                        }

                    }//lupeo ed proceso de boombs termiando

                    milibreria.checafechamex(fechainventario1.ToString());
					fecha1 = milibreria.fechamex;
                    Application.DoEvents();
                    // Invoices of type 'F' dated this day whose linea holds the article id.
                    dtables = milibreria.readdataset("select * from pedidos where usuario='" + milibreria.Usuario + "' and fechaalta='" + fecha1 + "' and tipo='F' and linea='" + dtc.Rows[vp]["id"].ToString() + "'  order by linea,fechaalta,nofactura", "pedidos");
					for (int acom = 0; acom < dtables.Rows.Count; acom++)
					{
                        // Compares the first ten characters of fechaalta and of the day cursor.
                        // Both come from culture-dependent ToString output, so their formats must
                        // match for a row to count.
                        fechacheck2 = dtables.Rows[acom]["fechaalta"].ToString().Substring(0,10);
                        fecha1 = fechainventario1.ToString().Substring(0,10);
                        if (fecha1 == fechacheck2)
                        {
                            // qserie "1" is an outgoing sale coded S, and qserie "2" is an
                            // incoming return coded E. Other qserie values still insert a row but
                            // leave the stock unchanged.
                            if (dtables.Rows[acom]["qserie"].ToString() == "1")
                            {
                                acostear -= milibreria.retornanumero(dtables.Rows[acom]["cantidad"].ToString());
                                movi = "S";
                            }
                            if (dtables.Rows[acom]["qserie"].ToString() == "2")
                            {
                                acostear += milibreria.retornanumero(dtables.Rows[acom]["cantidad"].ToString());
                                movi = "E";
                            }
                            fecha2 = fecha1;
                            milibreria.checafechamex(fecha2);
                            fecha2 = milibreria.fechamex;
                            // The row stores the invoice quantity as a positive number. The
                            // direction is carried only by movi and by the running existencia.
                            milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values('" + dtc.Rows[vp]["id"].ToString() + "','" + dtc.Rows[vp]["descripcion"].ToString().Replace("'", "''") + "'," + dtables.Rows[acom]["cantidad"].ToString() + ",@almacen,'" + fecha2 + "','" + movi + "','" + milibreria.Usuario + "'," + acostear.ToString() + "," + costo.ToString() + ")", new SqlParameter("@almacen", finder.Text));
                        }

                    }// lupeo de factura
					// The extra sales step runs only when milibreria.MiRFC equals this fixed
					// value.
					if(milibreria.MiRFC == "AAA000000AA0")
					{
						string diasub=fechainventario1.Day.ToString();
						string messub = fechainventario1.Month.ToString();
						string anhosub = fechainventario1.Year.ToString();
						Application.DoEvents();
						// Matches sales by separate day, month and year parts of fecha, for movi
						// 'S', this article and the warehouse in ciudad.
						dtables = milibreria.readdataset("select * from ventaaceite where usuario='" + milibreria.Usuario + "' and (month(fecha)="+ messub+" and day(fecha)="+ diasub+" and year(fecha)="+anhosub+") and movi='S' and idarticul='" + dtc.Rows[vp]["id"].ToString() + "' and almacen='"+ ciudad+ "'  order by idarticul,fecha", "ventaaceite");
						for (int acom = 0; acom < dtables.Rows.Count; acom++)
						{
							fecha1 = dtables.Rows[acom]["fecha"].ToString().Substring(0, 10);
							fecha2 = fechainventario1.ToString().Substring(0, 10);
							if (fecha2 == fecha1)
							{
								acostear -= milibreria.retornanumero(dtables.Rows[acom]["cantidad"].ToString());
								movi = "S";
								fecha2 = fecha1;
								milibreria.checafechamex(fecha2);
								fecha2 = milibreria.fechamex;
								// The inserted row takes usuario from the sale row, not from
								// milibreria.Usuario.
								milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values('" + dtc.Rows[vp]["id"].ToString() + "','" + dtc.Rows[vp]["descripcion"].ToString().Replace("'", "''") + "'," + dtables.Rows[acom]["cantidad"].ToString() + ",@almacen,'" + fecha2 + "','" + movi + "','" + dtables.Rows[acom]["usuario"].ToString() + "'," + acostear.ToString() + "," + costo.ToString() + ")", new SqlParameter("@almacen", finder.Text));
							}

						}// lupeo de notas 

					}
					// Moves to the next calendar day; AddDays handles month and year rollover.
					fechainventario1= fechainventario1.AddDays(1);
					fecha= fechainventario1.ToShortDateString();
					fecha = fecha.Substring(0, 10);

				}
	        }

			this.Enabled = true;
			MessageBox.Show("Terminado ...");

		}
        /// <summary>
        /// Recalculates existencia and costprom on every stored movement from fechainventario on,
        /// in the warehouse in finder.Text. Each article is replayed in fecha and consecutivo order
        /// from zero, and the running values are written back row by row.
        /// </summary>
        private void todosToolStripMenuItem_Click(object sender, EventArgs e)
        {
	        string mipassword = "";
	        if (milibreria.InputBox("Password ", "Favor de escribir el password, la fecha a tomar como inventario es:" + fechainventario.Text, ref mipassword, true) == DialogResult.OK)
	        {

		        // On a wrong password only the message shows. All the work sits in the else
		        // branch.
		        if (mipassword != "PASSWORD_PLACEHOLDER")
		        {
			        MessageBox.Show("Cuidado el password no es correcto");
		        }
		        else
		        {
			        noexiste.Text = "";
			        DataTable dt = new DataTable();
			        DataTable dt1 = new DataTable();
			        DataTable dt2 = new DataTable();
			        DataTable dt3 = new DataTable();
			        DataTable dt4 = new DataTable();

			        double precio = 0;
			        double existencia = 0;
			        double costprom = 0;
			        string consecutivo = "";
			        double costoart = 0;
			        double costo = 0;
			        bool landa = true;
			        DateTime fechacorte = Convert.ToDateTime("02/07/2017");
			        string fechaparo = fechainventario.Text;
			        milibreria.checafechamex(fechaparo);
			        fechaparo = milibreria.fechamex;
			        // Lists the distinct articles that have movements on or after the start date
			        // in this warehouse.
			        dt3 = milibreria.readdataset("SELECT DISTINCT idarticul from movimiento_articul where usuario='" + milibreria.Usuario + "' and fecha>='" + fechaparo + "' and almacen=@almacen order by idarticul", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
			        for (int vp = 0; vp < dt3.Rows.Count; vp++)
			        {
				        // Each article restarts at zero stock and zero cost. An INV or OCNOEX row
				        // later replaces both with absolute values.
				        existencia = 0;
				        costprom = 0;
				        dt4 = milibreria.readdataset("SELECT * from movimiento_articul where usuario='" + milibreria.Usuario + "' and fecha>='" + fechaparo + "' and idarticul=" + dt3.Rows[vp]["idarticul"] + " and almacen=@almacen order by idarticul,fecha,consecutivo", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
				        for (int zz = 0; zz < dt4.Rows.Count; zz++)
				        {
					        consecutivo = dt4.Rows[zz]["consecutivo"].ToString();
					        // AJUSTE adds its signed cantidad to the stock and keeps the current
					        // cost.
					        if (dt4.Rows[zz]["movi"].ToString() == "AJUSTE")
					        {
						        existencia += milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
					        // INV and OCNOEX reset the balance to the row's own cantidad and
					        // costprom. A close row written by cierreInventario therefore restarts
					        // the replay.
					        if (dt4.Rows[zz]["movi"].ToString() == "INV" || dt4.Rows[zz]["movi"].ToString() == "OCNOEX")
					        {
						        costprom = milibreria.retornanumero(dt4.Rows[zz]["costprom"].ToString());
						        existencia = milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
					        else if (dt4.Rows[zz]["movi"].ToString().Contains("OC"))
					        {
						        // Any other code containing "OC" is a receipt. Removing every 'O'
						        // and 'C' turns "OC123" into order number 123 for the lookup.
						        string moy = dt4.Rows[zz]["movi"].ToString();
						        moy = moy.Replace("O", "");
						        moy = moy.Replace("C", "");
						        dt = milibreria.readdataset("select * from orden_compra where nopedido=" + moy + " and usuario='" + milibreria.Usuario + "' and codigo='" + dt4.Rows[zz]["idarticul"].ToString() + "'", "orden_compra");
						        if (dt.Rows.Count > 0)
						        {
							        // The total line value is divided by umprov × cantidad to get
							        // the cost per base unit. It is then multiplied back by
							        // cantidad × umprov and added to the value already held.
							        costo = milibreria.retornanumero(dt.Rows[0]["precio1"].ToString()) * (1 - milibreria.retornanumero(dt.Rows[0]["descp"].ToString()));
							        costo *= milibreria.retornanumero(dt.Rows[0]["cantidad"].ToString());
							        costo /= (milibreria.retornanumero(dt.Rows[0]["umprov"].ToString()) == 0 ? 1 : milibreria.retornanumero(dt.Rows[0]["umprov"].ToString())) * milibreria.retornanumero(dt.Rows[0]["cantidad"].ToString());
							        // Example: stock 20 at 5 plus an order of cantidad 10, umprov
							        // 12, precio1 100, no discount gives 100 + 1000 = 1100. With a
							        // row cantidad of 120, the division below gives 1100 / 140 ≈
							        // 7.857.
							        costprom = costprom * existencia + costo * milibreria.retornanumero(dt.Rows[0]["cantidad"].ToString()) * (milibreria.retornanumero(dt.Rows[0]["umprov"].ToString()) == 0 ? 1 : milibreria.retornanumero(dt.Rows[0]["umprov"].ToString()));
						        }
						        else costprom = 0;

						        // The division is skipped when the resulting stock would be zero,
						        // so no divide by zero occurs.
						        if (existencia + milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString()) != 0)
						        costprom /= existencia + milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        existencia += milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
					        // PTOV and S rows subtract their cantidad; the cost stays unchanged.
					        if (dt4.Rows[zz]["movi"].ToString() == "PTOV" || dt4.Rows[zz]["movi"].ToString() == "S")
					        {
						        existencia -= milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
					        // CAN rows add their cantidad back. Rows whose code matches none of
					        // these branches, such as E, are neither updated nor counted.
					        if (dt4.Rows[zz]["movi"].ToString() == "CAN")
					        {
						        existencia += milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
				        }
			        }

			        dt3.Dispose();
			        MessageBox.Show("terminado ");
		        }
	        }

        }
        private void notariaToolStripMenuItem_Click(object sender, EventArgs e)
        {
	        string mipassword = "";
	        if (milibreria.InputBox("Password ", "Favor de escribir el password, la fecha a tomar como inventario es:" + fechainventario.Text, ref mipassword, true) == DialogResult.OK)
	        {

		        if (mipassword != "PASSWORD_PLACEHOLDER")
		        {
			        MessageBox.Show("Cuidado el password no es correcto");
		        }
		        else
		        {
			        noexiste.Text = "";
			        DataTable dt = new DataTable();
			        DataTable dt1 = new DataTable();
			        DataTable dt2 = new DataTable();
			        DataTable dt3 = new DataTable();
			        DataTable dt4 = new DataTable();

			        double precio = 0;
			        double existencia = 0;
			        double costprom = 0;
			        string consecutivo = "";
			        double costoart = 0;
			        double costo = 0;
			        bool landa = true;
			        DateTime fechacorte = Convert.ToDateTime("02/07/2017");
			        string fechaparo = fechainventario.Text;
			        milibreria.checafechamex(fechaparo);
			        fechaparo = milibreria.fechamex;
			        dt3 = milibreria.readdataset("SELECT DISTINCT idarticul from movimiento_articul where usuario='" + milibreria.Usuario + "' and fecha>='" + fechaparo + "' and almacen=@almacen order by idarticul", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
			        for (int vp = 0; vp < dt3.Rows.Count; vp++)
			        {
				        existencia = 0;
				        costprom = 0;
				        dt4 = milibreria.readdataset("SELECT * from movimiento_articul where usuario='" + milibreria.Usuario + "' and fecha>='" + fechaparo + "' and idarticul=" + dt3.Rows[vp]["idarticul"] + " and almacen=@almacen order by idarticul,fecha,consecutivo", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
				        for (int zz = 0; zz < dt4.Rows.Count; zz++)
				        {
					        consecutivo = dt4.Rows[zz]["consecutivo"].ToString();
					        if (dt4.Rows[zz]["movi"].ToString() == "AJUSTE")
					        {
						        existencia += milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
					        if (dt4.Rows[zz]["movi"].ToString() == "INV" || dt4.Rows[zz]["movi"].ToString() == "OCNOEX")
					        {
						        costprom = milibreria.retornanumero(dt4.Rows[zz]["costprom"].ToString());
						        existencia = milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
					        else if (dt4.Rows[zz]["movi"].ToString().Contains("OC"))
					        {
						        string moy = dt4.Rows[zz]["movi"].ToString();
						        moy = moy.Replace("O", "");
						        moy = moy.Replace("C", "");
						        dt = milibreria.readdataset("select * from orden_compra where nopedido=" + moy + " and usuario='" + milibreria.Usuario + "' and codigo='" + dt4.Rows[zz]["idarticul"].ToString() + "'", "orden_compra");
						        if (dt.Rows.Count > 0)
						        {
									// factorunit defaults to 1, so an umprov of zero never reaches
									// the divisor.
									double factorunit = 1;
							        costo = milibreria.retornanumero(dt.Rows[0]["precio1"].ToString()) * (1 - milibreria.retornanumero(dt.Rows[0]["descp"].ToString()));
							        costo *= milibreria.retornanumero(dt.Rows[0]["cantidad"].ToString());
									if (milibreria.retornanumero(dt.Rows[0]["umprov"].ToString()) == 0) factorunit = 1; else factorunit = milibreria.retornanumero(dt.Rows[0]["umprov"].ToString());
									costo /= factorunit * milibreria.retornanumero(dt.Rows[0]["cantidad"].ToString());
							        // Same result as the other handler: prior value plus the full
							        // order value. Example: 8.333 × 10 × 12 = 1000 added.
							        costprom = costprom * existencia + costo * milibreria.retornanumero(dt.Rows[0]["cantidad"].ToString()) * factorunit;
						        }
						        else costprom = 0;

						        if (existencia + milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString()) != 0)
						        costprom /= existencia + milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        existencia += milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
					        if (dt4.Rows[zz]["movi"].ToString() == "PTOV" || dt4.Rows[zz]["movi"].ToString() == "S")
					        {
						        existencia -= milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
					        if (dt4.Rows[zz]["movi"].ToString() == "CAN")
					        {
						        existencia += milibreria.retornanumero(dt4.Rows[zz]["cantidad"].ToString());
						        milibreria.actualiza("update movimiento_articul set existencia=" + existencia + ",costprom=" + costprom + " where usuario='" + milibreria.Usuario + "' and consecutivo=" + consecutivo + " and almacen=@almacen", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
					        }
				        }
			        }

			        dt3.Dispose();
			        MessageBox.Show("terminado ");
		        }
	        }

        }

        /// <summary>
        /// Writes a two-column PDF of id and descripcion from dtsource to wherepath, then opens it.
        /// The table has a bold centered title row. directorio is created first if it does not
        /// exist.
        /// </summary>
        private void reporteart(DataTable dtsource, string encabezado, int sizeheader, int sizebody, string wherepath, string directorio)
        {
			string fechainven = fechainventario.Text;
			string fechafin = fechafinal.Text;            
            milibreria.checafechamex(fechainven);
            fechainven = milibreria.fechamex;
            milibreria.checafechamex(fechafin);
            fechafin = milibreria.fechamex;
            Document doc = new Document(PageSize.Letter, 25, 25, 30, 30);
          
            if (!Directory.Exists(directorio))
            {
                Directory.CreateDirectory(directorio);
            }
            try
            {
                // Creating the FileStream fails when the target file is locked, for example while
                // it is open in a viewer. The method then shows a message and returns before the
                // document is opened.
                PdfWriter.GetInstance(doc, new FileStream(wherepath, FileMode.Create));
            }
            catch (Exception)
            {
                MessageBox.Show("Es posible el reporte este abierto");
                return;

            }
            
            doc.Open();
            PdfPTable table0 = new PdfPTable(2);
            // With LockedWidth the table is exactly 216 points wide. The relative widths 80:250
            // split that into about 52 and 164 points.
            table0.TotalWidth = 216;
            table0.LockedWidth = true;
            float[] widths = new float[] { 80, 250 };
            table0.SetWidths(widths);
            table0.HorizontalAlignment = 0;
            table0.SpacingBefore = 20;
            table0.SpacingAfter = 30;
            BaseFont fontTimes = BaseFont.CreateFont("Times-Roman", "Cp1252", false);
            iTextSharp.text.Font fuenteEncabezado = new iTextSharp.text.Font(fontTimes, sizeheader, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
			PdfPCell cellencabezado0 = new PdfPCell(new Phrase(milibreria.EmpresaEnUso, fuenteEncabezado));
            
            cellencabezado0 = new PdfPCell(new Phrase( encabezado, fuenteEncabezado));
            // The title cell spans both columns and is centered (alignment 1).
            cellencabezado0.Colspan = 2;
            cellencabezado0.HorizontalAlignment = 1;
            table0.AddCell(cellencabezado0);
            // Body rows use the same bold Times face at sizebody, passed to each pushcell call.
            fuenteEncabezado = new iTextSharp.text.Font(fontTimes, sizebody, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
            for (int zp = 0; zp < dtsource.Rows.Count; zp++)
            {
                table0.AddCell(milibreria.pushcell(dtsource.Rows[zp]["id"].ToString(), 1, 1, sizebody, "Izquierda",0));
                table0.AddCell(milibreria.pushcell(dtsource.Rows[zp]["descripcion"].ToString(), 1, 1, sizebody, "Izquierda",0));
            }
            doc.Add(table0);
            doc.Close();
            // Starting the PDF path hands it to the system's associated viewer. Close only
            // releases the Process object and does not end the viewer.
            System.Diagnostics.Process prc = new System.Diagnostics.Process();
            prc.StartInfo.FileName = wherepath;
            prc.Start();
            prc.Close();

        }
        /// <summary>
        /// Lists every article of the user. The path becomes directorio\Kardex009999.pdf, because
        /// the {0:000000} format pads 9999 to six digits.
        /// </summary>
        private void idDesccodigoprecioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string encabezado = "Reporte de Articulos";
            DataTable dt2 = new DataTable();
            dt2 = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario + "' order by id", "articul");
            reporteart(dt2, encabezado, 9, 7, directorio + "\\Kardex" + string.Format("{0:000000}", 9999) + ".pdf", directorio + "\\Kardex");
            dt2.Dispose();
        }
        private void inventarioXCodigoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            findcodigo();
        }
        /// <summary>
        /// Closes the inventory. For each article, the last movement on or before fechainventario
        /// in the finder.Text warehouse is copied into an INV row dated fechafinal. That row's
        /// existencia and costprom become the starting point for the recalculation handlers.
        /// </summary>
        private void cierreInventarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
			MessageBox.Show("Cuidado esta opcion opera desde una fecha donde se tenga Inventario, no debe existir ningun otro movimiento, este lo crea a partir de facturas y ordenes de compra");
	        string mipassword = "";
	        if (milibreria.InputBox("Password ", "Favor de escribir el password, la fecha a tomar como inventario es:" + fechainventario.Text, ref mipassword, true) == DialogResult.OK)
	        {

		        // Only the first of the rebuild passwords is accepted here.
		        if (mipassword != "PASSWORD_PLACEHOLDER_2")
		        {
			        MessageBox.Show("Cuidado el password no es correcto");
			        return;
		        }
	        }
	        else return;

	        string fechainven = fechainventario.Text;
			milibreria.checafechamex(fechainven);
			fechainven = milibreria.fechamex;
	        string fechafin = fechafinal.Text;
	        milibreria.checafechamex(fechafin);
	        fechafin = milibreria.fechamex;
            Application.DoEvents();
	        DataTable dt5 = milibreria.readdataset("select * from articul where usuario='" + milibreria.Usuario + "' order by id", "articul");
            Application.DoEvents();
            DataTable dtarticulo = new DataTable();
	        for (int zp = 0; zp < dt5.Rows.Count; zp++)
	        {
                Application.DoEvents();
                // The rows are sorted by fecha and consecutivo, so the last row is the latest
                // balance on or before the start date. Articles with no such rows get no INV row.
                dtarticulo = milibreria.readdataset("select * from movimiento_articul where usuario='" + milibreria.Usuario + "' and idarticul='" + dt5.Rows[zp]["id"].ToString() + "' and almacen=@almacen and fecha<='" + fechainven + "' order by idarticul,fecha,consecutivo", "movimiento_articul", new SqlParameter("@almacen", finder.Text));
		        if(dtarticulo.Rows.Count>0)
		        milibreria.insertaregistroconsecutivo("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values('" + dtarticulo.Rows[dtarticulo.Rows.Count-1]["idarticul"].ToString() + "','" + dtarticulo.Rows[dtarticulo.Rows.Count - 1]["descripcion"].ToString().Replace("'", "''") + "'," + dtarticulo.Rows[dtarticulo.Rows.Count - 1]["existencia"].ToString() + ",@almacen,'" + fechafin + "','INV','" + milibreria.Usuario + "'," + dtarticulo.Rows[dtarticulo.Rows.Count - 1]["existencia"].ToString() + ","+ dtarticulo.Rows[dtarticulo.Rows.Count - 1]["costprom"].ToString() + ")", new SqlParameter("@almacen", finder.Text));
        }
        }//cierre de inventario

        private void cSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            generaexcelcsv("", "");
        }

        private void xLSXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            generaexcel("", "");
        }

        /// <summary>
        /// Deletes every articul and articul_almacen row of the current user after a password
        /// check, then records the action in LogFile. Movement rows in movimiento_articul are not
        /// deleted.
        /// </summary>
        private void todosLosArticulosToolStripMenuItem_Click(object sender, EventArgs e)
        {
			string mipassword = "";
			if (milibreria.InputBox("Password ", "Favor de escribir el password", ref mipassword, true) == DialogResult.OK)
			{

				if (mipassword != "PASSWORD_PLACEHOLDER_18")
				{
					MessageBox.Show("Cuidado el password no es correcto");
				}
				else
				{
					// The log date is today's date, normalized through checafechamex like the
					// other dates sent to SQL.
					string fechainv = System.DateTime.Now.ToShortDateString();
					milibreria.checafechamex(fechainv);
					fechainv = milibreria.fechamex;
					milibreria.eliminaregistro("delete articul where usuario='" + milibreria.Usuario+ "'");
					milibreria.eliminaregistro("delete articul_almacen where usuario='" + milibreria.Usuario + "'");
					// The log text includes codigo.Text with single quotes doubled so that it
					// stays inside the SQL string literal.
					milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + fechainv + "','Eliminar Articul " + codigo.Text.Replace("'", "''") + "')");

				}
			}
		}

    }
}
