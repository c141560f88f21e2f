/*
 * Loads a user's pending invoice XML files into an accounting voucher on the Compras3 form, and
 * supplies the database helpers this needs. consultar and ejecutar open a new connection for every
 * call, using milibreria.strCadConexion. calladaLM reads the pending rows and registers the
 * provider if it is unknown. It then clears the form's shared DataTables and per-invoice fields,
 * parses each XML whose UUID existe does not find, and builds and totals the voucher grid.
 * creartablapagos and creabcoprov create the per-user tables the module uses.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.CodeDom;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace test2
{
	public partial class Compras3 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills a DataTable named after tabla; the adapter opens and closes the connection itself.
		/// SqlException is not caught here, so a bad query reaches the caller. No matches gives a
		/// table with zero rows.
		/// </summary>
		private static DataTable consultar(string sql, string tabla, params SqlParameter[] parametros)
		{
			DataTable resultado = new DataTable(tabla);
			using (SqlConnection conexion = new SqlConnection(milibreria.strCadConexion))
			using (SqlCommand comando = new SqlCommand(sql, conexion))
			{
				comando.Parameters.AddRange(parametros);
				using (SqlDataAdapter adaptador = new SqlDataAdapter(comando))
				{
					adaptador.Fill(resultado);
				}
			}
			return resultado;
		}

		/// <summary>
		/// Returns true once the statement runs and false only for SqlException; any other
		/// exception propagates. The connection is disposed either way.
		/// </summary>
		private static bool ejecutar(string sql, params SqlParameter[] parametros)
		{
			using (SqlConnection conexion = new SqlConnection(milibreria.strCadConexion))
			using (SqlCommand comando = new SqlCommand(sql, conexion))
			{
				comando.Parameters.AddRange(parametros);
				try
				{
					conexion.Open();
					comando.ExecuteNonQuery();
					return true;
				}
				catch (SqlException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Rebuilds the table from scratch, so any rows it held are lost.
		/// </summary>
		private void creartablapagos(string tablaes)
		{
			SqlConnection conexion = new SqlConnection(milibreria.strCadConexion);
			conexion.Open();
			string sql = "Drop table " + tablaes;
			SqlCommand comando = new SqlCommand(sql, conexion);
			// A failed DROP is ignored, so a table that does not exist yet still gets created
			// below.
			try
			{
				comando.ExecuteNonQuery();
			}
			catch (SqlException)
			{
			}
			sql = "CREATE TABLE " + tablaes + " (factura bigint,monto decimal(12,2), pago decimal(12,2),usuario varchar(30), iva decimal(12,2),pagoiva decimal(12,2),seriefac varchar(120), parcial decimal(12,2), tc decimal(12,4), UUID varchar(50),diot16 decimal(12,2),diot0 decimal(12,2),diotex decimal(12,2),subt decimal(12,2), noprov int, nopoliza int,whois varchar(15))";
			comando = new SqlCommand(sql, conexion);
			// A CREATE failure only shows a message; execution continues and the connection is
			// still closed.
			try
			{
				comando.ExecuteNonQuery();
			}
			catch (SqlException)
			{
				MessageBox.Show("Cuidado la tabla no fue creada es: " + tablaes);
			}
			conexion.Close();
		}

		private void creabcoprov(string qtabla)
		{
			string tabla = qtabla;
			// The table is created only when INFORMATION_SCHEMA has no table with that name, so
			// repeated calls leave an existing table and its rows as they are.
			DataTable existente = consultar("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tabla", tabla, new SqlParameter("@tabla", tabla ?? ""));
			if (existente.Rows.Count == 0)
			{
				SqlConnection conexion = new SqlConnection(milibreria.strCadConexion);
				conexion.Open();
				// The IDENTITY(1,1) column numbers rows from 1 automatically, so inserts leave id
				// out.
				string sql = "CREATE TABLE " + tabla + "(id int  IDENTITY(1,1) ,rfc varchar(13), cuenta varchar(25), banco varchar(3), nombre varchar(100), usuario varchar  (30) )";
				SqlCommand comando = new SqlCommand(sql, conexion);
				try
				{
					comando.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show("error " + ex.ToString());
				}
				conexion.Close();
			}
		}

		/// <summary>
		/// Returns true when the current user already has a voucher line with this UUID. In that
		/// case lapoliza receives the nopoliza of the first match; otherwise it is reset to an
		/// empty string.
		/// </summary>
		private bool existe(string elxml, ref string lapoliza)
		{
			bool encontrado = false;
			lapoliza = "";
			DataTable polizas = consultar("select * from poliza_itemIII where usuario = @usuario and uuid = @uuid", "poliza_itemIII",
				new SqlParameter("@usuario", milibreria.Usuario ?? ""),
				new SqlParameter("@uuid", elxml ?? ""));
			if (polizas.Rows.Count == 0)
			{
				encontrado = false;
			}
			else
			{
				encontrado = true;
				lapoliza = polizas.Rows[0]["nopoliza"].ToString();
			}
			return encontrado;
		}

		private void calladaLM(string fromis)
		{
			// With no cheque or transfer reference the method stops before touching any data.
			if (referencia.Text.Length == 0)
			{
				MessageBox.Show("favor de escribir la referencia Cheque/Transferencia antes de leer los xml...");
				referencia.Focus();
				return;
			}

			tipo.Text = "E greso";
			tipoADA = "C";
			// Pending files are the rows for this RFC marked leido = '9'.
			DataTable archivos = consultar("select * from filesxml where usuario = @usuario and leido = '9'", "filesxml",
				new SqlParameter("@usuario", milibreria.MiRFC ?? ""));
			int total = archivos.Rows.Count;
			if (total > 0)
			{
				modoADA = "Manual";
				// The first pending row supplies the invoice number and RFC used for the provider
				// lookup. Convert.ToInt64 throws if factura is not numeric.
				facADA = Convert.ToInt64(archivos.Rows[0]["factura"].ToString());
				rfcADA = archivos.Rows[0]["rfc"].ToString();
				DataTable proveedor = consultar("select * from " + milibreria.tablaproveedores + " where rfc = @rfc", milibreria.tablaproveedores,
					new SqlParameter("@rfc", rfcADA ?? ""));
				if (proveedor.Rows.Count > 0)
				{
					nombreADA = proveedor.Rows[0]["nombre"].ToString();
					rfcADA = proveedor.Rows[0]["rfc"].ToString();
				}
				else
				{
					string calle = "";
					if (EmisorDomicilioCalle != null)
					{
						// Streets longer than 60 characters are cut to 58, so a 70-character
						// street keeps its first 58. Streets of 59 or 60 characters are kept
						// whole.
						if (EmisorDomicilioCalle.Length > 60)
							calle = EmisorDomicilioCalle.Substring(0, 58);
						else
							calle = EmisorDomicilioCalle;
					}
					else
					{
						EmisorDomicilioCalle = "";
					}
					// The new provider gets its number from the provider counter table before the
					// insert.
					long numprov = contadores.generaconsecutivoprov(milibreria.tablacontadorprov);
					bool guardado = ejecutar("Insert into " + milibreria.tablaproveedores + "(nombre,direccion,colonia,ciudad,estado,cp,rfc,usuario,noprov) Values (@nombre,@direccion,@colonia,@ciudad,@estado,@cp,@rfc,@usuario,@noprov)",
						new SqlParameter("@nombre", archivos.Rows[0]["proveedor_cliente"].ToString()),
						new SqlParameter("@direccion", calle),
						new SqlParameter("@colonia", EmisorDomicilioColonia ?? ""),
						new SqlParameter("@ciudad", EmisorDomicilioMunicipio ?? ""),
						new SqlParameter("@estado", EmisorDomicilioEstado ?? ""),
						new SqlParameter("@cp", EmisorDomicilioCp ?? ""),
						new SqlParameter("@rfc", rfcADA ?? ""),
						new SqlParameter("@usuario", milibreria.Usuario ?? ""),
						new SqlParameter("@noprov", numprov));
					// If the insert fails, the UI is restored and the method returns before any
					// XML is read.
					if (!guardado)
					{
						MessageBox.Show("cuidado no fue almacenada la informacion del proveedor ");
						this.Enabled = true;
						ocupado.Image = Properties.Resources.HAPPY;
						ocupado.Refresh();
						return;
					}
					// After the insert, name and RFC come from the Emisor fields rather than from
					// the filesxml row.
					nombreADA = EmisorNombre;
					rfcADA = EmisorRfc;
				}
				milibreria.factivo = true;
				ocupado.Image = Properties.Resources.loader_white;
				ocupado.Refresh();
				numren = 1;
				bool leidos = false;
				ocupado.Image = Properties.Resources.loader_white;
				ocupado.Refresh();
				// The tables are cleared so a second load does not add to the rows of an earlier
				// one.
				dtInvoice.Clear();
				dtitems.Clear();
				if (dtpolizaarray != null)
					dtpolizaarray.Clear();
				dtiva.Clear();
				dtretencion.Clear();
				dtImpTraslado.Clear();
				dtImpRetenido.Clear();
				string poliza = "";
				for (int i = 0; i < total; i++)
				{
					// A UUID already used in a voucher is listed in Errores along with that
					// voucher number, and the file is skipped.
					if (existe(archivos.Rows[i]["uuid"].ToString(), ref poliza))
					{
						Errores.Text = Errores.Text + "Cuidado el xml " + archivos.Rows[i]["uuid"].ToString() + " ya existe en la poliza " + poliza;
						continue;
					}
					// The per-invoice lists and totals are reset before readxml_concepto fills
					// them for this file.
					FCantidad = new ArrayList();
					Funidad = new ArrayList();
					Fdescripcion = new ArrayList();
					FvalorUnidario = new ArrayList();
					Fimporte = new ArrayList();
					FnoIdentificacion = new ArrayList();
					FDescNominaP = new ArrayList();
					FCantNominaP = new ArrayList();
					FDescNominaD = new ArrayList();
					FCantNominaD = new ArrayList();
					NumeroFactura = 0L;
					ReceptorNombre = "";
					IsrReten = 0d;
					IvaReten = 0d;
					DescuentoFactura = 0d;
					IvaFactura = 0d;
					RetencionIEPS = 0d;
					facADA = Convert.ToInt64(archivos.Rows[i]["factura"].ToString());
					string ruta = archivos.Rows[i]["ruta"].ToString();
					filepdf.Text = ruta.Replace(".xml", ".pdf");
					clearvar();
					// A missing file ends the whole method. Later files are not read, no voucher
					// is built, and the final icon reset is skipped.
					if (!File.Exists(ruta))
					{
						MessageBox.Show("Cuidado no existe el archivo en el directorio !" + ruta);
						return;
					}
					if (ruta != null)
					{
						Application.DoEvents();
						readxml_concepto(ruta, i);
						noidADA = archivos.Rows[i]["id"].ToString();
						// If the XML yielded no invoice number, the factura value from the
						// database row is used instead.
						if (NumeroFactura == 0L)
						{
							facADA = Convert.ToInt64(archivos.Rows[i]["factura"].ToString());
							NumeroFactura = facADA;
						}
						leidos = true;
					}
				}
				// The voucher is built only if at least one file was read; if every file was a
				// duplicate, nothing is built.
				if (leidos)
				{
					crearpoliza();
					Crea_partida_Poliza();
					// Adds 22 empty rows after the generated voucher lines.
					for (int renglon = 0; renglon < 22; renglon++)
					{
						dtpolizaarray.Rows.Add(Array.Empty<object>());
					}
					dataGridView1.DataSource = dtpolizaarray;
					partidas.DataSource = dtitems;
					if (dataGridView1.Rows.Count > 1)
					{
						dataGridView1.Columns["Debe"].DefaultCellStyle.Format = "N2";
						dataGridView1.Columns["Debe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
						dataGridView1.Columns["Haber"].DefaultCellStyle.Format = "N2";
						dataGridView1.Columns["Haber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
					}
					calculagrid();
					double debe = 0d;
					double haber = 0d;
					int mesActual = DateTime.Now.Month;
					// FechaEmision holds the date of the last file parsed. Only months are
					// compared, so a date in the same month of a different year raises no warning.
					// An unparseable date throws.
					int mesXml = Convert.ToDateTime(FechaEmision).Month;
					if (mesActual != mesXml)
						MessageBox.Show(" *******  Cuidado la fecha del xml no es igual a la fecha actual, deberas de tener cuidado en verificar la fecha de la poliza  *************? ");
					// The loop stops one row short of the grid's count. Blank rows added above
					// hold DBNull, whose ToString gives an empty string to retornanumero.
					for (int renglon = 0; renglon < dataGridView1.Rows.Count - 1; renglon++)
					{
						debe += milibreria.retornanumero(dataGridView1.Rows[renglon].Cells["debe"].Value.ToString());
						haber += milibreria.retornanumero(dataGridView1.Rows[renglon].Cells["haber"].Value.ToString());
					}
					dataGridView1.Refresh();
					double diferencia = debe - haber;
					cbobcoorigen.Enabled = true;
					comboBox1.Enabled = true;
					bcodestino.Enabled = true;
					agregarArticulosToolStripMenuItem.Enabled = true;
				}
			}
			// Runs even when no pending files were found, resetting the busy icon and enabling the
			// query menu.
			ocupado.Image = Properties.Resources.HAPPY;
			consultaToolStripMenuItem.Enabled = true;
		}
	}
}
