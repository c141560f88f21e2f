/*
 * Point-of-sale lookups, line entry, change calculation and ticket printing for the counter-sale
 * form. findcustomer and enbuscaart each read one database row selected by the typed text and copy
 * its columns into the capture controls. readpto then moves those controls into the first empty
 * row of dtgrid and calls calculamatriz to recompute the sale. getvalor derives the balance from
 * gtot and the two payment boxes. print builds a text ticket from the sale's pedidos rows plus the
 * accesos data and sends it to the default printer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace test2
{
    // miembros del punto de venta que el resto de la clase usa y ningun archivo definia
    public partial class Venta_Mostrador : Form
    {
        // carpeta de los PDF, XML y QR de la empresa (y de su logo.jpg / logo2.jpg), del CSD y de la hoja XSLT del SAT
        string directorio = Application.StartupPath + "\\FACTURAS\\" + milibreria.DirDatos;
        /// <summary>
        /// dirpki ends with a backslash and dirsat does not, so file names joined to dirsat need
        /// their own separator.
        /// </summary>
        string dirpki = Application.StartupPath + "\\PKI\\";
        string dirsat = Application.StartupPath + "\\SAT";
        // tabla de los importes recibidos por venta (nopedido, efectivo, tarjeta)
        string tablaformapago = "formapago_ptovta";

        bool introvta = false;
        bool keybreak = false;
        /// <summary>
        /// Read by enbuscaart: when true and changeprice is checked, the price already typed in
        /// precio is kept for the next found article; enbuscaart then resets it, so the override
        /// covers one article only.
        /// </summary>
        bool cambioprecio = false;
        bool cambioprecencantidad = false;
        // revisa el puerto de la bascula (ver InitializeComponent)
        private System.Windows.Forms.Timer relojBascula;

        // datos del cliente escogido en cbocliente
        private void findcustomer()
        {
            // The customer is matched by exact name within the current user's records; if names
            // repeat, only the first row returned is used.
            DataTable dt = milibreria.readdataset("select * from clientes_admin where nombre='" + textosql(cbocliente.Text) + "' and usuario='" + textosql(milibreria.Usuario) + "'", "clientes_admin");
            if (dt.Rows.Count > 0)
            {
                nocliente.Text = dt.Rows[0]["nocli"].ToString();
                cliente.Text = dt.Rows[0]["nombre"].ToString();
                direc.Text = dt.Rows[0]["direccion"].ToString();
                col.Text = dt.Rows[0]["colonia"].ToString();
                ciu.Text = dt.Rows[0]["ciudad"].ToString();
                edo.Text = dt.Rows[0]["estado"].ToString();
                rfc.Text = dt.Rows[0]["rfc"].ToString();
                toemail.Text = dt.Rows[0]["email"].ToString();
                tdesc2.Text = dt.Rows[0]["descp"].ToString();
            }
            else
            {
                // With no match, every customer field is emptied so data from a previously chosen
                // customer does not remain.
                nocliente.Text = "";
                cliente.Text = "";
                direc.Text = "";
                col.Text = "";
                ciu.Text = "";
                edo.Text = "";
                rfc.Text = "";
                toemail.Text = "";
                tdesc2.Text = "";
            }
            dt.Dispose();
        }

        // busca el articulo en el almacen (modo 1 por descripcion, si no por codigo o clave) y deja sus datos en la captura
        private bool enbuscaart(string texto, int modo, string codigo)
        {
            string donde;
            // Modo 1 matches the exact description in texto; any other modo ignores texto and
            // compares codigo with both the codigo and clave columns, so modo 2 with "750" finds
            // an article whose clave is "750".
            if (modo == 1)
                donde = "descripcion='" + textosql(texto) + "'";
            else
                donde = "(codigo='" + textosql(codigo) + "' or clave='" + textosql(codigo) + "')";
            DataTable dt = milibreria.readdataset("select * from articul_almacen where usuario='" + textosql(milibreria.Usuario) + "' and almacen='" + textosql(milibreria.NickAlmacen) + "' and " + donde, "articul_almacen");
            // On no match the capture controls keep their previous contents, and false tells the
            // caller nothing was loaded.
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                return false;
            }
            Descripcion.Text = dt.Rows[0]["descripcion"].ToString();
            this.codigo.Text = dt.Rows[0]["codigo"].ToString();
            numart.Text = dt.Rows[0]["idarticul"].ToString();
            unidad.Text = dt.Rows[0]["unidad"].ToString();
            marca.Text = dt.Rows[0]["marca"].ToString();
            iva.Text = milibreria.retornanumero(dt.Rows[0]["iva"].ToString()).ToString();
            impuesto.Text = dt.Rows[0]["impuesto"].ToString();
            factor.Text = dt.Rows[0]["tipofactor"].ToString();
            tipoart.Text = dt.Rows[0]["tipo"].ToString();
            myexist.Text = dt.Rows[0]["existencia"].ToString();
            costoprom.Text = dt.Rows[0]["costprom"].ToString();
            // The catalog precio1 replaces the price unless both the flag and the checkbox are
            // set.
            if (!cambioprecio || !changeprice.Checked)
                precio.Text = milibreria.retornanumero(dt.Rows[0]["precio1"].ToString()).ToString();
            cambioprecio = false;
            dt.Dispose();
            return true;
        }

        // pasa el articulo capturado al primer renglon libre de la venta y recalcula
        private void readpto()
        {
            // Nothing is added when there is no description or when the quantity converts to zero.
            if (Descripcion.Text == "" || milibreria.retornanumero(cantidad.Text) == 0)
                return;
            // Only the first row with an empty Descripcion is filled; if no row is empty the
            // article is not added, but the grid is still refreshed and recalculated.
            for (int i = 0; i < dtgrid.Rows.Count; i++)
            {
                if (dtgrid.Rows[i]["Descripcion"].ToString() == "")
                {
                    double cant = milibreria.retornanumero(cantidad.Text);
                    double prec = milibreria.retornanumero(precio.Text);
                    dtgrid.Rows[i]["Descripcion"] = Descripcion.Text;
                    dtgrid.Rows[i]["Precio"] = prec;
                    dtgrid.Rows[i]["Cantidad"] = cant;
                    dtgrid.Rows[i]["Codigo"] = codigo.Text;
                    dtgrid.Rows[i]["Iva"] = milibreria.retornanumero(iva.Text);
                    // Line subtotal is rounded to two decimals; for example 3 × 4.25 gives 12.75.
                    dtgrid.Rows[i]["SubTotal"] = Math.Round(cant * prec, 2);
                    dtgrid.Rows[i]["Marca"] = marca.Text;
                    dtgrid.Rows[i]["IdArticul"] = milibreria.retornaentero(numart.Text);
                    dtgrid.Rows[i]["Unidad"] = unidad.Text;
                    dtgrid.Rows[i]["tipofactor"] = factor.Text;
                    dtgrid.Rows[i]["impuesto"] = impuesto.Text;
                    // nopartida shows the 1-based position of the row just filled.
                    nopartida.Text = (i + 1).ToString();
                    break;
                }
            }
            gridpedido.Refresh();
            calculamatriz("");
        }

        // cambio: lo que falta por pagar del total (positivo) o lo que se regresa (negativo)
        private void getvalor()
        {
            // Example: gtot 100, efectivo 80 and pago2 10 give 10 still owed; efectivo 120 and
            // pago2 0 give -20 to hand back.
            cambio.Text = Math.Round(milibreria.retornanumero(gtot.Text) - milibreria.retornanumero(efectivo.Text) - milibreria.retornanumero(pago2.Text), 2).ToString();
        }

        // datos del punto de venta del usuario (accesos, base central)
        private DataTable retornaempresa(string dirdata, string nick)
        {
            return milibreria.readdataset2("select empresa,comentaticket,despuesventa_altaauto,botonptovta from accesos where dirdata='" + textosql(dirdata) + "' and nick='" + textosql(nick) + "'", "accesos", 2);
        }

        // ticket de la venta en la impresora predeterminada
        private void print(string nofactura)
        {
            // nofactura goes through retornaentero64 because it is compared as a number; ordering
            // by id keeps the items in the order they were stored.
            DataTable dt = milibreria.readdataset("select * from pedidos where nofactura=" + milibreria.retornaentero64(nofactura) + " and usuario='" + textosql(milibreria.Usuario) + "' order by id", "pedidos");
            DataTable de = retornaempresa(milibreria.DirDatos, milibreria.NickUser);
            System.Collections.Generic.List<string> lineas = new System.Collections.Generic.List<string>();
            // Uses the accesos company name when a row exists and it is not empty, otherwise
            // EmpresaEnUso.
            lineas.Add(de.Rows.Count > 0 && de.Rows[0]["empresa"].ToString() != "" ? de.Rows[0]["empresa"].ToString() : milibreria.EmpresaEnUso);
            lineas.Add("Venta " + milibreria.SerieEmpresa + "-" + nofactura + "  " + string.Format("{0:dd/MM/yyyy HH:mm}", DateTime.Now));
            if (dt.Rows.Count > 0) lineas.Add(dt.Rows[0]["nombrecliente"].ToString());
            lineas.Add("");
            double total = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each amount is recomputed as cantidad × precio1 without rounding, and the ticket
                // total is the sum of these; 2 × 15.5 prints 31.00 right-aligned in 30 columns.
                double importe = milibreria.retornanumero(dt.Rows[i]["cantidad"].ToString()) * milibreria.retornanumero(dt.Rows[i]["precio1"].ToString());
                total += importe;
                lineas.Add(string.Format("{0:n2} {1}", milibreria.retornanumero(dt.Rows[i]["cantidad"].ToString()), dt.Rows[i]["descripcion"]));
                lineas.Add(string.Format("{0,30:n2}", importe));
            }
            // "TOTAL " is 6 characters and the field 24 wide, so the total ends in the same column
            // as the item amounts.
            lineas.Add(string.Format("TOTAL {0,24:n2}", total));
            if (de.Rows.Count > 0) lineas.Add(de.Rows[0]["comentaticket"].ToString());
            PrintDocument ticket = new PrintDocument();
            // Courier New is fixed-width, which keeps the padded columns aligned; every line is
            // drawn on a single page, advancing by the font height.
            ticket.PrintPage += (s, e) =>
            {
                System.Drawing.Font letra = new System.Drawing.Font("Courier New", 8);
                float y = 10;
                foreach (string linea in lineas)
                {
                    e.Graphics.DrawString(linea, letra, Brushes.Black, 5, y);
                    y += letra.GetHeight(e.Graphics);
                }
            };
            // A printing error is reported in a message box and not rethrown, so the caller
            // continues.
            try
            {
                ticket.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show("No fue posible imprimir el ticket " + ex.Message);
            }
            dt.Dispose();
        }
    }
}
