/*
 * Builds and stamps CFDI 4.0 invoices from the pedido form. cFDI40ToolStripMenuItem_Click saves
 * the payment options on pedidos, then datoscfdi loads the invoice into the static lists and
 * fields of rutinamodule1.Module1. After that, ModuloGenerarCFD4.CrearCFD writes the XML at the
 * path given by archivoxml(). timbrarToolStripMenuItem_Click sends that file to the PAC web
 * service and overwrites it with the stamped XML. It reads the UUID back into Module1.EmisorUUID,
 * then records the stamp and lowers the company's stamp balance. datoscfdi must run before each
 * XML generator, because Module1 is shared state that it clears and refills.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text.pdf;
using rutinamodule1;

namespace test2
{
	public partial class pedido : System.Windows.Forms.Form
	{
		// campos que el codigo de pedido usa
		bool consucursal = false;
		string modobuscar = "";
		DataTable TablaParcialidades = new DataTable();
		string activootimbrado = "";
		string monedapedido = "";
		string impresionlogo = "";
		/// <summary>
		/// The trailing backslash lets archivoxml append DirDatos directly.
		/// </summary>
		private static string directorio = Application.StartupPath + @"\FACTURAS\";

		// combos de la captura: clientes, articulos, series y catalogos del SAT (base central)
		private void llenacombos()
		{
			director.Text = milibreria.Usuario;
			// The same client query fills both the capture combo and the search combo.
			milibreria.llenacombo(cbocliente, "select nocli,nombre from " + milibreria.tablaclientes + " where usuario='" + milibreria.Usuario + "' order by nombre", milibreria.tablaclientes, "nocli", "nombre", 2);
			milibreria.llenacombo(comboBox1, "select nocli,nombre from " + milibreria.tablaclientes + " where usuario='" + milibreria.Usuario + "' order by nombre", milibreria.tablaclientes, "nocli", "nombre", 2);
			milibreria.llenacombo(Descripcion, "select id,descripcion from articul where usuario='" + milibreria.Usuario + "' order by descripcion", "articul", "id", "descripcion", 2);
			// Series number 5 is left out of the series list.
			milibreria.llenacombo(comboseries, "select noserie,descripcion FROM series where noserie<>5 order by noserie", "series", "noserie", "descripcion", 2);
			milibreria.llenacombo2(metodo, "select clave,descripcion from metodopago33", "metodopago33", "clave", "descripcion", 2, 2);
			milibreria.llenacombo2(formapago, "select clave,descripcion from formapago33", "formapago33", "clave", "descripcion", 2, 2);
			milibreria.llenacombo2(moneda, "select codigo,descripcion from moneda33 order by descripcion", "moneda33", "codigo", "descripcion", 2, 2);
			milibreria.llenacombo2(usocfdi, "select clave,descripcion from usocfdi", "usocfdi", "clave", "descripcion", 2, 2);
			// These relation codes and the No/Si choices are fixed lists, not read from the
			// database.
			cbotiporel.Items.AddRange(new object[] { "01", "02", "03", "04", "05", "06", "07" });
			cbofacglobal.Items.AddRange(new object[] { "No", "Si" });
		}

		// habilita la captura de la factura nueva
		private void activa()
		{
			cbocliente.Enabled = true; Descripcion.Enabled = true; cantidad.Enabled = true; precio.Enabled = true;
			metodo.Enabled = true; formapago.Enabled = true; moneda.Enabled = true; usocfdi.Enabled = true;
		}

		// deja en ceros las partidas capturadas del usuario
		private void encerosarticulos()
		{
			// Every captured line of the current user is deleted, not only the lines of the open
			// invoice.
			milibreria.eliminadatos("delete from articul_captura where usuario='" + milibreria.Usuario + "'");
			gridpedido.DataSource = null;
			parcial.Text = "0"; liva.Text = "0"; gtot.Text = "0";
		}

		// totales de las partidas del grid: subtotal, iva y total menos descuento, retenciones e impuestos locales
		private void calculamatriz()
		{
			double vparcial = 0, viva = 0;
			for (int i = 0; i < gridpedido.Rows.Count; i++)
			{
				// The grid's empty new-row line has no values and is skipped.
				if (gridpedido.Rows[i].IsNewRow) continue;
				double importe = milibreria.retornanumero(gridpedido.Rows[i].Cells["Precio1"].Value.ToString()) * milibreria.retornanumero(gridpedido.Rows[i].Cells["Cantidad"].Value.ToString());
				vparcial += importe;
				// The IVA cell is a rate: price 100, quantity 3 and IVA 0.16 add 300 to the
				// subtotal and 48 to the IVA.
				viva += importe * milibreria.retornanumero(gridpedido.Rows[i].Cells["IVA"].Value.ToString());
			}
			double implocales = milibreria.retornanumero(mto1.Text) + milibreria.retornanumero(mto2.Text) + milibreria.retornanumero(mto3.Text) + milibreria.retornanumero(mto4.Text);
			parcial.Text = Math.Round(vparcial, 2).ToString();
			liva.Text = Math.Round(viva, 2).ToString();
			// Total = subtotal + IVA − discount − IVA withheld − ISR withheld − iva4 − the four
			// local taxes (mto1 to mto4); for example 300 + 48 − 10 = 338.
			gtot.Text = Math.Round(vparcial + viva - milibreria.retornanumero(descuento.Text) - milibreria.retornanumero(ivaret.Text) - milibreria.retornanumero(isrret.Text) - milibreria.retornanumero(iva4.Text) - implocales, 2).ToString();
		}

		private PdfPCell addCell(PdfPTable table, string text, int rowspan, int color, int tamano, string centrado, int conborde)
		{
			return milibreria.addCell2(text, rowspan, color, tamano, centrado, conborde);
		}

		private string archivoxml()
		{
			// Invoice "42" with series "A" gives ...\FACTURAS\<DirDatos>\A000042.xml;
			// Convert.ToInt32 throws if factura is empty or not numeric.
			return directorio + milibreria.DirDatos + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";
		}

		// CFDI 4.0: graba la factura del pedido cargado (generaconsecutivofactura) y arma su xml sellado (ModuloGenerarCFD4)
		private void cFDI40ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// generaconsecutivofactura is called only when factura is empty, because && stops
			// early; a false result stops the whole step.
			if (factura.Text == "" && !generaconsecutivofactura()) return;
			int nofac;
			// A non-numeric factura is rejected before it is used in SQL or in the file path.
			if (!int.TryParse(factura.Text, out nofac)) { MessageBox.Show("Cuidado el numero de factura no es valido."); return; }
			// Each combo's SelectedValue (the clave or codigo column) is saved on every pedidos
			// row with this invoice number.
			milibreria.actualiza("update pedidos set metodopago='" + metodo.SelectedValue + "',formapago='" + formapago.SelectedValue + "',moneda='" + moneda.SelectedValue + "',usocfdi='" + usocfdi.SelectedValue + "' where nofactura=" + nofac + " and usuario='" + milibreria.Usuario + "'", "pedidos");
			// When datoscfdi finds no lines, no XML is written.
			if (!datoscfdi()) return;
			// Module1 is static, so the addenda reference is cleared to keep a previous invoice's
			// value out of this XML.
			Module1.RefAddenda = "";
			ModuloGenerarCFD4.CrearCFD(archivoxml());
			// Stamping is only enabled after an XML has been generated.
			timbrarToolStripMenuItem.Enabled = true;
			MessageBox.Show("CFDI 4.0 generado: " + archivoxml());
		}

		// timbra el xml de la factura con el PAC (FactureHoy), si quedan timbres
		private void timbrarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The stamp balance is read from the empresa row whose dirdata equals the user; a
			// missing row or a balance of 0 or less blocks stamping.
			DataTable emp = milibreria.readdataset("select timbres from empresa where dirdata='" + milibreria.Usuario + "'", "empresa");
			if (emp.Rows.Count == 0 || milibreria.retornanumero(emp.Rows[0]["timbres"].ToString()) <= 0)
			{ MessageBox.Show("Cuidado no puedes timbrar, se agotaron tus timbres, requieres de adquirir mas. "); return; }
			if (factura.Text == "" || !File.Exists(archivoxml())) { MessageBox.Show("Cuidado primero genera el CFDI 4.0 de la factura."); return; }
			// A non-empty UUID means the invoice is already stamped, so no second stamp is used.
			if (UUID.Text != "") { MessageBox.Show("Cuidado este pedido ya fue timbrado."); return; }
			FactureHoyVer33.WsEmisionTimbrado33 client = new FactureHoyVer33.WsEmisionTimbrado33();
			// The PAC user, password and service number are stored encrypted and decrypted on each
			// call; the XML is sent as raw file bytes.
			FactureHoyVer33.wsResponseBO faktura33 = client.EmitirTimbrar(Seguridad.DesEncriptar(milibreria.userpacs), Seguridad.DesEncriptar(milibreria.clavepacs), milibreria.retornaentero32(Seguridad.DesEncriptar(milibreria.servicepacs)), File.ReadAllBytes(archivoxml()));
			// On a null XML or isError, the message is shown and the file and the counters are
			// left unchanged.
			if (faktura33.XML == null || faktura33.isError) { MessageBox.Show("!!!! ERROR DE CONEXION !!!!" + Environment.NewLine + faktura33.message); return; }
			// The generated XML is overwritten with the stamped one, so later steps read the
			// stamped version.
			File.WriteAllBytes(archivoxml(), faktura33.XML);
			// LeerDatosdelxml sets Module1.EmisorUUID from the stamped file; the next lines depend
			// on it.
			ModuloGenerarCFD4.LeerDatosdelxml(archivoxml());
			// This sets milibreria.fechamex to today, which becomes fecha_movimiento in the insert
			// below.
			milibreria.checafechamex(DateTime.Now.ToShortDateString());
			// The order is: mark the pedido with its UUID and timbrado='S', log a one-stamp
			// 'Salida' movement, then subtract one from the company balance.
			milibreria.actualiza("update pedidos set uuid='" + Module1.EmisorUUID + "',timbrado='S' where nofactura=" + factura.Text + " and usuario='" + milibreria.Usuario + "'", "pedidos");
			milibreria.insertaregistro("Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,usuario,pac) Values ('" + milibreria.fechamex + "',1,'Salida','" + factura.Text + "','" + Module1.EmisorUUID + "','" + milibreria.Usuario + "','" + milibreria.PAC + "')");
			milibreria.actualiza("update empresa set timbres=timbres-1 where dirdata='" + milibreria.Usuario + "'", "empresa");
			UUID.Text = Module1.EmisorUUID;
			MessageBox.Show("Factura timbrada UUID: " + UUID.Text);
		}

		// Carta Porte: xml del complemento (Genrar_cartaporte) y el pdf del CFDI con la carta porte (reporteCP)
		private void cartaPorteToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			if (factura.Text == "") { MessageBox.Show("Cuidado primero genera la factura del pedido."); return; }
			if (!datoscfdi()) return;
			// The "CP" prefix gives the Carta Porte XML its own file, for example CPA000042.xml,
			// so the CFDI file is not overwritten.
			Genrar_cartaporte.CrearCFD(directorio + milibreria.DirDatos + "\\CP" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml");
			reporteCP(factura.Text, "I", factura.Text);
		}

		// datos del comprobante en rutinamodule1.Module1 (empresa, cliente, partidas, opcionesfe y serie)
		private bool datoscfdi()
		{
			// The company folder is created so CrearCFD can write into it.
			Directory.CreateDirectory(directorio + milibreria.DirDatos);
			// Module1's lists are static and keep growing, so all of them are cleared to keep an
			// earlier invoice's lines out.
			foreach (System.Collections.ArrayList a in new System.Collections.ArrayList[] { Module1.Cantidad, Module1.Descripcion, Module1.ValorUnitario, Module1.Importe, Module1.ClaveXM, Module1.ImpuestoXML, Module1.TasaoFactorXML, Module1.ivaXML, Module1.TotivaXML, Module1.ClaveUnidad, Module1.ClaveProdServ, Module1.ObjetoImp, Module1.FacUnidad, Module1.IVARetenido, Module1.ISRRetenido, Module1.descuentoItem, Module1.implocalarray, Module1.implocalarraydesc, Module1.implocalarraymonto })
				a.Clear();
			Module1.IvaFactura = 0; Module1.ivaexento = 0;
			Module1.CadenaEmpresa = milibreria.DirDatos;
			Module1.NumeroFactura = Convert.ToInt32(factura.Text);
			Module1.NumeroCliente = Convert.ToInt32(nocliente.Text);
			Module1.NumeroSerie = milibreria.retornaentero(Convert.ToString(comboseries.SelectedValue));
			// Consulta reads from the invoice, client and series numbers set just above, so they
			// must be assigned first.
			Module1.Consulta();
			// At least one line is required, and each Cantidad entry needs a matching ObjetoImp
			// entry.
			if (Module1.Cantidad.Count == 0 || Module1.Cantidad.Count != Module1.ObjetoImp.Count) { MessageBox.Show("Cuidado no hay partidas de la factura " + factura.Text); return false; }
			DataTable partidas = milibreria.readdataset("select * from pedidos where nofactura=" + factura.Text + " and usuario='" + milibreria.Usuario + "' and seriefac='" + milibreria.SerieEmpresa + "'", "pedidos");
			double subtotal = 0;
			// pedidos row i is paired with Module1.Importe[i], so Consulta must return the lines
			// in the same count and order; an extra pedidos row throws an index error.
			for (int i = 0; i < partidas.Rows.Count; i++)
			{
				subtotal += milibreria.retornanumero(Module1.Importe[i].ToString());
				// IVARetenido is filled from column isr and ISRRetenido from column isrretenido.
				Module1.IVARetenido.Add(milibreria.retornanumero(partidas.Rows[i]["isr"].ToString()));
				Module1.ISRRetenido.Add(milibreria.retornanumero(partidas.Rows[i]["isrretenido"].ToString()));
				Module1.descuentoItem.Add("");
				// A line's IVA is added here only if Consulta did not already supply it: 300 ×
				// 0.16 gives 48, rounded to six decimals.
				if (Module1.TotivaXML.Count <= i) Module1.TotivaXML.Add(Math.Round(milibreria.retornanumero(Module1.Importe[i].ToString()) * milibreria.retornanumero(partidas.Rows[i]["iva"].ToString()), 6));
			}
			Module1.queserie = Convert.ToString(comboseries.SelectedValue);
			Module1.MetodoDePago = Convert.ToString(metodo.SelectedValue);
			Module1.FormaDePago = Convert.ToString(formapago.SelectedValue);
			Module1.usocfdi = Convert.ToString(usocfdi.SelectedValue);
			Module1.MonedaPago = Convert.ToString(moneda.SelectedValue);
			Module1.TipoCambio = tc.Text;
			Module1.predio = textBox28.Text;
			Module1.diascredito = milibreria.retornaentero(diascred.Text).ToString();
			Module1.SubtotalFactura = Math.Round(subtotal, 2);
			Module1.DescuentoFactura = milibreria.retornanumero(descuento.Text);
			Module1.RetencionIva = milibreria.retornanumero(ivaret.Text);
			Module1.RetencionIsr = milibreria.retornanumero(isrret.Text);
			// Total = subtotal + ivaxmltotal − IVA withheld − ISR withheld − discount, rounded to
			// two decimals; unlike calculamatriz, local taxes are not subtracted.
			Module1.TotalFactura = Math.Round(Module1.SubtotalFactura + Module1.ivaxmltotal - Module1.RetencionIva - Module1.RetencionIsr - Module1.DescuentoFactura, 2);
			DataTable fe = milibreria.readdataset("select * from opcionesfe where usuario='" + milibreria.Usuario + "'", "opcionesfe");
			// With no opcionesfe row, RegimenFiscal keeps whatever value the static field already
			// held.
			if (fe.Rows.Count > 0) Module1.RegimenFiscal = fe.Rows[0]["regimenfcode"].ToString();
			// The certificate, pfx and key file names from Module1 are combined with the
			// PKI\<DirDatos> folder, and the XSLT files come from the SAT and SAT4 folders.
			Module1.filedelcer = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + Module1.CertificadoSelloDigital;
			Module1.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + Module1.ArchivoPfx;
			Module1.filedelkey = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + Module1.LlavePrivada;
			Module1.filedelsat = Application.StartupPath + "\\SAT\\" + Module1.NOMBRE_XSLT;
			Module1.filedelsatVer4 = Application.StartupPath + "\\SAT4\\" + Module1.NOMBRE_XSLT_VER4;
			return true;
		}
	}
}
