/*
 * Reads a local .mdb database file kept in a folder under the application's startup path, and
 * either shows pending rows from it or copies its records into other tables. When the form loads
 * it makes sure that folder exists and stores in a static flag whether the file is present. Both
 * menu actions check that flag before opening a connection. One action lists facturas rows in the
 * grid. The other reads clientes and materiales and inserts customers, articles, suppliers and
 * article-supplier links through milibreria calls, escaping text values with comillas.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace test2
{
    public class enlace : Form
    {
        private IContainer components = null;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem salirToolStripMenuItem;
        private Button button1;
        private ToolStripMenuItem verFacXTimbrarToolStripMenuItem;
        private DataGridView dataGridView1;
        private ToolStripMenuItem transferirToolStripMenuItem;

        /// <summary>
        /// Set only by enlace_Load and read by both menu handlers. Because it is static, every
        /// instance of the form shares it, and it holds the result of the most recent Load.
        /// </summary>
        private static bool verdad;

        public enlace()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Creates the directory if it is missing, so only the file check can fail. A missing file
        /// shows a warning and leaves the menu actions showing "no se tiene la base de datos"
        /// instead of querying.
        /// </summary>
        private void enlace_Load(object sender, EventArgs e)
        {
            if (!System.IO.Directory.Exists(directorio))
            {
                System.IO.Directory.CreateDirectory(directorio);
            }
            if (!System.IO.File.Exists(directorio + "\\BRINENO 2014.mdb")) 
            { MessageBox.Show("Cuidado la base de datos no existe"); verdad = false; }
            else verdad = true;
        }
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null becomes an empty string, so callers always get a string
        /// back.
        /// </summary>
        private static string comillas(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Lists every facturas row whose observaciones column is null.
        /// </summary>
        private void verFacXTimbrarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (verdad)
            {
                DataTable tabla;
                int num;
                OleDbConnection conn;
                OleDbDataAdapter recordSet;
                // Declare SQL statement we will utilize. 
                string sName = "";

                conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + directorio + "\\BRINENO 2014.mdb;");

                sName = "select * from facturas where observaciones is null";
                recordSet = new OleDbDataAdapter(sName, conn);

                conn.Open();

                tabla = new DataTable();
                recordSet.Fill(tabla);
                num = Convert.ToInt16(tabla.Rows.Count);

                conn.Close();

                // With zero rows the grid is left untouched, so it keeps whatever it showed
                // before, and no message appears.
                if (num > 0)
                {
                    dataGridView1.DataSource = tabla;
                    MessageBox.Show("lectura realizada...");
                }
            }
            else MessageBox.Show("no se tiene la base de datos");
        }

        /// <summary>
        /// Uses one connection for every read from the source file, while all inserts and the
        /// duplicate checks go through milibreria.
        /// </summary>
        private void transferirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable tabla,tabla2,tabla6;
            int num,num2;
            OleDbDataAdapter recordSet, recordSet2,recordSet6;

            if (verdad)
            {
                OleDbConnection conn;
                // Create Connection to Access Database File (DBName.mdb); 
                conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + directorio + "\\BRINENO 2014.mdb;");
                // Declare SQL statement we will utilize. 
                string sName;

                sName = "select * from clientes";
                recordSet = new OleDbDataAdapter(sName, conn);
                // The connection is opened here and stays open through both loops until the Close
                // at the end.
                conn.Open();
                tabla = new DataTable();
                recordSet.Fill(tabla);
                num = Convert.ToInt16(tabla.Rows.Count);
                if (num > 0)
                {
                    for (int x = 0; x < num; x++)
                    {
                        double cantnum;
                        string xsql,xno;
                        // Skips customers whose name has five characters or fewer. For example,
                        // "ACME" (4) is skipped, while "ACME SA" (7) is copied.
                        if (tabla.Rows[x]["nombre"].ToString().Length > 5)
                        {
                            // Converts diascredito with retornanumero, and the result is inserted
                            // as an unquoted number into diascred.
                            cantnum = milibreria.retornanumero(tabla.Rows[x]["diascredito"].ToString());
                            // The inserted customer gets a fixed tipo of 'Moral', empty curp,
                            // telefono and email, credito 0, and the current milibreria.Usuario.
                            xsql="insert into clientes_admin (tipo,nombre,direccion,colonia," +
                                "ciudad,cp,rfc,curp,telefono,email,credito,diascred,usuario) values ('Moral','"+
                                comillas(tabla.Rows[x]["nombre"].ToString())+"','"+ comillas(tabla.Rows[x]["direccion"].ToString())+"','"+
                                comillas(tabla.Rows[x]["colonia"].ToString())+"','"+ comillas(tabla.Rows[x]["poblacion"].ToString())+"','"+
                                comillas(tabla.Rows[x]["cp"].ToString())+"','" + comillas(tabla.Rows[x]["rfc"].ToString())+"','','','',0," +
                                cantnum.ToString()+",'"+comillas(milibreria.Usuario.ToString())+"')";
                            xno=milibreria.insertaregistroconsecutivo(xsql);
                        }
                    }
                }
                //Transferencia de articulos y proveedores
                sName = "select * from materiales";
                recordSet = new OleDbDataAdapter(sName, conn);
                tabla = new DataTable();
                recordSet.Fill(tabla);
                num = Convert.ToInt16(tabla.Rows.Count);
                tabla6 = new DataTable();
                // Declared outside the loop, so the value from an earlier row stays unless the
                // supplier lookup below replaces it.
                string xnoprov = "";
                if (num > 0)
                {
                    for (int x = 0; x < num; x++)
                    {
                        string xsql, xno,xidprov;

                        xidprov = tabla.Rows[x]["idproveedor"].ToString();
                        // Rows whose idproveedor does not convert to a number above zero are
                        // skipped entirely, including the article insert.
                        if(milibreria.retornanumero(xidprov)>0)
                        {
                        // Maps stockideal to minimo, preciolista to precio1 and preciopub to
                        // precio2, and sets existencia to 0. The value returned by the insert
                        // (xno) is later used as idart in the link row.
                        xsql = "insert into articul (linea,codigo,descripcion,marca,minimo,existencia," +
                                    "unidad,costo,precio1,margen,precio2,usuario) values ('" +
                                    comillas(tabla.Rows[x]["idlinea"].ToString()) + "','" + comillas(tabla.Rows[x]["clave"].ToString()) +
                                    "','" + comillas(tabla.Rows[x]["descripcion"].ToString()) + "','" + comillas(tabla.Rows[x]["marca"].ToString())
                                    + "'," + milibreria.retornanumero(tabla.Rows[x]["stockideal"].ToString()).ToString() +
                                    ",0,'" + comillas(tabla.Rows[x]["unidades"].ToString()) + "'," + milibreria.retornanumero(tabla.Rows[x]["costo"].ToString()).ToString() +
                                    "," + milibreria.retornanumero(tabla.Rows[x]["preciolista"].ToString()).ToString() + "," +
                                    milibreria.retornanumero(tabla.Rows[x]["margen"].ToString()).ToString() + "," + milibreria.retornanumero(tabla.Rows[x]["preciopub"].ToString()).ToString() +
                                    ",'"+comillas(milibreria.Usuario.ToString())+"')";
                        xno = milibreria.insertaregistroconsecutivo(xsql);
                        // OLE DB binds "?" placeholders by position, not by name, so the single
                        // AddWithValue call fills the only placeholder.
                        recordSet2 = new OleDbDataAdapter("select * from proveedores where idproveedor=?", conn);
                        recordSet2.SelectCommand.Parameters.AddWithValue("?", milibreria.retornanumero(xidprov));
                        tabla2 = new DataTable();
                        recordSet2.Fill(tabla2);
                        if (tabla2.Rows.Count > 0)
                        {
                            // Looks for a supplier with the same name for the current user, so the
                            // same supplier name is inserted at most once per user.
                            tabla6 = milibreria.readdataset("select * from proveedores where nombre='" + comillas(tabla2.Rows[0]["nombre"].ToString()) + "' and usuario='" +comillas(milibreria.Usuario.ToString())+ "'","proveedores");
                            if (tabla6.Rows.Count == 0)
                            {
                                xsql = "insert into proveedores(nombre,direccion,colonia,ciudad,cp,rfc,diascred,porisr,usuario) values ('" +
                                    comillas(tabla2.Rows[0]["nombre"].ToString()) + "','" + comillas(tabla2.Rows[0]["direccion"].ToString()) + "','" +
                                    comillas(tabla2.Rows[0]["colonia"].ToString()) + "','" + comillas(tabla2.Rows[0]["poblacion"].ToString()) + "','" +
                                    comillas(tabla2.Rows[0]["cp"].ToString()) + "','" + comillas(tabla2.Rows[0]["rfc"].ToString()) +"'," +
                                    milibreria.retornanumero(tabla2.Rows[0]["diascredito"].ToString()).ToString()+","+
                                    milibreria.retornanumero(tabla2.Rows[0]["descuento"].ToString()).ToString()+",'"
                                    +comillas(milibreria.Usuario.ToString())+"')";
                                // A new supplier's number comes from the insert's return value.
                                // The else branch reuses the noprov of the first matching row.
                                xnoprov = milibreria.insertaregistroconsecutivo(xsql);
                            }
                            else
                            {
                                xnoprov = tabla6.Rows[0]["noprov"].ToString();
                            }
                        }
                        // Only queried when the source supplier was found. Otherwise an empty
                        // table stands in, and the condition below still skips the link.
                        DataTable vv1 = tabla2.Rows.Count > 0 ? milibreria.readdataset("select * from articulo_proveedor where idart=" + xno +" and noprov="+ xnoprov+" and usuario='"+comillas(milibreria.Usuario.ToString())+"'", "articul_proveedor") : new DataTable();
                        // Adds a link only if this article/supplier/user combination is not
                        // already in articulo_proveedor. The supplier's code is taken from the
                        // article's clave and the price from preciolista.
                        if (vv1.Rows.Count == 0 && tabla2.Rows.Count > 0)
                        {
                            milibreria.insertaregistro("insert into articulo_proveedor (idart,descripcion,noprov," +
                                "proveedor,tiempoentrega,codprov,precio,usuario) values ("+
                                xno+",'"+ comillas(tabla.Rows[x]["descripcion"].ToString())+"',"+ xnoprov+",'"+
                                comillas(tabla2.Rows[0]["nombre"].ToString())+"',0,'"+
                                comillas(tabla.Rows[x]["clave"].ToString())+"',"+
                                milibreria.retornanumero(tabla.Rows[x]["preciolista"].ToString()).ToString()+",'"+comillas(milibreria.Usuario.ToString())+"')");
                        }
                        }
                      
                    }
                }

                conn.Close();
            }
            else MessageBox.Show("no se tiene la base de datos");

        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from the finalizer,
        /// and then lets Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the menu items' Click events and the form's Load event to the
        /// handlers above. Without that wiring the database check and both menu actions would never
        /// run.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verFacXTimbrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.transferirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salirToolStripMenuItem,
            this.verFacXTimbrarToolStripMenuItem,
            this.transferirToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(945, 24);
            this.menuStrip1.TabIndex = 40;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.salirToolStripMenuItem.Text = "Salir";
            this.salirToolStripMenuItem.Click += new System.EventHandler(this.salirToolStripMenuItem_Click);
            // 
            // verFacXTimbrarToolStripMenuItem
            // 
            this.verFacXTimbrarToolStripMenuItem.Name = "verFacXTimbrarToolStripMenuItem";
            this.verFacXTimbrarToolStripMenuItem.Size = new System.Drawing.Size(110, 20);
            this.verFacXTimbrarToolStripMenuItem.Text = "Ver Fac x Timbrar";
            this.verFacXTimbrarToolStripMenuItem.Click += new System.EventHandler(this.verFacXTimbrarToolStripMenuItem_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(24, 280);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(251, 23);
            this.button1.TabIndex = 41;
            this.button1.Text = "Transferir a Pedidos";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 45);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(845, 179);
            this.dataGridView1.TabIndex = 42;
            // 
            // transferirToolStripMenuItem
            // 
            this.transferirToolStripMenuItem.Name = "transferirToolStripMenuItem";
            this.transferirToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.transferirToolStripMenuItem.Text = "Transferir";
            this.transferirToolStripMenuItem.Click += new System.EventHandler(this.transferirToolStripMenuItem_Click);
            // 
            // enlace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(945, 453);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "enlace";
            this.Text = "Interface";
            this.Load += new System.EventHandler(this.enlace_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// As a static initializer this is set before any instance exists, so enlace_Load and both
        /// handlers can rely on it.
        /// </summary>
        private static string directorio = Application.StartupPath + "\\sistema\\";
    }
}
