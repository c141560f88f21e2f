/*
 * Handles the capture and saving of purchase order lines on this form. As the user captures an
 * item, it previews the line's totals, then writes the item into the first empty row of the shared
 * table dtoc, using qid.Text as that row's index. calculamatriz or calculamatrizvirtual then
 * totals every filled row into the summary boxes (parcial, descuento, liva, isrr, ivar, gtot), and
 * callgridoc rebinds the grid. Saving takes a new consecutive number from a counter table and
 * inserts one orden_compra row per filled line, copying those summary boxes onto each row. It then
 * adds pedimentos rows and may mark a gestion record. Other handlers read a CFDI XML invoice into
 * form fields and list the current user's orders by status.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using iTextSharp.text.pdf;
namespace test2
{
	public partial class ordencompra : System.Windows.Forms.Form
	{
		/// <summary>
		/// Recomputes the preview figures for the item being captured whenever the quantity box
		/// loses focus. Example: cantidad 3, costprov 10, iva 0.16, umprov 12 gives gtot1 30,
		/// subtot 34.8, lsub 30 and totum 36. ultcosto is precio divided by umprov; because this is
		/// double division, a zero umprov gives Infinity or NaN rather than an exception.
		/// </summary>
		private void cantidad_Leave(object sender, System.EventArgs e)
		{
				
			double eltotal=0;
			eltotal= milibreria.retornanumero(cantidad.Text)*milibreria.retornanumero(costprov.Text);
			
			gtot1.Text = eltotal.ToString();

			double eliiva = 0;
			// iva holds a fraction, so 0.16 becomes the multiplier 1.16 and the total with tax is
			// rounded to two decimals.
			eliiva = 1+milibreria.retornanumero(iva.Text);

			double newtot=0;
			newtot= Math.Round((eltotal*eliiva),2);
				
			subtot.Text = Math.Round(newtot,2).ToString();
			lsub.Text = Math.Round(milibreria.retornanumero(cantidad.Text)*milibreria.retornanumero(costprov.Text),2).ToString();
			totum.Text = Math.Round( milibreria.retornanumero(umprov.Text) * milibreria.retornanumero(cantidad.Text),2).ToString();
			ultcosto.Text = (milibreria.retornanumero(precio.Text) / milibreria.retornanumero(umprov.Text)).ToString();
		}
		/// <summary>
		/// Sums every row of dtoc whose descripcion is not empty, so rows with an empty descripcion
		/// count as free slots and are skipped. It adds price times quantity into gtotal and the
		/// generadescuento result into descto2. It adds (line - discount) * iva into ivatot, and
		/// adds the isrretenido and ivaretenido already stored in each row. Example: one row with
		/// precio1 100, cantidad 2, no discount, iva 0.16, isrretenido 20 and ivaretenido 10 gives
		/// gtot 200 - 0 + 32 - 20 - 10 = 202.00.
		/// </summary>
		private void calculamatriz(string elmodo)
		{
			int i;
			double cantid=0,gtotal=0,cant=0,parc=0,ltot2=0,lp2=0,descto=0,descto2=0,isr2=0,siva=0,lpiva2=0,
				eliva=0,desct=0,ivatot=0;

			double ver=0;
			double rivaret=0,risrret=0;
			
			for(i=0;i<dtoc.Rows.Count;i++)
			{
				if(dtoc.Rows[i]["descripcion"].ToString()!="")
				{
					descto=generadescuento(milibreria.retornanumero(dtoc.Rows[i]["descp"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["Desc2"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["Desc2"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["Desct"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["precio1"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["cantidad"].ToString()));

					parc=milibreria.retornanumero(dtoc.Rows[i]["precio1"].ToString())*milibreria.retornanumero(dtoc.Rows[i]["cantidad"].ToString());
					gtotal+=parc;
					descto2+=descto;
					if(milibreria.retornanumero(dtoc.Rows[i]["iva"].ToString())>0)
					siva*=milibreria.retornanumero(dtoc.Rows[i]["iva"].ToString());
					else
					siva=0;
					lpiva2+=siva;
					cant=milibreria.retornanumero(dtoc.Rows[i]["cantidad"].ToString());
					cantid+=cant;
					isr2+=descto;
					
					eliva=(parc-descto)*milibreria.retornanumero(dtoc.Rows[i]["iva"].ToString());
					ivatot+=eliva;
					
					double rivaretA=0;
					double risrretA=0;

					risrretA=milibreria.retornanumero(dtoc.Rows[i]["isrretenido"].ToString());
					risrret+=risrretA;

					rivaretA = milibreria.retornanumero(dtoc.Rows[i]["ivaretenido"].ToString());
					rivaret += rivaretA;

					// gtot is rewritten on each filled row, so after the loop it holds the full
					// sum. If no row is filled, gtot keeps whatever text it had before.
					gtot.Text=String.Format("{0:n}",(gtotal-descto2+ivatot-risrret-rivaret));
				}

			}
			// Only the first row's stored withholdings decide the checkboxes, and this code can
			// only switch them on, never off.
			if(dtoc.Rows.Count>0)
			{
				double valiva = milibreria.retornanumero(dtoc.Rows[0]["ivaretenido"].ToString());
				double valisr = milibreria.retornanumero(dtoc.Rows[0]["isrretenido"].ToString());

				if (valiva > 0)
					checkBox1.Checked = true;

				if (valisr > 0)
					checkBox2.Checked = true;
			}
			// The summary boxes are written only for these mode strings. With any other mode, gtot
			// and the checkboxes are still updated but the other boxes are not.
			if (elmodo=="Entrada" || elmodo=="" || elmodo=="Modifica" || elmodo=="Ver")
			{
			parcial.Text= String.Format("{0:n}",gtotal);
			descuento.Text= String.Format("{0:n}",descto2);
			liva.Text=String.Format("{0:n}",ivatot);
			ivar.Text=rivaret.ToString();
			isrr.Text=risrret.ToString();
			}
		}
		/// <summary>
		/// Builds the same sums as calculamatriz, but computes the withholdings from the subtotal
		/// and the checkboxes instead of reading them from each row. Example: gtotal 200, ivatot
		/// 32, no discount, both boxes checked, elivaret 10. Then ISR is 200 * 0.10 = 20, IVA
		/// withheld is 200 * 0.10 = 20, and gtot is 200 + 32 - 20 - 20 = 192.00.
		/// </summary>
		private void calculamatrizvirtual(string elmodo)
		{
			int i;
			double cantid=0,gtotal=0,cant=0,parc=0,ltot2=0,lp2=0,descto=0,descto2=0,isr2=0,siva=0,lpiva2=0,
				eliva=0,desct=0,ivatot=0;

			double ver=0;
			double risrret=0,rivaret=0;

			// The row count is read once before the loop, and the loop uses that number for every
			// pass.
			int maxfilas=dtoc.Rows.Count;

			for(i=0;i<maxfilas;i++)
			{
				if(dtoc.Rows[i]["descripcion"].ToString()!="")
				{
					descto=generadescuento(milibreria.retornanumero(dtoc.Rows[i]["descp"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["Desc2"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["Desc2"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["Desct"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["precio1"].ToString()),milibreria.retornanumero(dtoc.Rows[i]["cantidad"].ToString()));

					parc=milibreria.retornanumero(dtoc.Rows[i]["precio1"].ToString())*milibreria.retornanumero(dtoc.Rows[i]["cantidad"].ToString());
					gtotal+=parc;
					descto2+=descto;
					if(milibreria.retornanumero(dtoc.Rows[i]["iva"].ToString())>0)
						siva*=milibreria.retornanumero(dtoc.Rows[i]["iva"].ToString());
					else
						siva=0;
					lpiva2+=siva;
					cant=milibreria.retornanumero(dtoc.Rows[i]["cantidad"].ToString());
					cantid+=cant;
					isr2+=descto;
					
					eliva=(parc-descto)*milibreria.retornanumero(dtoc.Rows[i]["iva"].ToString());
					ivatot+=eliva;
				}
				
			}
			if(maxfilas>0)
			{
				double valiva = milibreria.retornanumero(dtoc.Rows[0]["ivaretenido"].ToString());
				double valisr = milibreria.retornanumero(dtoc.Rows[0]["isrretenido"].ToString());

				if (valiva > 0)
					checkBox1.Checked = true;

				if (valisr > 0)
					checkBox2.Checked = true;
			}

			if (elmodo=="Entrada" || elmodo=="" || elmodo=="Modifica" || elmodo=="Ver")
			{
			parcial.Text= String.Format("{0:n}",gtotal);

				double eljisr = 0;
				double eljiva = 0;

				if(checkBox2.Checked==true)
				{
					eljisr=Math.Round(Convert.ToDouble(parcial.Text)*.10,4);
				}
				else
				{
					eljisr=0;
				}
				isrr.Text=eljisr.ToString();

				double eqtiva = 0;
				// elivaret holds a percentage, so a value of 10 becomes the rate 0.10.
				eqtiva=milibreria.retornanumero(elivaret.Text)/100;

				if(checkBox1.Checked==true)
				{
					eljiva=Math.Round(Convert.ToDouble(parcial.Text)*eqtiva,4);
				}
				else
					eljiva=0;
				ivar.Text=eljiva.ToString();


			descuento.Text= String.Format("{0:n}",descto2);
			liva.Text=String.Format("{0:n}",ivatot);

				gtot.Text=String.Format("{0:n}",(gtotal-descto2+ivatot-eljisr-eljiva));
			}
		}
		/// <summary>
		/// Binds dtoc to gridpedido. When the grid has more than one row, it relabels the isr
		/// column "Sub". When qid is above 5, it scrolls so the captured row sits three rows below
		/// the top; for example, qid 10 puts row 7 first on screen.
		/// </summary>
		private void callgridoc()
		{
			gridpedido.DataSource=dtoc;
			
			if(gridpedido.Rows.Count>1)
			{
				gridpedido.Columns["isr"].HeaderText="Sub";
			if(milibreria.retornaentero(qid.Text)>5)
				gridpedido.FirstDisplayedScrollingRowIndex=(milibreria.retornaentero(qid.Text)-3);
			}

		}
		/// <summary>
		/// Adds the captured item to the order, and only in "Alta" mode. The checks run in this
		/// order: expense account, cost center, non-zero price, non-zero quantity, description. The
		/// first check that fails shows a message and returns before dtoc is touched.
		/// </summary>
		private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			

			if(modo.Text=="Alta")
			{
				if(cbocuenta.SelectedValue==null)
				{

					MessageBox.Show("Cuidado selecciona una cuenta de gastos!");
					return;

				}
				if (cc.SelectedValue == null)
				{

					MessageBox.Show("Cuidado deberas de seleccionar un centro de costos o crear uno!");
					return;
				}

				
				// Both boxes are rewritten with their parsed values, so the zero checks and the
				// later row writes use the same numbers.
				cantidad.Text=milibreria.retornanumero(cantidad.Text).ToString();
				precio.Text=milibreria.retornanumero(precio.Text.ToString()).ToString();
				
				if(milibreria.retornanumero(precio.Text)==0)
				{

					MessageBox.Show("Captura una valor en precio mayor a 0");
					return;
					
				}
				if(milibreria.retornanumero(cantidad.Text)==0)
				{

					MessageBox.Show("Captura una valor en cantidad o mayor a 0");
					return;
					
				}
				
				if(Descripcion.Text=="")
				{
					
					MessageBox.Show("Primero selecciona el articulo o capturalo.");
					return;
				}

				
				int i;
				int maxf=dtoc.Rows.Count;
				int yaexistenegativo=0;

				System.Windows.Forms.Application.DoEvents();

				maxf = dtoc.Rows.Count;
				// Looks for the first row with an empty descripcion and takes id - 1 as its index
				// in dtoc, so a row with id 4 becomes dtoc.Rows[3]; this relies on ids matching
				// row positions plus one. Setting i past maxf ends the loop at the first hit, so
				// the else branch cannot clear the flag afterwards.
				for (i=0;i<maxf;i++)
				{

					if(dtoc.Rows[i]["descripcion"].ToString()=="")
					{
						qid.Text=(milibreria.retornaentero(dtoc.Rows[i]["id"].ToString())-1).ToString();
						yaexistenegativo=1;
						i=maxf+2;

					}
					else
						yaexistenegativo=0;
					
				}

				// When no empty row exists, nothing is written, but the totals are still
				// recomputed and the grid rebound below.
				if(yaexistenegativo==1)
				{
					double n,n2,nn,nn2;
					
					n=milibreria.retornanumero(cantidad.Text)*milibreria.retornanumero(costprov.Text);
					n2=1+milibreria.retornanumero(iva.Text);
					nn=n;
					nn2=Math.Round(n*n2,4);
					DateTime thisDay = DateTime.Now;
					// The delivery date is today plus diasentrega days. If checafechamex rejects
					// it, the method returns before any column of the row is written.
					thisDay = DateTime.Now.AddDays(milibreria.retornanumero(diasentrega.Text));

					if (milibreria.checafechamex(thisDay.ToString()) == false)
					{
					MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
					return;
					}
					
					string fechaal = milibreria.fechamex;

					double elsubtotal=0;
					elsubtotal=milibreria.retornanumero(costprov.Text)*milibreria.retornanumero(cantidad.Text)*milibreria.retornanumero(umprov.Text);
					// Each value is written to the row at index qid. unidad is set here from
					// umprov and later replaced by unidad.Text, so unidad.Text is the value that
					// remains.
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["codigo"] = noart.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["descripcion"] = Descripcion.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["precio1"] = costprov.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["iva"] = iva.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["cantidad"] = cantidad.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["unidad"] = umprov.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["subtotal"] = nn.ToString();
				
					double rivaretb=0;
					double risrretb=0;
					// The withholdings for one line are based on quantity times cost before tax,
					// with retisr and elivaret read as percentages. Example: cost 50 and quantity
					// 4 give 200; retisr 10 then gives an ISR of 20. Each value is stored as text
					// in the row, and calculamatriz later adds these values up.
					double totalpartida=milibreria.retornanumero(cantidad.Text)*milibreria.retornanumero(costprov.Text);

					double eqtisr=milibreria.retornanumero(retisr.Text)/100;
					
					if(checkBox2.Checked==true)
					{
						risrretb=Math.Round(totalpartida*eqtisr,4);
					}
					else
					{
						risrretb=0;
					}

					double eqtr = milibreria.retornanumero(elivaret.Text) / 100;

					if (checkBox1.Checked == true)
					{
						rivaretb = Math.Round(totalpartida * eqtr, 4);
					}
					else
						rivaretb = 0;

					dtoc.Rows[milibreria.retornaentero(qid.Text)]["ivaretenido"]=rivaretb.ToString();
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["isrretenido"]=risrretb.ToString();
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["unidad"]=unidad.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["descp"] =0;
					// The isr column receives the current text of the isrr box, and callgridoc
					// shows this column with the header Sub.
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["isr"] = isrr.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["cantcliente"] = totum.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["costo"] = milibreria.retornanumero(costprov.Text);
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["segdesc"] = segdesc.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["ocompra"] = ocompra.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["almacen"] = finder.Text;
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["moneda"] = moneda.Text;
				    dtoc.Rows[milibreria.retornaentero(qid.Text)]["Moneda"] = moneda.Text;
					// cc.SelectedValue was checked for null at the start of this handler, so
					// converting it to text here does not meet a null.
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["cc"] = milibreria.retornaentero64(cc.SelectedValue.ToString());
					dtoc.Rows[milibreria.retornaentero(qid.Text)]["cuenta"]=cbocuenta.SelectedValue.ToString();

					gridpedido.DataSource = dtoc;
				}
				// Totals are recomputed in the "" mode, which writes the summary boxes. The grid
				// is then unbound and rebound through callgridoc so the edited row appears and is
				// scrolled into view.
				calculamatriz("");
		
				milibreria.oDataset=null;
				
				gridpedido.DataSource=null;

				callgridoc();

			}

		} 
		/// <summary>
		/// Reads the highest noid from the counter table named by milibreria.contadorOC, adds one,
		/// and inserts that number with the user's nick to reserve it. Example: a top noid of 1520
		/// returns 1521. When the table has no rows, nothing is inserted and 0 is returned.
		/// </summary>
		private long generaconsecutivoOC()
		{
			string valoraregresar = "";
			long valorcons = 0;

			System.Data.DataTable consecutivooc = new System.Data.DataTable();
			
			consecutivooc = milibreria.readdataset("select top 1 * from " + milibreria.contadorOC + " order by noid desc", milibreria.contadorOC);
			
			if(consecutivooc.Rows.Count>0)
			{
				valorcons=milibreria.retornaentero64(consecutivooc.Rows[0]["noid"].ToString());
				valorcons = valorcons + 1;

				milibreria.insertaregistro("insert into " + milibreria.contadorOC + "(noid,nick) values (" + valorcons.ToString() +",'" + escapasql(milibreria.NickUser) + "')");
			}
			return valorcons;
		}

		/// <summary>
		/// Doubles every single quote so a value can sit inside a quoted SQL literal; for example,
		/// O'Neil becomes O''Neil. A null value becomes an empty string.
		/// </summary>
		private static string escapasql(string valor)
		{
			if (valor == null)
				return "";
			return valor.Replace("'", "''");
		}

		/// <summary>
		/// Saves the order. The checks run in this order: warehouse chosen, mode not "Modifica"
		/// (which returns with no message), delivery days, credit days, credit amount, non-zero
		/// gtot, then a Yes/No confirmation. Each failed check returns before anything is written.
		/// </summary>
		private void grabarToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(finder.Text))
			{
				MessageBox.Show("Cuidado selecciona el almacen a donde se entregara la mercancia");
				return;
			}

			if (modo.Text == "Modifica")
				return;

			if(milibreria.validar_texto(diasentrega)==false)
			{
				MessageBox.Show("Cuidado capturar dias de entrega ");
				diasentrega.Text = "0";
				return;
			}

			string cecosee = "";
			if (cc.SelectedValue == null)
			{
				cecosee = "";
			}
			else
				cecosee = cc.SelectedValue.ToString();


			if (milibreria.validar_texto(diascred) == false)
			{
				MessageBox.Show("Cuidado capturar dias credito ");
				diascred.Text = "0";
				return;
			}
			if (milibreria.validar_texto(montocred) == false)
			{
				MessageBox.Show("Cuidado capturar monto credito");
				montocred.Text = "0";
				return;
			}
			if (milibreria.retornanumero(gtot.Text) == 0)
			{
				MessageBox.Show("Cuidado las partidas no pueden ser igual a 0");
				return;
			}

			DialogResult result;
			result=MessageBox.Show("Estas seguro de Almacenar la orden de compra ?","CUIDADO  Ordenes de Compras",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				
			if(result==DialogResult.Yes)
			{
				ocupado.Image = (test2.Properties.Resources.loader_white);
				ocupado.Refresh();

				int x=0;

				if(milibreria.checafechamex(fechaentrega.Text)==false)
				{
					MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
					Enabled=true;
					return;
				}

				// fechase keeps the fechamex value read just after fechaentrega was checked. The
				// insert later reads fechamex again, after DtpFecha has been checked, so the order
				// of these two checks matters.
				string fechase=milibreria.fechamex;
				
				if(milibreria.checafechamex(DtpFecha.Text)==false)
				{
					MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
					Enabled=true;
					return;
				}

				bool sepuedeinsertar=true;

					// Nothing is inserted unless both modo and whathapen are "Alta"; in any other
					// case only the busy icon is reset.
					if(modo.Text=="Alta" && whathapen=="Alta")
					{
						// Looks for a duplicate invoice only when nofactura parses to more than
						// zero. The match is on nofactura together with the rfc column compared
						// against nocliente.
						if(milibreria.retornaentero64(nofactura.Text)>0)
						{
							//----------------      checa OC si ese nofactura ya existe
							
							System.Data.DataTable dtocfactura = new System.Data.DataTable();
							dtocfactura=milibreria.readdataset("select * from orden_compra where nofactura='"+escapasql(nofactura.Text)+"' and rfc='"+escapasql(nocliente.Text)+"'","orden_compra");
							if(dtocfactura.Rows.Count>0)
							{
								
								MessageBox.Show("Cuidado existe ese numero de factura en almenos una OC="+dtocfactura.Rows[0]["nopedido"].ToString());
								return;
								
							}
							
						}

							// Reserves the order number before the line loop. Every inserted line
							// repeats the order-level values: totals, dates, credit terms and
							// withholdings. The two statements differ only in whether nofactura is
							// included, and the uuid column receives ocompra.Text.
							consecutivo.Text=generaconsecutivoOC().ToString();
							status.Text="Pendiente";
							string cadena3 = "";
							claveoc.Text = "";
							for(int i=0;i<dtoc.Rows.Count;i++)
							{

							if (dtoc.Rows[i]["descripcion"].ToString().Length > 0)
							{
								if (milibreria.retornaentero64(nofactura.Text) == 0)
								{
								cadena3="Insert into orden_compra(nopedido,rfc,nombrecliente,tipo,fechaentrega,fechafactura,usuario,nick,segcoment,precio3,precio2,fechaalta,diascred,credito,pago,almacen,moneda,paridad,isrretenido,ivaretenido,codigo,id,claveoc,descripcion,precio1,iva,cantidad,unidad,descp,isr,cantcliente,costo,cuenta,nocliente,centrocosto,uuid) values ("+consecutivo.Text+",'"+escapasql(rfc.Text)+"','"+escapasql(cbocliente.Text)+"','P','"+milibreria.fechamex+"','"+fechase+"','"+escapasql(milibreria.Usuario)+"','"+escapasql(milibreria.NickUser)+"','"+escapasql(segdesc.Text)+"',"+milibreria.retornanumero(descuento.Text).ToString()+","+milibreria.retornanumero(gtot.Text).ToString()+",'"+fechase+"',"+milibreria.retornanumero(diascred.Text).ToString()+","+milibreria.retornanumero(montocred.Text).ToString()+",0.00,'"+escapasql(finder.Text)+"','"+escapasql(moneda.Text)+"',"+milibreria.retornanumero(paridad.Text).ToString()+","+milibreria.retornanumero(isrr.Text).ToString()+","+milibreria.retornanumero(ivar.Text).ToString()+",'"+escapasql(dtoc.Rows[i]["codigo"].ToString())+"',"+milibreria.retornaentero64(dtoc.Rows[i]["id"].ToString()).ToString()+",'"+escapasql(claveoc.Text)+"','"+escapasql(dtoc.Rows[i]["descripcion"].ToString())+"',"+milibreria.retornanumero(dtoc.Rows[i]["precio1"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["iva"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["cantidad"].ToString()).ToString()+",'"+escapasql(dtoc.Rows[i]["unidad"].ToString())+"',"+milibreria.retornanumero(dtoc.Rows[i]["descp"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["isr"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["cantcliente"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["costo"].ToString()).ToString()+",'"+escapasql(dtoc.Rows[i]["cuenta"].ToString())+"','" + escapasql(nocliente.Text) + "','" + escapasql(cecosee) + "','" + escapasql(ocompra.Text) + "')";
								}
								else
								{
							cadena3="Insert into orden_compra(nopedido,rfc,nombrecliente,tipo,fechaentrega,fechafactura,precio3,precio2,fechaalta,diascred,credito,pago,almacen,moneda,paridad,isrretenido,ivaretenido,codigo,descripcion,precio1,iva,cantidad,unidad,descp,isr,cantcliente,costo,cuenta,usuario,nick,segcoment,id,nofactura,claveoc,nocliente,centrocosto,uuid) values ("+consecutivo.Text+",'"+escapasql(rfc.Text)+"','"+escapasql(cbocliente.Text)+"','P','"+milibreria.fechamex+"','"+fechase+"',"+milibreria.retornanumero(descuento.Text).ToString()+","+milibreria.retornanumero(gtot.Text).ToString()+",'"+fechase+"',"+milibreria.retornanumero(diascred.Text).ToString()+","+milibreria.retornanumero(montocred.Text).ToString()+",0.00,'"+escapasql(finder.Text)+"','"+escapasql(moneda.Text)+"',"+milibreria.retornanumero(paridad.Text).ToString()+","+milibreria.retornanumero(isrr.Text).ToString()+ ","+milibreria.retornanumero(ivar.Text).ToString()+",'"+escapasql(dtoc.Rows[i]["codigo"].ToString())+"','"+escapasql(dtoc.Rows[i]["descripcion"].ToString())+"',"+milibreria.retornanumero(dtoc.Rows[i]["precio1"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["iva"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["cantidad"].ToString()).ToString()+",'"+escapasql(dtoc.Rows[i]["unidad"].ToString())+"',"+milibreria.retornanumero(dtoc.Rows[i]["descp"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["isr"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["cantcliente"].ToString()).ToString()+","+milibreria.retornanumero(dtoc.Rows[i]["costo"].ToString()).ToString()+",'" + escapasql(dtoc.Rows[i]["cuenta"].ToString())+"','" + escapasql(milibreria.Usuario) + "','" + escapasql(milibreria.NickUser) + "','" + escapasql(segdesc.Text) + "'," + milibreria.retornaentero64(dtoc.Rows[i]["id"].ToString()).ToString() + "," + milibreria.retornaentero64(nofactura.Text).ToString() + ",'" + escapasql(claveoc.Text) + "','" + escapasql(nocliente.Text) + "','" + escapasql(cecosee) + "','" + escapasql(ocompra.Text) + "')";

								}

								// A failed insert marks the save as failed, but the loop goes on
								// with the remaining lines. Lines already inserted stay in the
								// table.
								if (milibreria.insertaregistro(cadena3) == "OK")
								{
								}
								else
									sepuedeinsertar = false;
							}
						}
						if (sepuedeinsertar == true)
						{
							// Pedimentos are inserted only when every line succeeded, each one
							// keyed by ocompra parsed as an integer.
							for (int x2 = 0; x2 < dtpedimientos.Rows.Count; x2++)
							{
								if (milibreria.insertaregistro("insert into pedimentos(noos , pedimento ) values (" + milibreria.retornaentero64(ocompra.Text).ToString() + ",'" + escapasql(dtpedimientos.Rows[x2]["noped"].ToString()) + "')") == "OK")
								{
								}
								else
									milibreria.mensajeerror("CUIDADO", "existio un problema al almacenar un pedimento!!!");
							}
						}
						else
							milibreria.mensajeerror("CUIDADO", "existio un problema al almacenar una partida!!!");
						// An ocompra of eight or more characters is used as a gestion project key.
						// That record is marked attended, with the new order number and the
						// current time in MM/dd/yyyy HH:mm:ss form.
						if(ocompra.Text.Length>=8)
						{

							milibreria.actualiza("update gestion set atendido='SI',nocontrol="+consecutivo.Text+",fecha_atencion='"+String.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now)+"' where proyecto='"+escapasql(ocompra.Text)+"'","");

						}
						MessageBox.Show("Termino el proceso, favor de verificar si todo es correcto!");
						// Clears the invoice and project fields, leaves the capture mode, and
						// switches the menus to the state for printing, modifying and viewing.
						nofactura.Text="";
						ocompra.Text="";
					modo.Text = "";
					grabarToolStripMenuItem.Enabled=false;
					nuevaServiciosToolStripMenuItem.Enabled=true;
					imprimirToolStripMenuItem.Enabled=true;
					modificaToolStripMenuItem.Enabled=true;
					autorizadasToolStripMenuItem.Enabled=true;
					verOrdenesCompraToolStripMenuItem.Enabled=false;
					cbocliente.Enabled=false;
					Descripcion.Enabled=false;
						grabarToolStripMenuItem.Enabled=false;
						nuevaServiciosToolStripMenuItem.Enabled=true;
						panelAlta.Visible=false;

					}

					ocupado.Image = (test2.Properties.Resources.HAPPY);
					ocupado.Refresh();
			}
		}

		private void checkBox5_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Streams through a CFDI XML file with no external resolver. For each element of interest,
		/// it copies named attributes into form fields and into a few text boxes. When an element
		/// appears more than once, the last occurrence read wins, so with several Traslado elements
		/// the last Importe is the one kept.
		/// </summary>
		private void descomponexml(string archivo2,string onlynamefile)
		{
			System.Xml.XmlTextReader reader = null;

			reader = new System.Xml.XmlTextReader(archivo2);
			reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
			reader.XmlResolver = null;
			contador = 0;
			int i;
			string ecod="";

			while (reader.Read() == true)
			{
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (reader.Name=="cfdi:DomicilioFiscal")
					{

						for(i=0;i<=reader.AttributeCount-1;i++)
						{
							reader.MoveToAttribute(i);
							if (reader.Name=="calle")
							{
								EmisorDomicilioCalle=reader.Value;
							}
							if (reader.Name=="colonia")
							{
								EmisorDomicilioColonia=reader.Value;
							}
							if (reader.Name=="estado")
							{
								EmisorDomicilioEstado=reader.Value;
							}
							if (reader.Name=="municipio")
							{
								EmisorDomicilioMunicipio=reader.Value;
							}
							if (reader.Name=="codigoPostal")
							{
								EmisorDomicilioCp=reader.Value;
							}
						}

						
					}
					if (reader.Name=="cfdi:Emisor")
					{

						for(i=0;i<=reader.AttributeCount-1;i++)
						{
							reader.MoveToAttribute(i);
							if (reader.Name=="Nombre")
							{
								EmisorNombre=reader.Value;
								prov.Text=EmisorNombre;
							}
							if (reader.Name=="Rfc")
							{
								EmisorRfc=reader.Value;
							}
						}

						
					}
					if (reader.Name=="tfd:TimbreFiscalDigital")
					{

						for(i=0;i<=reader.AttributeCount-1;i++)
						{
							reader.MoveToAttribute(i);
							if (reader.Name=="UUID")
							{
								EmisorUUID=reader.Value;
							}
						}

						
					}	
					

					if (reader.Name=="cfdi:Traslado")
					{

						for(i=0;i<=reader.AttributeCount-1;i++)
						{
							reader.MoveToAttribute(i);
							if (reader.Name=="Importe")
							{
								RetencionIva = milibreria.retornanumero(reader.Value);
							}
						}


					}
					if (reader.Name=="cfdi:Comprobante")
					{
						for(i=0;i<=reader.AttributeCount-1;i++)
						{
							reader.MoveToAttribute(i);
							if (reader.Name=="NoCertificado")
							{
								NoCertificado=reader.Value;
							}
							if (reader.Name=="Fecha")
							{
								// Keeps the first ten characters of Fecha, laid out as yyyy-MM-dd,
								// and rearranges them into MM/dd/yyyy by taking positions 5-6, 8-9
								// and 0-3.
								FechaEmision = reader.Value.Substring(0, 10);

								if (FechaEmision.Length >= 10)
								{
									string nuevafechahor = "";
									nuevafechahor = FechaEmision.Substring(5, 2) + "/" + FechaEmision.Substring(8, 2) + "/" + FechaEmision.Substring(0, 4);
									FechaEmision = nuevafechahor;
								}
								else
								{
									MessageBox.Show("Cuidado el XML tiene mal formada la fecha de emision ");
									return;
								}
							}
							if (reader.Name=="Folio")
							{
								// Convert.ToInt32 throws on a folio that is not numeric, and that
								// exception ends the parse.
								NumeroFactura=Convert.ToInt32(reader.Value);
								qfac.Text=NumeroFactura.ToString();
							}

							if (reader.Name=="Serie")
							{
								SerieFiscal=reader.Value;
								series.Text=SerieFiscal;
							}
							if (reader.Name=="AnoAprobacion")
							{
								AnoAprobacion=reader.Value;
							}
							if (reader.Name=="FormaPago")
							{
								FormaPago=reader.Value;
							}
							if (reader.Name=="Sello")
							{
								SelloDigital=reader.Value;
							}
							if (reader.Name=="SubTotal")
							{
								SubtotalFactura=Convert.ToDouble(reader.Value);
							}
							if (reader.Name=="Descuento")
							{
								DescuentoFactura=Convert.ToDouble(reader.Value);
							}
							if (reader.Name=="Total")
							{
								TotalFactura=Convert.ToDouble(reader.Value);
								qmonto.Text=TotalFactura.ToString();
							}
							if (reader.Name=="Importe")
							{
								IvaFactura=Convert.ToDouble(reader.Value);
							}
						}




					}
					// cfdi:Traslado matches both this block and the earlier one, so a single
					// Importe sets both RetencionIva and IvaFactura.
					if (reader.Name=="cfdi:Traslado" || reader.Name=="cfdi:Traslados")
					{
						for(i=0;i<=reader.AttributeCount-1;i++)
						{
							reader.MoveToAttribute(i);
							if (reader.Name=="Importe")
							{
								IvaFactura=Convert.ToDouble(reader.Value);
							}
						}




					}
					if (reader.Name=="cfdi:Retencion")
					{
						for(i=0;i<=reader.AttributeCount-1;i++)
						{
							reader.MoveToAttribute(i);
							// Expects Importe to be the attribute right after Impuesto. It moves
							// to that attribute and advances i, so the loop does not read it
							// again. If the next attribute is not named Importe, the amount is not
							// stored.
							if (reader.Name=="Impuesto")
							{
								if (reader.Value=="ISR")
								{
									i=i+1;
									reader.MoveToAttribute(i);
									if (reader.Name=="Importe")
									{
										IsrReten=Convert.ToDouble(reader.Value);
									}
								}
								if (reader.Value=="IVA")
								{
									i=i+1;
									reader.MoveToAttribute(i);
									if (reader.Name=="Importe")
									{
										IvaReten=Convert.ToDouble(reader.Value);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only users whose fcompras is "1" or "3" may list orders. The chosen status text maps to
		/// a one-letter tipo, with "N" as the default. "Compra Autorizada" does not contain
		/// "Autorizadas", so it stays "B" and does not enable undo. The list shows the distinct
		/// orders of the current user with that tipo in Gridoc.
		/// </summary>
		private void comboBox1_Leave(object sender, System.EventArgs e)
		{
			if (milibreria.fcompras == "1" || milibreria.fcompras == "3")
			{

				string vtipooc = "N";
				if (comboBox1.Text == "Facturada")
					vtipooc = "F";
				if (comboBox1.Text == "Pendientes")
					vtipooc = "P";
				if (comboBox1.Text == "Compra Autorizada")
					vtipooc = "B";
				if (comboBox1.Text == "Canceladas")
					vtipooc = "C";
				if (comboBox1.Text.Contains("Autorizadas"))
				{
					vtipooc = "A";
					undoOCToolStripMenuItem.Enabled = true;
					grabarEntradaToolStripMenuItem.Enabled = true;
					MessageBox.Show("Deberas de tener CUIDADO, ya que si tines entradas echas no debes de duplicarlas, solo captura las ultimas entradas!");
				}
				else
				{
					grabarEntradaToolStripMenuItem.Enabled = true;
					undoOCToolStripMenuItem.Enabled = false;
				}
				ocupado.Image = (test2.Properties.Resources.loader_white);
			    ocupado.Refresh();
				milibreria.llenargrid(Gridoc, "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,tipo FROM orden_compra  where usuario='" + escapasql(milibreria.Usuario) + "' and tipo='" + vtipooc + "'");
				if(Gridoc.ColumnCount>2)
				{
					Gridoc.Columns[1].HeaderText = "Orden Compra";
					Gridoc.Columns[2].HeaderText = "N. Proveedor";
					Gridoc.Columns[3].HeaderText = "Nombre Proveedor";
				}
				ocupado.Image = (test2.Properties.Resources.HAPPY);
				ocupado.Refresh();
			}
			else
				MessageBox.Show("Sin autorizacion");

		}

		private void Gridoc_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			
			
		}

		private void dataGridView1_Click(object sender, System.EventArgs e)
		{
						

		}
	}
}
