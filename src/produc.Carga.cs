using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace test2
{
    public partial class produc : System.Windows.Forms.Form
    {
        // carpeta de los reportes PDF del modulo (kardex, minimos, lista de articulos, transferencias)
        static string directorio = Application.StartupPath + "\\ARTICULOS\\";

        // matrizexcel: renglones del kardex por articulo y si ya tiene sus columnas
        DataTable myinvoice = new DataTable();
        bool firsttime = false;

        // lista de articulos del usuario en gridclientes: modo "MA" = por marca (el nombre o el id de catalogo_marcas),
        // "DE" = descripcion que contiene el texto, "CO" = codigo, "CL" = clave
        private void traeart(string texto, string modos)
        {
            // An unknown mode leaves the filter empty, so every article of the user is listed. In
            // "MA" the same text is tried against both marca and marcanum, so either the brand
            // name or its catalog id finds it.
            string filtro = "";
            if (modos == "MA")
                filtro = " and (marca='" + textosql(texto) + "' or marcanum='" + textosql(texto) + "')";
            if (modos == "DE")
                filtro = " and descripcion like '%" + textosql(texto) + "%'";
            if (modos == "CO")
                filtro = " and codigo='" + textosql(texto) + "'";
            if (modos == "CL")
                filtro = " and clave='" + textosql(texto) + "'";
            // Every search is limited to the current user's articles and sorted by description.
            milibreria.llenargrid(gridclientes, "select * from articul where usuario='" + textosql(milibreria.Usuario) + "'" + filtro + " order by descripcion");
        }

        // combos de busqueda que ningun codigo llena: marcas (marca2, cbobuscamarca) y lineas (findline) del usuario
        private void produc_Load(object sender, EventArgs e)
        {
            milibreria.llenacombo(marca2, "select id,marca from catalogo_marcas where usuario='" + textosql(milibreria.Usuario) + "' order by marca", "catalogo_marcas", "id", "marca", 2);
            milibreria.llenacombo(cbobuscamarca, "select id,marca from catalogo_marcas where usuario='" + textosql(milibreria.Usuario) + "' order by marca", "catalogo_marcas", "id", "marca", 2);
            milibreria.llenacombo(findline, "select id,description from line where usuario='" + textosql(milibreria.Usuario) + "' order by description", "line", "id", "description", 2);
        }

        // sublineas (sline) de la linea escogida
        private void cbolinea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while the combo has no selection, for instance while it is
            // being filled; returning here keeps ToString from throwing.
            if (cbolinea.SelectedValue == null)
                return;
            // retornaentero turns the id into an integer before it goes into the query unquoted.
            milibreria.llenacombo(cbosub, "select id,description from sline where usuario='" + textosql(milibreria.Usuario) + "' and idlinea=" + milibreria.retornaentero(cbolinea.SelectedValue.ToString()).ToString() + " order by description", "sline", "id", "description", 2);
        }

        /// <summary>
        /// Same as cbolinea, but fills the search sub-line combo findsub.
        /// </summary>
        private void findline_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (findline.SelectedValue == null)
                return;
            milibreria.llenacombo(findsub, "select id,description from sline where usuario='" + textosql(milibreria.Usuario) + "' and idlinea=" + milibreria.retornaentero(findline.SelectedValue.ToString()).ToString() + " order by description", "sline", "id", "description", 2);
        }

        // "grabar existencia": guarda lo capturado en la columna Salida de gridinvent segun la captura abierta
        // Fisico/Laser: existencia contada (movimiento INV); Ajustes: cantidad que se suma (movimiento AJUSTE);
        // Precios: nuevo precio1 del almacen; Descuento Porcentual: descuento del almacen
        private void grabarInventairoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // checafechamex leaves the converted date in fechamex, so it has to run before
            // fechamex is read.
            milibreria.checafechamex(fechainventario.Text);
            string fecha = milibreria.fechamex;
            int grabados = 0;
            // Count - 1 leaves out the grid's last row, the empty new-entry row when the grid lets
            // users add rows.
            for (int i = 0; i < gridinvent.Rows.Count - 1; i++)
            {
                string captura = gridinvent.Rows[i].Cells["Salida"].FormattedValue.ToString().Trim();
                // Rows with nothing captured are skipped and not counted in grabados.
                if (captura.Length == 0)
                    continue;
                double valor = milibreria.retornanumero(captura);
                string idarticul = milibreria.retornaentero(gridinvent.Rows[i].Cells["idarticul"].FormattedValue.ToString()).ToString();
                string almacen = textosql(gridinvent.Rows[i].Cells["almacen"].FormattedValue.ToString());
                string descripcion = textosql(gridinvent.Rows[i].Cells["descripcion"].FormattedValue.ToString());
                string donde = " where usuario='" + textosql(milibreria.Usuario) + "' and idarticul=" + idarticul + " and almacen='" + almacen + "'";
                // Example: in Ajustes with 10 on hand and 3 captured, existence becomes 13 and the
                // AJUSTE movement records cantidad 3 and existencia 13; in Fisico the same capture
                // sets existence to 3 and records both as 3.
                if (modoexis.Text == "Fisico" || modoexis.Text == "Laser" || modoexis.Text == "Ajustes")
                {
                    string movi = "INV";
                    double existencia = valor;
                    // el costo del articulo en el almacen va como cost y costprom del movimiento, como en los INV de las cargas
                    // (upload_almacen); el cierre de inventario toma el costprom del ultimo movimiento
                    DataTable actual = milibreria.readdataset("select existencia,costo from articul_almacen" + donde, "articul_almacen");
                    // With no warehouse row the cost is taken as 0.
                    double costo = actual.Rows.Count > 0 ? milibreria.retornanumero(actual.Rows[0]["costo"].ToString()) : 0.0;
                    if (modoexis.Text == "Ajustes")
                    {
                        movi = "AJUSTE";
                        existencia = (actual.Rows.Count > 0 ? milibreria.retornanumero(actual.Rows[0]["existencia"].ToString()) : 0.0) + valor;
                    }
                    actual.Dispose();
                    // The movement below records the existence written here, so both carry the
                    // same value.
                    milibreria.actualiza("update articul_almacen set existencia=" + existencia.ToString() + ",fechaultmov='" + fecha + "'" + donde, "articul_almacen");
                    milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,cost,costprom) values(" + idarticul + ",'" + descripcion + "'," + valor.ToString() + ",'" + almacen + "','" + fecha + "','" + movi + "','" + textosql(milibreria.Usuario) + "'," + existencia.ToString() + "," + costo.ToString() + "," + costo.ToString() + ")");
                }
                else if (modoexis.Text == "Precios")
                {
                    milibreria.actualiza("update articul_almacen set precio1=" + valor.ToString() + donde, "articul_almacen");
                }
                else if (modoexis.Text == "Descuento Porcentual")
                {
                    milibreria.actualiza("update articul_almacen set descuento=" + valor.ToString() + donde, "articul_almacen");
                }
                else
                {
                    // The mode is the same for every row, so this stops at the first captured row
                    // before anything is written and leaves the mode as it was.
                    MessageBox.Show("Abre primero una captura (inventario fisico, ajustes, precios o descuentos)");
                    return;
                }
                grabados++;
            }
            // Back to Consulta, so a second click shows the message above instead of saving the
            // same captures again.
            modoexis.Text = "Consulta";
            MessageBox.Show("renglones grabados " + grabados.ToString());
        }

        // Utileria > Codigo Barras: etiquetas QR / Code128 y exportacion BrotherSoft de los articulos (forma CodigoBarras)
        private void codigoBarrasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CodigoBarras codigos = new CodigoBarras();
            codigos.Show();
        }

        // Busquedas > Descripcion / Codigo / Clave: como Busquedas > Marca, la lista de articulos con ese dato
        private void descripcionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buscaarticulo("Favor de escribir la descripcion a buscar", "DE");
        }

        private void codigoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buscaarticulo("Favor de escribir el codigo a buscar", "CO");
        }

        private void claveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buscaarticulo("Favor de escribir la clave a buscar", "CL");
        }

        private void buscaarticulo(string pregunta, string modos)
        {
            string cadena = "";
            if (milibreria.InputBox("Busquedas", pregunta, ref cadena, false) == DialogResult.OK)
            {
                cadenaabuscar = cadena;
                traeart(cadena, modos);
                groupBox1.Visible = true;
                groupBox1.Location = new System.Drawing.Point(20, 321);
            }
        }

        // carga de c:\galbelix\product.csv al almacen: "3" existencia, precio y costo por codigo; "2" minimos y maximos
        private void pushalmacen(string opcion)
        {
            upload_almacen(opcion);
        }

        // comprobante de la transferencia entre almacenes recien grabada (renglones de gridinvent con salida)
        private void print()
        {
            Document document = new Document(PageSize.Letter, 20f, 20f, 20f, 20f);
            // The timestamp to the second gives each receipt its own file; two prints in the same
            // second share a name and FileMode.Create overwrites the first.
            string archivo = directorio + "transferencia" + string.Format("{0:yyyyMMddHHmmss}", DateTime.Now) + ".pdf";
            // FileStream cannot create a file in a missing folder, so the folder is made first.
            if (!Directory.Exists(directorio))
            {
                Directory.CreateDirectory(directorio);
            }
            PdfWriter.GetInstance(document, new FileStream(archivo, FileMode.Create));
            document.Open();
            PdfPTable pdfPTable = new PdfPTable(1);
            // One 570-point column fits Letter width: 612 points minus the 20-point left and right
            // margins leaves 572.
            pdfPTable.SetWidths(new float[] { 570f });
            milibreria.addCell(pdfPTable, "TRANSFERENCIA ENTRE ALMACENES " + fechainventario.Text, 2, 1, 12, "Izquierda", 1);
            milibreria.addCell(pdfPTable, milibreria.EmpresaEnUso, 2, 0, 9, "Izquierda", 2);
            milibreria.addCell(pdfPTable, "Almacen de entrada: " + almacenentrada.Text + "   Pedido: " + textBox4.Text, 2, 0, 9, "Izquierda", 0);
            document.Add(pdfPTable);
            pdfPTable = new PdfPTable(5);
            // Widths are relative; they add up to 540 and are scaled to the table width.
            pdfPTable.SetWidths(new float[] { 50f, 90f, 250f, 90f, 60f });
            milibreria.addCell(pdfPTable, "ID", 2, 0, 8, "Izquierda", 1);
            milibreria.addCell(pdfPTable, "CODIGO", 2, 0, 8, "Izquierda", 1);
            milibreria.addCell(pdfPTable, "DESCRIPCION", 2, 0, 8, "Izquierda", 1);
            milibreria.addCell(pdfPTable, "SALE DE", 2, 0, 8, "Izquierda", 1);
            milibreria.addCell(pdfPTable, "CANTIDAD", 2, 0, 8, "Derecha", 1);
            for (int i = 0; i < gridinvent.Rows.Count - 1; i++)
            {
                double cantidad = milibreria.retornanumero(gridinvent.Rows[i].Cells["salida"].FormattedValue.ToString());
                // Only rows with a positive quantity are printed; zero or negative quantities are
                // left off the receipt.
                if (cantidad <= 0.0)
                    continue;
                milibreria.addCell(pdfPTable, gridinvent.Rows[i].Cells["idarticul"].FormattedValue.ToString(), 2, 0, 8, "Izquierda", 0);
                milibreria.addCell(pdfPTable, gridinvent.Rows[i].Cells["codigo"].FormattedValue.ToString(), 2, 0, 8, "Izquierda", 0);
                milibreria.addCell(pdfPTable, gridinvent.Rows[i].Cells["descripcion"].FormattedValue.ToString(), 2, 0, 8, "Izquierda", 0);
                milibreria.addCell(pdfPTable, gridinvent.Rows[i].Cells["almacen"].FormattedValue.ToString(), 2, 0, 8, "Izquierda", 0);
                milibreria.addCell(pdfPTable, cantidad.ToString(), 2, 0, 8, "Derecha", 0);
            }
            document.Add(pdfPTable);
            // Close finishes the PDF and closes the file before it is opened below.
            document.Close();
            Process process = new Process();
            // Process.Start is given the PDF path to open; Close only releases this Process object
            // and leaves the viewer running.
            process.StartInfo.FileName = archivo;
            process.Start();
            process.Close();
        }
    }

    // produc.ReporteKardex.cs escribe this.milibreria.X: una propiedad de extension (C# 14) de produc llamada milibreria
    // que pasa cada miembro que esas lineas usan a la clase estatica milibreria (un miembro de instancia de produc con ese
    // nombre taparia a la clase en los demas archivos de produc; la extension solo se busca tras "this.")
    public static class producmilibreria
    {
        extension(produc forma)
        {
            // milibreriaproduc keeps no state, so a new instance per access only forwards calls.
            public milibreriaproduc milibreria => new milibreriaproduc();
        }
    }

    /// <summary>
    /// Each member passes straight to the static class test2.milibreria and returns its result
    /// unchanged, so fechamex still has to be read after checafechamex.
    /// </summary>
    public class milibreriaproduc
    {
        public string Usuario { get { return test2.milibreria.Usuario; } }
        public string EmpresaEnUso { get { return test2.milibreria.EmpresaEnUso; } }
        public string fechamex { get { return test2.milibreria.fechamex; } }
        public bool checafechamex(string fecha) { return test2.milibreria.checafechamex(fecha); }
        public DataTable readdataset(string strCadSQL, string tabla = "") { return test2.milibreria.readdataset(strCadSQL, tabla); }
        public int retornaentero(string texto) { return test2.milibreria.retornaentero(texto); }
        public double retornanumero(string texto) { return test2.milibreria.retornanumero(texto); }
        public bool llenargrid(DataGridView grid, string strCadSQL) { return test2.milibreria.llenargrid(grid, strCadSQL); }
        public DialogResult InputBox(string title, string promptText, ref string value, bool password = false) { return test2.milibreria.InputBox(title, promptText, ref value, password); }
        public void addCell(PdfPTable table, string text, int rowspan, int color, int tamano, string centrado, int conborde) { test2.milibreria.addCell(table, text, rowspan, color, tamano, centrado, conborde); }
    }
}
