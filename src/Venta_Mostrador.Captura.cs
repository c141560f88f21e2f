/*
 * Handles the point-of-sale form's capture and document actions. One path cancels a stamped CFDI
 * invoice: it loads signing settings for the current user, reads the emitter RFC and UUID from the
 * saved XML, decrypts the PKCS#8 private key, and sends the cancellation to the PAC web service.
 * On success it records the receipt, marks the order cancelled, books a stamp movement, uploads a
 * backup by FTP and, optionally, returns the goods to stock. Other handlers capture items by
 * barcode or description with an optional serial-port scale, and print invoices, remissions or
 * quotes for the number in the factura box.
 */
using rutinamodule1;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using test2.FactureHoyNT;



namespace test2
{
    public partial class Venta_Mostrador : System.Windows.Forms.Form
    {

        /// <summary>
        /// Streams the CFDI XML element by element and copies two values into form fields. The
        /// "rfc" attribute of cfdi:Emisor goes to RFCEmisor. The UUID of tfd:TimbreFiscalDigital
        /// goes to FolioFiscal and is also appended to listaCFDI, so the caller must clear
        /// listaCFDI first if it should hold only this file's UUID. Whitespace nodes are skipped,
        /// so only element nodes reach the switch.
        /// </summary>
        private void LeerXmlCancelacionFI(string archivo)
        {

            XmlTextReader reader1 = null;
            reader1 = new XmlTextReader(new StringReader(File.ReadAllText(archivo)));
            reader1.WhitespaceHandling = WhitespaceHandling.None;

            while (reader1.Read())
            {
                switch (reader1.NodeType)
                {
                    case XmlNodeType.Element:

                        if (reader1.Name == "cfdi:Emisor")
                        {
                            // MoveToAttribute leaves the reader on an attribute, so reader1.Name
                            // below is the attribute's name, not the element's.
                            for (int i = 0; i <= reader1.AttributeCount - 1; i++)
                            {
                                reader1.MoveToAttribute(i);
                                if (reader1.Name == "rfc")
                                {
                                    RFCEmisor = reader1.Value;
                                }
                            }
                        }


                        if (reader1.Name == "tfd:TimbreFiscalDigital")
                        {
                            // Obtengo el valor del attrubuto UUID
                            for (int i = 0; i <= reader1.AttributeCount - 1; i++)
                            {
                                reader1.MoveToAttribute(i);
                                if (reader1.Name == "UUID")
                                {
                                    FolioFiscal = reader1.Value;
                                    listaCFDI.Add(reader1.Value);
                                }
                            }
                        }



                        break;
                }
            }

        }

        /// <summary>
        /// Uploads the local file cadena to the backup FTP host, under a folder built from
        /// DirDatos, using subcadena as the remote file name. It shows a warning and returns
        /// without uploading when cadena does not exist.
        /// </summary>
        private void respaldoxml2(string cadena, string archivo, string subcadena)
        {

            string rutadestino = @"/respaldo.example/backup/" + milibreria.DirDatos;
            if (!File.Exists(cadena))
            {
                System.Windows.Forms.MessageBox.Show("Cuidado el archivo xml no existe");
                return;
            }
            // Lets the form repaint before the FTP transfer, which blocks the UI thread.
            System.Windows.Forms.Application.DoEvents();
            if (listarFTP("ftp://ftp.respaldo.example", milibreria.ftprespaldousuario, milibreria.ftprespaldopwd, cadena, rutadestino, subcadena) == 1)
            {

            }

        }


        /// <summary>
        /// Cancels the invoice whose number is in the factura box. The steps must run in order:
        /// settings, saved XML, UUID read, private key, and then the web-service call. Each failed
        /// precondition shows a message and returns before anything is sent or written.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            // These default PKI and SAT paths are set first. filedelpfx is overwritten below when
            // the user has a row in OPCIONESFE.
            Module1.filedelpfx = System.Windows.Forms.Application.StartupPath + @"\PKI\" + milibreria.DirDatos + @"\" + Module1.ArchivoPfx;
            Module1.filedelkey = System.Windows.Forms.Application.StartupPath + @"\PKI\" + milibreria.DirDatos + @"\" + Module1.LlavePrivada;
            Module1.filedelsat = System.Windows.Forms.Application.StartupPath + @"\SAT\" + Module1.NOMBRE_XSLT + @"\";


            // Empties the UUID list so that LeerXmlCancelacionFI adds only the UUID of this
            // invoice.
            listaCFDI.Clear();

            System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection();

            string myScriptucc;
            string nameDestino;
            string fileLlavePrivada = "";
            string contrasena = "";
            string nameOrigen, archivopfx, pswpfx, regimenfiscal;
            string direccion = "";
            string direccion2 = "";


            pswpfx = "";
            archivopfx = "";

            DataSet dstemp;
            dstemp = new DataSet();
            // Loads the user's e-invoicing settings: certificate, private key file and password,
            // PFX file and password, regime, place of issue and version. If there is no row, the
            // key file name and password stay empty, and the key load below fails.
            dstemp = milibreria.traedataset("SELECT * FROM OPCIONESFE where usuario='" + milibreria.Usuario + "'", "opcionesfe");
            if (dstemp.Tables["opcionesfe"].Rows.Count > 0)
            {
                for (int i = 0; i < dstemp.Tables["OpcionesFE"].Rows.Count; i++)
                {
                    nameDestino = dstemp.Tables["opcionesfe"].Rows[0]["CERTIFICADO"].ToString();
                    fileLlavePrivada = dstemp.Tables["opcionesfe"].Rows[0]["LLAVEPRIVADA"].ToString();
                    contrasena = dstemp.Tables["opcionesfe"].Rows[0]["CONTRASEÑALLAVEPRIVADA"].ToString();
                    myScriptucc = dstemp.Tables["opcionesfe"].Rows[0]["CARPETAALMACENXML"].ToString();
                    archivopfx = dstemp.Tables["opcionesfe"].Rows[0]["ARCHIVOPFX"].ToString();
                    Module1.filedelpfx = dirpki + milibreria.DirDatos + @"\" + archivopfx;
                    pswpfx = dstemp.Tables["opcionesfe"].Rows[0]["CONTRASEÑAPFX"].ToString();
                    regimenfiscal = dstemp.Tables["opcionesfe"].Rows[0]["REGIMENFISCAL"].ToString();
                    direccion = dstemp.Tables["opcionesfe"].Rows[0]["LUGARDEEXPEDICION"].ToString();
                    direccion2 = dstemp.Tables["opcionesfe"].Rows[0]["VERSIONFE"].ToString();
                }
            }

            dstemp.Dispose();

            // A zero or non-numeric invoice number means nothing has been saved yet, so there is
            // nothing to cancel.
            if (milibreria.retornanumero(factura.Text) == 0)
            {
                MessageBox.Show("cuidado no hay informacion almacenada ...");
                return;
            }

            // The XML name is the company series plus the invoice number padded to six digits. For
            // example, series "A" and invoice 42 give "A000042.xml". Convert.ToInt32 throws if the
            // box holds non-integer text.
            string cPath = directorio + @"\" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";

            if (!File.Exists(cPath))
            {
                System.Windows.Forms.MessageBox.Show("Cuidado el archivo xml no ha sido formado primero selecciona la factura y posterior oprime el boton CREAR CFDI");
                return;
            }


            // Fills RFCEmisor and FolioFiscal from the XML. FolioFiscal is written to
            // movimiento_timbres after a successful cancellation.
            LeerXmlCancelacionFI(cPath);

            XmlDocument rutaXML;
            byte[] bytes = ModuloGenerarCFD.ReadFile(Module1.filedelpfx);

            string base64;
            base64 = System.Convert.ToBase64String(bytes);
            rutaXML = new XmlDocument();
            rutaXML.LoadXml(File.ReadAllText(cPath));

            /* -------------------------Deserializa y Lee la llaveEncriptada------------------------- */
            Chilkat.PrivateKey privKey = new Chilkat.PrivateKey();
            // The key file is decrypted with the stored password. On a wrong password or missing
            // file, Chilkat's LastErrorText is shown and the cancellation stops before any service
            // call.
            if (!privKey.LoadPkcs8EncryptedFile(dirpki + milibreria.DirDatos + "\\" + fileLlavePrivada, contrasena))
            {
                System.Windows.Forms.MessageBox.Show(privKey.LastErrorText);
                return;
            }
            // GetPkcs8 returns the key as unencrypted PKCS#8 DER bytes. These are sent
            // base64-encoded to the cancellation service.
            byte[] derBytes = privKey.GetPkcs8();

            // consume el servicio de factureHoy
            string fechacancelacion = System.DateTime.Now.ToShortDateString();
            // checafechamex puts the converted date in milibreria.fechamex. Its return value is
            // not checked here, so an invalid date still passes through.
            milibreria.checafechamex(fechacancelacion);
            fechacancelacion = milibreria.fechamex;


            // The web service is called only when the PAC setting equals this literal or is empty.
            // For any other PAC, the handler ends without cancelling and without a message.
            if (milibreria.PAC == "FactureHoy" || milibreria.PAC == "")
            {
                // Only the first slot of uuidcancelar is filled. The UUID comes from the UUID text
                // box, not from the UUID just read out of the XML.
                uuidcancelar[0] = UUID.Text;

                test2.FactureHoyNT.WsEmisionTimbradoService Cancelar = new WsEmisionTimbradoService();
                // The stored PAC user and password go through Seguridad.DesEncriptar before being
                // passed to the service.
                wsResponseBO responseBO = Cancelar.Cancelar(Seguridad.DesEncriptar(milibreria.userpacs), Seguridad.DesEncriptar(milibreria.clavepacs), uuidcancelar, Convert.ToBase64String(derBytes));


                if (!responseBO.isError)
                {

                    // The receipt bytes are saved as SeriesAcuseCancelacion plus the padded number
                    // with a .txt extension. For example, "AAcuseCancelacion000042.txt".
                    string strFile = directorio + @"\" + milibreria.SerieEmpresa + "AcuseCancelacion" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".txt";
                    File.WriteAllBytes(strFile, responseBO.acuse);
                    milibreria.insertaregistro("insert into LogFile(usuario,nick,fecha,operacion) values ('" + milibreria.Usuario + "','" + milibreria.NickUser + "','" + fechacancelacion + "','Cancelacion Fac " + factura.Text + "')");
                    // Sets timbrado to 'C' and tipo to 'B' on every pedidos row for this invoice
                    // number and user.
                    milibreria.actualiza("update pedidos set timbrado='C',tipo='B' where nofactura=" + factura.Text + " and usuario='" + milibreria.Usuario + "'", "pedidos");
                    System.Windows.Forms.Application.DoEvents();
                    // Takes one stamp off the company balance for each successful cancellation.
                    milibreria.actualiza("update empresa set timbres=timbres-1 where dirdata='" + milibreria.Usuario + "'", "empresa");
                    string fechacancela = System.DateTime.Now.ToShortDateString();
                    // If the date check fails at this point, the handler returns after the
                    // database updates above have already run. The backup, the stock return and
                    // the success message are then skipped.
                    if (milibreria.checafechamex(fechacancela) == false)
                    {
                        MessageBox.Show("CUIDADO LA FECHA ES INCORRECTA DD/MM/YYYY");
                        return;
                    }

                    fechacancela = milibreria.fechamex;
                    milibreria.insertaregistro("Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,usuario,pac) Values ('" + fechacancela + "',1,'Salida','" + factura.Text + "','" + FolioFiscal + "','" + milibreria.Usuario + "','" + milibreria.PAC + "')");
                    System.Windows.Forms.Application.DoEvents();
                    // Uploads the .txt receipt. The remote name uses the same base name with an
                    // .xml extension, and the .pdf path is passed as the second argument.
                    respaldoxml2(strFile, directorio + @"\" + milibreria.SerieEmpresa + "AcuseCancelacion" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf", milibreria.SerieEmpresa + "AcuseCancelacion" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml");


                    // si la función de articulos en contabilidad esta encendida regresa al almacen los articulos de ese pedido cancelado
                    DataTable dsptemp = new DataTable();

                    // Stock is returned only when accounting integration is set to "Si". Otherwise
                    // the order is cancelled without any inventory movement.
                    if (milibreria.accesoacontabilidad == "Si")
                    {

                        dsptemp = milibreria.readdataset("select precio2 from pedidos where nofactura=" + factura.Text, "pedidos");
                        string precio2;

                        if (dsptemp.Rows.Count > 0)
                            precio2 = dsptemp.Rows[0]["precio2"].ToString();
                        else
                            precio2 = "0";

                        string documento = "0";
                        string cvecliente = "";
                        string referencia = "V-" + factura.Text;
                        // The on-screen status changes to "C" only inside this branch.
                        timbrado.Text = "C";

                        // guarda en el almacen principal las entradas
                        DataTable ds = milibreria.readdataset("SELECT * FROM pedidos where usuario='" + milibreria.Usuario + "' and nofactura=" + factura.Text, "pedidos");
                        int registros = ds.Rows.Count;
                        DataTable dstemp2 = new DataTable();
                        double cant1 = 0;
                        double cost1 = 0;

                        // For each order line, the quantity is added back to the item's stock in
                        // the current warehouse. For example, an existence of 10 plus a cancelled
                        // 3 is written as 13. A line with no articul_almacen row for this
                        // warehouse is skipped with no update and no movement.
                        for (int i = 0; i < ds.Rows.Count; i++)
                        {
                            // actualiza articul almacen
                            string idart = milibreria.retornaentero(ds.Rows[i]["linea"].ToString()).ToString();
                            dstemp2 = milibreria.readdataset("SELECT * FROM articul_almacen where usuario='" + milibreria.Usuario + "' and idarticul=" + idart + " and almacen='" + milibreria.NickAlmacen + "'", "articul_almacen");

                            if (dstemp2.Rows.Count > 0)
                            {
                                // When several articul_almacen rows match, the last row's
                                // existence and average cost are used.
                                cant1 = milibreria.retornanumero(dstemp2.Rows[dstemp2.Rows.Count - 1]["existencia"].ToString());
                                cost1 = milibreria.retornanumero(dstemp2.Rows[dstemp2.Rows.Count - 1]["costprom"].ToString());
                                cant1 = cant1 + milibreria.retornanumero(ds.Rows[i]["cantidad"].ToString());
                                milibreria.actualiza("update articul_almacen set existencia =" + cant1.ToString() + " where usuario='" + milibreria.Usuario + "' and idarticul=" + idart + " and almacen='" + milibreria.NickAlmacen + "'", "articul_almacen");
                                // guarda el movimiento en registro de movimientos de articulos
                                milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia,costprom) values ('" + idart
                                    + "','" + ds.Rows[i]["descripcion"].ToString().Replace("'", "''") + "'," + ds.Rows[i]["cantidad"].ToString() + ",'" + milibreria.NickAlmacen + "','" + fechacancelacion + "','CAN','" + milibreria.Usuario + "'," + cant1.ToString() + "," + cost1.ToString() + ")");
                            }

                        }
                        //----------------------------------------- termina transferencias a almacen principal-----------------
                    } // termina articul cancelados


                    System.Windows.Forms.MessageBox.Show("Cancelacion exitosa, el acuse esta disponible a las 4 Hrs despues de la cancelacion!!");
                }
                else
                {
                    // Two separate message boxes appear: a generic one, then the service's own
                    // message.
                    System.Windows.Forms.MessageBox.Show("Error al cancelar: ");
                    System.Windows.Forms.MessageBox.Show(responseBO.message);
                }
            }


        }

        private void button3_Click(object sender, EventArgs e)
        {
            groupBox1.Visible = false;
        }

        /// <summary>
        /// Asks the PAC service for the cancellation receipt of the UUID in the UUID box, and saves
        /// it next to the invoice XML.
        /// </summary>
        private void recepcionAcuseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string user;
            string clave;

            user = Seguridad.DesEncriptar(milibreria.userpacs);
            clave = Seguridad.DesEncriptar(milibreria.clavepacs);

            uuidcancelar[0] = UUID.Text;

            test2.FactureHoyNT.WsEmisionTimbradoService Cancelar = new WsEmisionTimbradoService();

            wsResponseBO responseBO = (Cancelar.RecuperarAcuseCancelacion(user, clave, uuidcancelar[0]));

            if (responseBO.isError)
            {
                // When the service reports an error, its message is shown with a note that the
                // receipt can be retrieved only in production. Nothing is written.
                MessageBox.Show("El acuse es generado por el SAT, se puede recuperar solo en Ambiente Productivo:: \r" + responseBO.message,
                "Msg", MessageBoxButtons.OK);
                return;
            }

            try
            {
                // The saved name is like the .txt receipt but with an ".XML" extension, for
                // example "AAcuseCancelacion000042.XML". A non-integer invoice number or a write
                // failure is caught below.
                string dotXML = directorio + @"\" + milibreria.SerieEmpresa + "AcuseCancelacion" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".XML";
                File.WriteAllBytes(dotXML, responseBO.acuse);
                System.Windows.Forms.MessageBox.Show("Obtencion de acuse exitosa!!");
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("{0} Exception.", err.Message));
                System.Windows.Forms.MessageBox.Show(responseBO.message);
            }


        }


        /// <summary>
        /// Opens the scale's serial port at 9600 baud, 8 data bits, no parity, one stop bit, with
        /// no handshake and RTS raised. Any failure is shown in a message box and leaves the port
        /// closed. This includes a missing port and a port that is already open.
        /// </summary>
        private void abrebascula(string qpuerto)
        {
            try
            {
                this.PuertoSerie.PortName = qpuerto;             //Puerto serie
                this.PuertoSerie.BaudRate = 9600;            //Velocidad en Bode
                this.PuertoSerie.Parity = System.IO.Ports.Parity.None;         //Sin paridad
                this.PuertoSerie.StopBits = System.IO.Ports.StopBits.One;      //1 bit de parada
                this.PuertoSerie.DataBits = 8;              //8 bits de datos
                this.PuertoSerie.Handshake = System.IO.Ports.Handshake.None;       //Sin protocolo handshake
                this.PuertoSerie.RtsEnable = true;          //Activamos la línea RTS
                this.PuertoSerie.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Asks for the COM port, pre-filled with "COM4". The port opens only when scale use is set
        /// to "Si". If the port is open, "P" is sent to the scale after the quantity box is
        /// cleared.
        /// </summary>
        private void basculaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            string puertocom = "COM4";


            if (milibreria.InputBox("PUERTO COMUNICACION", "Favor de escribir puerto de comunicacion COM1, COM2...", ref puertocom) == DialogResult.OK)
            {
                if (milibreria.UsoBascula == "Si")
                    abrebascula(puertocom);
                cantidad.Text = "";
                if (this.PuertoSerie.IsOpen)
                    this.PuertoSerie.Write("P");
            }
        }


        /// <summary>
        /// Clears the quantity and sends "P" to the scale. Nothing is sent when the port is closed.
        /// </summary>
        private void pesando()
        {

            cantidad.Text = "";
            string cadenode = "P";
            if (this.PuertoSerie.IsOpen)
                this.PuertoSerie.Write(cadenode);

        }

        /// <summary>
        /// Validates and applies the captured item. It does nothing unless introvta is set.
        /// </summary>
        private void entragrid()
        {

            if (!introvta)
                return;

            // Drops a unit suffix from a weight reading. For example, "1.250KG" becomes "1.250".
            // The suffix is stripped only when 'K' is not the first character, because IndexOf
            // must be greater than 0.
            if (cantidad.Text.ToUpper().IndexOf('K') > 0)
            {
                cantidad.Text = cantidad.Text.Substring(0, cantidad.Text.ToUpper().IndexOf('K'));
            }
            preciocambiado = false;
            int busqueda = 0;
            // The search mode comes from the label text set by the search buttons: 1 for
            // description, 2 for code, and 0 if the label matches neither.
            if (lblcodigo.Text == "Busqueda Descripcion") busqueda = 1;
            if (lblcodigo.Text == "Busqueda Codigo") busqueda = 2;
            cambioprecencantidad = false;
            Double suma = 0;
            // If the item is not found, the description is cleared and the quantity box is still
            // recoloured below.
            if (!enbuscaart(Descripcion.Text, busqueda, cbocodigo.Text))
                Descripcion.Text = "";
            else
            {
                suma = milibreria.retornanumero(cantidad.Text);
                // The loop stops one row short of gridpedido.Rows.Count, so the grid's last row is
                // not counted.
                for (int i = 0; i < gridpedido.Rows.Count - 1; i++)
                {
                    if (gridpedido.Rows[i].Cells["descripcion"].EditedFormattedValue.ToString() == Descripcion.Text)
                    {
                        suma = suma + milibreria.retornanumero(gridpedido.Rows[i].Cells["cantidad"].EditedFormattedValue.ToString());
                    }
                }
                remarkexis.Text = "";
                // readpto runs only when botonptovta is false.
                if (!milibreria.botonptovta)
                {
                    readpto();
                    preciocambiado = false;
                }
            }

            cantidad.BackColor = Color.YellowGreen;
        }

        /// <summary>
        /// F5 requests a scale reading when the scale is enabled. Enter or Tab applies the current
        /// quantity and item.
        /// </summary>
        private void cantidad_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                if (milibreria.UsoBascula == "Si")
                    pesando();
            }
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {

                entragrid();
            }
        }


        private void productoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs a code search from the code box. A "quantity*code" entry sets both values. For
        /// example, "3*750100" gives quantity "3" and code "750100". The CR/LF pair that a barcode
        /// scanner may send is removed first.
        /// </summary>
        private void searchcode()
        {
            if (cbocodigo.Text.Length > 0)
            {
                string cantidadcaptura = "1";
                cbocodigo.Text = cbocodigo.Text.Replace("\r\n", "");
                if (cbocodigo.Text.Contains("*"))
                {
                    int n = cbocodigo.Text.IndexOf("*");
                    cantidadcaptura = cbocodigo.Text.Substring(0, n);
                    cbocodigo.Text = cbocodigo.Text.Substring(n + 1, cbocodigo.Text.Length - n - 1);
                    cantidad.Text = cantidadcaptura;
                }
                label32.Text = "";
                lblcodigo.Text = "Busqueda Codigo";
                preciocambiado = false;

                if (cantidad.Text.Length > 0)
                {
                    // Only a lowercase 'k' is checked here, unlike the uppercase check in
                    // entragrid.
                    if (cantidad.Text.IndexOf('k') > 0)
                        cantidad.Text = cantidad.Text.Substring(0, cantidad.Text.IndexOf('k'));
                }

                cambioprecencantidad = true;
                if (!enbuscaart(cbocodigo.Text, 2, cbocodigo.Text))
                    Descripcion.Text = "";
                else
                {
                    // If retornaentero reads the captured quantity as 1 or less, the quantity
                    // becomes "1". A typed "1" or no '*' prefix therefore always gives 1.
                    if (milibreria.retornaentero(cantidadcaptura) > 1)
                        cantidad.Text = cantidadcaptura;
                    else
                        cantidad.Text = "1";

                    // When general price changes are set to "Si", the price box is highlighted and
                    // focused before the item is applied.
                    if (milibreria.cambioprecio_gral == "Si")
                    {
                        cbocodigo.BackColor = Color.White;
                        precio.BackColor = Color.PaleTurquoise;
                        precio.Focus();
                    }

                }
                // keybreak is reset here, so leaving the price box later moves focus to quantity
                // again.
                keybreak = false;
                cbocodigo.BackColor = Color.White;
                // introvta must be true for entragrid to act. The code box is then cleared and
                // refocused for the next scan.
                introvta = true;
                entragrid();
                cbocodigo.Text = "";
                cbocodigo.Focus();

            }

        }

        private void cbocodigo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                searchcode();
            }
        }


        /// <summary>
        /// Unless the Left key set keybreak in the price box, leaving it marks the price as changed
        /// and moves focus to quantity.
        /// </summary>
        private void precio_Leave(object sender, EventArgs e)
        {
            if (!keybreak)
            {
                cambioprecio = true;
                precio.BackColor = Color.White;
                cantidad.BackColor = Color.PaleTurquoise;
                cantidad.Focus();
            }
        }

        private void precio_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            // Left arrow sets keybreak, which stops precio_Leave from marking a change or jumping
            // to quantity, and returns focus to the code box.
            if (e.KeyCode == System.Windows.Forms.Keys.Left)
            {

                keybreak = true;
                cbocodigo.Focus();

            }
        }

        /// <summary>
        /// Switches capture to description search. This is allowed only in "Alta" mode. The label
        /// text set here is what entragrid reads as search mode 1.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (modo.Text != "Alta")
            {
                MessageBox.Show("Oprime el botton de alta!");
                return;
            }


            Descripcion.Enabled = true;
            cbocodigo.Enabled = false;
            Descripcion.BackColor = Color.PaleTurquoise;
            lblcodigo.Text = "Busqueda Descripcion";
        }

        /// <summary>
        /// Switches capture to code search, also only in "Alta" mode. entragrid reads this label as
        /// mode 2.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (modo.Text != "Alta")
            {
                MessageBox.Show("Oprime el botton de alta!");
                return;
            }

            Descripcion.Enabled = false;
            cbocodigo.Enabled = true;
            cbocodigo.BackColor = Color.PaleTurquoise;
            lblcodigo.Text = "Busqueda Codigo";
        }

        private void Descripcion_Enter(object sender, EventArgs e)
        {
            Descripcion.BackColor = Color.PaleTurquoise;
        }

        private void metodo2_Leave(object sender, EventArgs e)
        {
            // The payment method "03" shows and enables the last-four-digits field.
            if (Convert.ToString(metodo2.SelectedValue) == "03")
            {
                label11.Visible = true;
                lastfour2.Visible = true;
                lastfour2.Enabled = true;
            }
        }




        /// <summary>
        /// Prints the invoice. The saved XML for this number must exist. Its data is loaded twice,
        /// once by this form and once by ModuloGenerarCFD, and the 2D code is generated before the
        /// report runs.
        /// </summary>
        private void facturaToolStripMenuItem1_Click(object sender, EventArgs e)
        {

            if (milibreria.retornanumero(factura.Text) == 0)
            {
                MessageBox.Show("cuidado no hay informacion almacenada para imprimir ...");
                return;
            }
            string nempresa = "";

            nempresa = directorio + @"\" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";

            if (!File.Exists(nempresa))
            {
                System.Windows.Forms.MessageBox.Show("Cuidado el archivo xml no ha sido formado primero selecciona la factura y posterior oprime el boton CREAR CFDI");
                return;
            }

            LeerDatosdelxml(nempresa);

            CodigoBidimensional(nempresa);

            ModuloGenerarCFD.LeerDatosdelxml(nempresa);

            string nfactura;
            if (timbrado.Text == "F")
            {
                nfactura = directorio + milibreria.DirDatos + "\\" + milibreria.SerieEmpresa + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";
            }
            else if (timbrado.Text == "C")
            {
                nfactura = directorio + milibreria.Usuario + "\\" + milibreria.SerieEmpresa + "AcuseCancelacion" + string.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";

            }

            System.Windows.Forms.Application.DoEvents();

            // comboseries must have a selection. A null SelectedValue throws here.
            reporte(factura.Text, comboseries.SelectedValue.ToString(), factura.Text);





        }

        /// <summary>
        /// Prints a remission. One specific Usuario value is routed to print. All other users get
        /// the "REMISION" ticket report.
        /// </summary>
        private void remisionToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (milibreria.retornanumero(factura.Text) == 0)
            {
                MessageBox.Show("cuidado no hay informacion almacenada para imprimir ...");
                return;
            }
            if (milibreria.Usuario == "ZARAPE")
                print(factura.Text);
            else
                reporteticket(factura.Text, "REMISION", "");
        }

        private void cotizacionToolStripMenuItem1_Click(object sender, EventArgs e)
        {

            if (milibreria.retornanumero(factura.Text) == 0)
            {
                MessageBox.Show("cuidado no hay informacion almacenada para imprimir ...");
                return;
            }
            string docomentario = "";


            // The quote prints with the comment entered. Cancelling the input box prints nothing.
            if (milibreria.InputBox("COMENTARIO", "Favor de escribir el comentario para la cotizacion", ref docomentario) == DialogResult.OK)
            {
                reporteticket(factura.Text, "COTIZACION", docomentario);
            }
        }
    }
}
