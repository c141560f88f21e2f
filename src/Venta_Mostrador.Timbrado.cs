/*
 * Stamps counter-sale invoices and handles the steps around stamping. The stamp menu handler
 * checks the payment fields, the remaining stamps and the UUID, saves payment data to pedidos,
 * sets Module1 values and calls solocfdi. solocfdi reloads the lines, may move stock, totals them,
 * fills Module1's shared lists, fetches missing certificate files, has ModuloGenerarCFD write the
 * XML, and sends it to the PAC chosen by milibreria.PAC; a stamped result overwrites the XML and
 * goes to grabadatostimbre. lansaemail and otroemail mail the PDF and XML. Other handlers remove
 * grid lines, cancel unstamped invoices with stock returned, and guard stamp cancellation with a
 * password.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using static System.Windows.Forms.AxHost;
using iTextSharp.text;
using iTextSharp.text.pdf;
using rutinamodule1;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;





namespace test2
{
	public partial class Venta_Mostrador : Form
	{

        // metodo esta rutina timbra el cfdi y lo envia por email
        void solocfdi()
		{
			// importe, exentos and ivapartidas build up over the invoice lines. importeiva ends as
			// the summed line IVA and is passed with importe to grabadatostimbre.
			int i, j;
            double importe =0, importeiva = 0, exentos = 0, descuento = 0;
            double particivaret = 0, particisrret = 0;
            double ivapartidas = 0;
            string cliente = "";
            string metodopago = "";
            string FormaPago = "";
            bool tasa16 = false;
            DataSet ds = new DataSet();


            // checafechamex stores its result in milibreria.fechamex, so the field must be read
            // right after the call; fechagraba dates every kardex movement written here.
            milibreria.checafechamex(DateTime.Now.ToString());
			string fechagraba = milibreria.fechamex;

            // Each pedidos row for this user and invoice number is one invoice line. Header values
            // such as cliente, the payment fields, discount and retentions are taken from the
            // first row.
            ds = milibreria.traedataset("SELECT * FROM pedidos where usuario='" + textosql(milibreria.Usuario) + "' and nofactura=" + milibreria.retornaentero(factura.Text), "pedidos");
			i = ds.Tables["pedidos"].Rows.Count;
			if (i > 0)
			{
                cliente = ds.Tables["pedidos"].Rows[0]["nocliente"].ToString();
                metodopago = ds.Tables["pedidos"].Rows[0]["metodopago"].ToString();
                FormaPago = ds.Tables["pedidos"].Rows[0]["formapago"].ToString();
                importeiva = milibreria.retornanumero(ds.Tables["pedidos"].Rows[0]["iva"].ToString());

                // bajando del almacen
                if (descptovta.Text == "NO")
                {
                    // Stock moves only when descptovta shows "NO". For each line, the existencia
                    // of article "linea" in the user's warehouse is read; a missing row counts as
                    // 0.
                    for (int aa = 0; aa < i; aa++)
                    {
                        string scanti = ds.Tables["pedidos"].Rows[aa]["cantidad"].ToString();
                        string sidarti = ds.Tables["pedidos"].Rows[aa]["linea"].ToString();
                        DataTable dt = milibreria.readdataset("SELECT * FROM articul_almacen where usuario='" + textosql(milibreria.Usuario) + "' and idarticul=" + sidarti + " and almacen='" + textosql(milibreria.NickAlmacen) + "'", "articul_almacen");
                        double aver;
                        if (dt.Rows.Count > 0)
                        {
                            aver = milibreria.retornanumero(dt.Rows[0]["existencia"].ToString());
                        }
                        else
                        {
                            aver = 0;
                        }
                        // A credit note, recognised by its series text or the value "2", gives the
                        // quantity back; any other series takes it out. With existencia 10 and
                        // cantidad 3 the new value is 13 or 7.
                        if (comboseries.Text.ToUpper() == "NOTA DE CREDITO" || comboseries.Text == "2")
                            aver = aver + milibreria.retornanumero(scanti);
                        else
                            aver = aver - milibreria.retornanumero(scanti);
                        // The new balance is written back and also kept in the kardex row, tagged
                        // NC for credit notes and PTOV for sales.
                        milibreria.actualiza("update articul_almacen set existencia =" + aver.ToString() + " where usuario='" + textosql(milibreria.Usuario) + "' and idarticul=" + sidarti + " and almacen='" + textosql(milibreria.NickAlmacen) + "'", "articul_almacen");

                        if (comboseries.Text.ToUpper() == "NOTA DE CREDITO" || comboseries.Text == "2")
                        {
                            milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia) values ('" + textosql(sidarti) + "','" + textosql(ds.Tables["pedidos"].Rows[aa]["descripcion"].ToString()) + "'," + scanti + ",'" + textosql(milibreria.NickAlmacen) + "','" + fechagraba + "','NC','" + textosql(milibreria.Usuario) + "'," + aver.ToString() + ")");
                        }
                        else
                        {
                            milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen,fecha,movi,usuario,existencia) values ('" + textosql(sidarti) + "','" + textosql(ds.Tables["pedidos"].Rows[aa]["descripcion"].ToString()) + "'," + scanti + ",'" + textosql(milibreria.NickAlmacen) + "','" + fechagraba + "','PTOV','" + textosql(milibreria.Usuario) + "'," + aver.ToString() + ")");

                        }

                    }
                }

                // importes por partida
                for (j = 0; j < i; j++)
                {
                    // A line whose IVA reads 0.16 at two decimals sets tasa16, which later decides
                    // Module1.PorcentajeIva.
                    double porcentaje = milibreria.retornanumero_decimas(ds.Tables["pedidos"].Rows[j]["iva"].ToString(), 2);
                    if (porcentaje == 0.16)
                        tasa16 = true;
                    // Lines with zero IVA add to exentos. Every line adds its amount, rounded to
                    // cents, to importe, and that amount times the IVA fraction, unrounded, to
                    // ivapartidas. For precio1 12.345 and cantidad 2 the amount is 24.69, and at
                    // 0.16 the IVA is 3.9504.
                    if (milibreria.retornanumero(ds.Tables["pedidos"].Rows[j]["iva"].ToString()) == 0)
                        exentos = exentos + Math.Round(milibreria.retornanumero(ds.Tables["pedidos"].Rows[j]["precio1"].ToString()) * milibreria.retornanumero(ds.Tables["pedidos"].Rows[j]["cantidad"].ToString()), 2);
                    importe = importe + Math.Round(milibreria.retornanumero(ds.Tables["pedidos"].Rows[j]["precio1"].ToString()) * milibreria.retornanumero(ds.Tables["pedidos"].Rows[j]["cantidad"].ToString()), 2);
                    ivapartidas = ivapartidas + Math.Round(milibreria.retornanumero(ds.Tables["pedidos"].Rows[j]["precio1"].ToString()) * milibreria.retornanumero(ds.Tables["pedidos"].Rows[j]["cantidad"].ToString()), 2) * milibreria.retornanumero(ds.Tables["pedidos"].Rows[j]["iva"].ToString());
                }

                // Discount and both retentions are read from the first line only, as header
                // values.
                descuento = milibreria.retornanumero_decimas(ds.Tables["pedidos"].Rows[0]["precio3"].ToString(), 2);
                particivaret = milibreria.retornanumero_decimas(ds.Tables["pedidos"].Rows[0]["ivaretenido"].ToString(), 2);
                particisrret = milibreria.retornanumero_decimas(ds.Tables["pedidos"].Rows[0]["isrretenido"].ToString(), 2);
                // The summed line IVA replaces the header iva read earlier.
                importeiva = ivapartidas;
            }
            ds.Dispose();

            // Each working folder is created beforehand: the XML folder (Module1.DIR_XML is set to
            // directorio), the company PKI folder and the SAT folder.
            string dirpkiempresa = dirpki + milibreria.DirDatos;
            Module1.DIR_XML = directorio;
            if (!Directory.Exists(Module1.DIR_XML))
            {
                Directory.CreateDirectory(Module1.DIR_XML);
            }
            if (!Directory.Exists(directorio))
            {
                Directory.CreateDirectory(directorio);
            }
            if (!Directory.Exists(dirpkiempresa))
            {
                Directory.CreateDirectory(dirpkiempresa);
            }
            if (!Directory.Exists(dirsat))
            {
                Directory.CreateDirectory(dirsat);
            }

            // comienzo reiniciando valores
            Module1.Cantidad.Clear();
            Module1.Descripcion.Clear();
            Module1.ValorUnitario.Clear();
            Module1.Importe.Clear();
            foreach (System.Collections.ArrayList a in new System.Collections.ArrayList[] { Module1.ClaveXM, Module1.ImpuestoXML, Module1.TasaoFactorXML, Module1.ivaXML, Module1.TotivaXML, Module1.ClaveUnidad, Module1.ClaveProdServ, Module1.ObjetoImp, Module1.FacUnidad }) a.Clear();


            Module1.TipoDeComprobante = "I";

            // fin reiniciando valores
            Module1.NumeroFactura = Convert.ToInt32(factura.Text);
            Module1.NumeroCliente = Convert.ToInt32(cliente);
            Module1.NumeroSerie = Convert.ToInt32(comboseries.SelectedValue.ToString());
            Module1.RefAddenda = ds.Tables["pedidos"].Rows[0]["serie"].ToString();

            Module1.Consulta();

            // The card digits and the exchange value come from the form; the payment method and
            // form come from the pedidos columns that the menu handler wrote just before stamping.
            Module1.TC4DIG = lastfour.Text;
            Module1.MetodoDePago = metodopago;
            Module1.FormaDePago = FormaPago;
            Module1.TipoCambio = tc.Text;
            Module1.DescuentoFactura = descuento;
            // IVA and total do not use the sums worked out here: IvaFactura takes
            // Module1.ivaxmltotal and TotalFactura takes precio2 of the first line.
            Module1.IvaFactura = Module1.ivaxmltotal;


            Module1.TotalFactura = milibreria.retornanumero(ds.Tables["pedidos"].Rows[0]["precio2"].ToString());

            // The subtotal adds up the Module1.Importe entries; entries of 100 and 50.5 give
            // 150.5.
            double subtotal = 0;
            for (int aa = 0; aa < Module1.Importe.Count; aa++)
            {
                subtotal = subtotal + milibreria.retornanumero(Module1.Importe[aa].ToString());
            }
            Module1.SubtotalFactura = subtotal;

            // PorcentajeIva is set only when some line is at 16%; otherwise Module1 keeps whatever
            // value it already had.
            if (tasa16 == true)
                Module1.PorcentajeIva = 0.16;
            Module1.MonedaPago = "MXN";

            // Retention amounts come from the first line, and the rates are fixed at 10.67% for
            // IVA and 10% for ISR.
            Module1.RetencionIva = particivaret;
            Module1.TasaRetencionIva = System.Convert.ToDouble(".1067");
            Module1.RetencionIsr = particisrret;
            Module1.TasaRetencionIsr = System.Convert.ToDouble(".10");
            Module1.IvaFacturaCero = exentos;

            // sat 3.0
            Module1.usocfdi = usocfdi.SelectedValue.ToString();
            // Certificate, PFX and key paths sit in the program folder's PKI subfolder for
            // DirDatos; the stylesheet sits in its SAT subfolder.
            Module1.filedelcer = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + Module1.CertificadoSelloDigital;
            Module1.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + Module1.ArchivoPfx;
            Module1.filedelkey = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + Module1.LlavePrivada;
            Module1.filedelsat = Application.StartupPath + "\\SAT\\" + Module1.NOMBRE_XSLT;

            // Each missing file is downloaded from the support FTP server, from a folder per
            // DirDatos, into Module1.DIR_PKI. The result is not checked: a failed download has
            // already shown DisplayFileFromServer's warning, and stamping continues.
            if (System.IO.File.Exists(Module1.filedelcer) == false)
            {
                string dirdest = "";
                dirdest = directorio + milibreria.DirDatos;
                dirdest = Module1.DIR_PKI;
                string narexist = Module1.CertificadoSelloDigital;
                string dirrem = "/soporte.example/backup/" + milibreria.DirDatos;
                if (DisplayFileFromServer("ftp://ftp.soporte.example", milibreria.ftpsoporteusuario, milibreria.ftpsoportepwd, dirdest, dirrem, narexist))
                {
                }
            }
            if (System.IO.File.Exists(Module1.filedelpfx) == false)
            {
                string dirdest = "";
                dirdest = directorio + milibreria.DirDatos;
                dirdest = Module1.DIR_PKI;
                string narexist = Module1.ArchivoPfx;
                string dirrem = "/soporte.example/backup/" + milibreria.DirDatos;
                if (DisplayFileFromServer("ftp://ftp.soporte.example", milibreria.ftpsoporteusuario, milibreria.ftpsoportepwd, dirdest, dirrem, narexist))
                {
                }
            }
            if (System.IO.File.Exists(Module1.filedelkey) == false)
            {
                string dirdest = "";
                dirdest = directorio + milibreria.DirDatos;
                dirdest = Module1.DIR_PKI;
                string narexist = Module1.LlavePrivada;
                string dirrem = "/soporte.example/backup/" + milibreria.DirDatos;
                if (DisplayFileFromServer("ftp://ftp.soporte.example", milibreria.ftpsoporteusuario, milibreria.ftpsoportepwd, dirdest, dirrem, narexist))
                {
                }
            }
            // The stylesheet comes from the same remote folder but is saved into dirsat.
            if (System.IO.File.Exists(Module1.filedelsat) == false)
            {
                string dirdest = "";
                dirdest = dirsat; 
                string narexist = Module1.NOMBRE_XSLT;
                string dirrem = "/soporte.example/backup/" + milibreria.DirDatos;
                if (DisplayFileFromServer("ftp://ftp.soporte.example", milibreria.ftpsoporteusuario, milibreria.ftpsoportepwd, dirdest, dirrem, narexist))
                {
                }
            }

            // Same name pattern as respaldoxml and lansaemail: series plus six-digit invoice
            // number.
            string sdirxml = directorio + "\\" + milibreria.SerieEmpresa + String.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";

            // CrearCFD is given the target path, and the file at that path is then read back whole
            // to be sent to the PAC.
            ModuloGenerarCFD.CrearCFD(sdirxml);
            XmlDocument xmlreceived = new XmlDocument();

            // timbrado
            XmlDocument xmlfactura = new XmlDocument();
            xmlfactura.LoadXml(File.ReadAllText(sdirxml));

            FacturaInteligente.FI_TFDSoapClient clsobj = new FacturaInteligente.FI_TFDSoapClient();
            FacturaInteligente.ArrayOfString the_cfdi = new FacturaInteligente.ArrayOfString();

			// First service: the decrypted user and password go to the test method when
			// sistemaprueba is "Si", and otherwise to TimbrarCFD with the padded invoice number as
			// reference.
			if (milibreria.PAC == "SistemasInteligentes")
			{
                if (milibreria.sistemaprueba == "Si")
                    the_cfdi = clsobj.TimbrarCFDIPrueba(Seguridad.DesEncriptar(milibreria.userpacs), Seguridad.DesEncriptar(milibreria.clavepacs), xmlfactura.OuterXml);
                else
				    the_cfdi = clsobj.TimbrarCFD(Seguridad.DesEncriptar(milibreria.userpacs), Seguridad.DesEncriptar(milibreria.clavepacs), xmlfactura.OuterXml, String.Format("{0:000000}", Convert.ToInt32(factura.Text)));

				// Empty entries 0, 1 and 2 mean success, and entry 3 holds the stamped XML, which
				// replaces the local file before its data are read and recorded. Otherwise entries
				// 0 to 2 are shown as the error. This branch sends no email.
				if (the_cfdi[0] == "" && the_cfdi[1] == "" && the_cfdi[2] == "")
				{
					xmlreceived.LoadXml(the_cfdi[3]);
					xmlreceived.Save(sdirxml);
					ModuloGenerarCFD.LeerDatosdelxml(sdirxml);
					grabadatostimbre(sdirxml, importe, importeiva);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(the_cfdi[0] + Environment.NewLine + the_cfdi[1] + the_cfdi[2]);
				}
			}
			// The second service is also used when no PAC is configured.
			if (milibreria.PAC == "FactureHoy" || milibreria.PAC == "")
			{
				string usuario = "";
				string clavepac = "";
				int servicio = 0;
                // In test mode no service is called: the locally generated XML is read and
                // recorded as it is, and the early return leaves estadouuid unchanged.
                if (milibreria.sistemaprueba == "Si")
                {
                    ModuloGenerarCFD.LeerDatosdelxml(sdirxml);
                    grabadatostimbre(sdirxml, importe, importeiva);
                    return;
                }
				usuario = Seguridad.DesEncriptar(milibreria.userpacs);
				clavepac = Seguridad.DesEncriptar(milibreria.clavepacs);
				// The service number is stored encrypted like the credentials and parsed to an
				// integer after decrypting.
				servicio = milibreria.retornaentero32(Seguridad.DesEncriptar(milibreria.servicepacs));
				FactureHoyVer33.wsResponseBO faktura33;
				// The XML file is sent as its raw bytes.
				MemoryStream ms = FileToMemory(sdirxml);
				byte[] test = ms.ToArray();

                FactureHoyVer33.WsEmisionTimbrado33 client = new FactureHoyVer33.WsEmisionTimbrado33();
                faktura33 = client.EmitirTimbrar(usuario, clavepac, servicio, test);

                // There are three outcomes: no XML returned, XML with isError set, or success.
                // Both failures add a logfile row with the checafechamex date and the invoice
                // number, then show the service message.
                if (faktura33.XML != null)
                {
                    if (faktura33.isError == true)
                    {
                        string wfecha = System.DateTime.Now.ToShortDateString();
                        milibreria.checafechamex(wfecha);
                        wfecha = milibreria.fechamex;
                        milibreria.insertaregistro("insert into logfile (usuario,fecha,operacion) values ('" + textosql(milibreria.Usuario) + "','" + wfecha + "',' error al crear xml ptovta no." + textosql(factura.Text) + "')");
                        System.Windows.Forms.MessageBox.Show("!!!! ERROR DE CONEXION !!!!" + Convert.ToString(Convert.ToChar(13)) + faktura33.message.Trim(), "", MessageBoxButtons.OK);
                    }
                    else
                    {
                        Application.DoEvents();
                        // On success the returned bytes overwrite the generated XML, its data are
                        // read and recorded with the line totals, and the email goes out through
                        // lansaemail's checks.
                        System.IO.File.WriteAllBytes(sdirxml, faktura33.XML);
                        Application.DoEvents();
                        ModuloGenerarCFD.LeerDatosdelxml(sdirxml);
                        grabadatostimbre(sdirxml, importe, importeiva);
                        Application.DoEvents();
                        lansaemail();
                    }
                }
                else
                {
                    string wfecha = System.DateTime.Now.ToShortDateString();
                    milibreria.checafechamex(wfecha);
                    wfecha = milibreria.fechamex;
                    milibreria.insertaregistro("insert into logfile (usuario,fecha,operacion) values ('" + textosql(milibreria.Usuario) + "','" + wfecha + "',' error al crear xml ptovta no." + textosql(factura.Text) + "')");
                    System.Windows.Forms.MessageBox.Show("Error no identificado, favor de checar si el timbrado se efectuo correctamente!!"
                    + Convert.ToString(Convert.ToChar(13)) + faktura33.message.Trim());
                }
			}

			// estadouuid shows the XML path on every path except the test-mode return.
			estadouuid.Text = sdirxml;
        }
        private void otroemail()
        {
            // Mails the invoice PDF and XML, both named like the XML built in solocfdi. A missing
            // PDF stops everything; a missing XML stops the send after the PDF has been attached,
            // each case with its own message.
            string narchivo = directorio + "\\" + milibreria.SerieEmpresa + String.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".pdf";

            string sdirxml = directorio + "\\" + milibreria.SerieEmpresa + String.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";
            if ((File.Exists(narchivo) == false))
            {
                System.Windows.Forms.MessageBox.Show("No existen datos para enviar email...");
            }
            else
            {
                int i;
                DataSet ds = new DataSet();
                // The client's email from clientes_admin goes into vemailto, while the message
                // itself is addressed from fromemail to toemail.
                ds = milibreria.traedataset("select * from clientes_admin where nocli=" + milibreria.retornaentero(cbocliente.SelectedValue.ToString()) + " and usuario='" + textosql(milibreria.Usuario) + "'", "clientes_admin");
                i = ds.Tables["clientes_admin"].Rows.Count;
                vemailto = ds.Tables["clientes_admin"].Rows[0]["email"].ToString();


                System.Net.Mail.MailMessage mMailMessage = new System.Net.Mail.MailMessage();
                mMailMessage.From = new System.Net.Mail.MailAddress(fromemail.Text);
                mMailMessage.To.Add(toemail.Text);
                // Copies always go to a fixed billing address and to the sender; copiaemail is
                // added only when it is not empty.
                mMailMessage.CC.Add("facturacion@soporte.example");
                mMailMessage.CC.Add(fromemail.Text);
                if (copiaemail.Text != "")
                    mMailMessage.CC.Add(copiaemail.Text);
                mMailMessage.Subject = "Factura electronica " + factura.Text;
                mMailMessage.Attachments.Add(new System.Net.Mail.Attachment( narchivo));
                // sdirxml creada arriba 
                if ((File.Exists(sdirxml) == false))
                {
                    System.Windows.Forms.MessageBox.Show("No existen datos para enviar email XML..." + sdirxml);
                }
                else
                {
                    mMailMessage.Attachments.Add(new System.Net.Mail.Attachment(sdirxml));
                    string sagrega = "";
                    // One specific user gets deposit instructions in the body; every other user
                    // gets none.
                    if (milibreria.Usuario == "CLIENTE01")
                        sagrega = "Favor de hacer su deposito o transferencia a Transportes Ejemplo SA de CV en Scotiabank \n\n " +
                            "Cuenta 00000000000 Clabe 000000000000000000 \n\nMuchas gracias ";
                    else
                        sagrega = "";
                    // The timestamp is the local clock, formatted day/month/year with 24-hour
                    // time.
                    mMailMessage.Body = "\n\nFecha y hora GMT: " + System.String.Format("{0:dd/MM/yyyy HH:mm:ss}", DateTime.Now)
                        + " \n\n" + sagrega + "\n\n Factura enviada por " + milibreria.EmpresaEnUso + "\n\n Anexo a este email encontrara 2 archivos, su factura en pdf y su comprobante fiscal XML \n\n" +
                        "Agradecemos su preferencia y esperamos contar con usted nuevamente \n \n" +
                        "AVISO DE PRIVACIDAD " +
                        "Hago constar que he leído, conozco y entiendo los fines y alcances del aviso de privacidad con que " + milibreria.EmpresaEnUso +
                        " cuenta para la relación con sus clientes, por lo que otorgo mi total consentimiento para que lleve a cabo el tratamiento incluyendo, " +
                        "en su caso, la divulgación de mis datos personales, en los términos de dicho aviso de privacidad; siendo mi derecho y obligación contactar " +
                        "al departamento de datos personales para cualquier aclaración y consulta del presente aviso de privacidad. Así mismo manifiesto que el servicio, " +
                        "contrato, convenio, oficio o formato firmado que celebre o tenga celebrado con " + milibreria.EmpresaEnUso +
                        " se tenga como signo inequívoco del consentimiento expreso que he dado para que la empresa mencionada lleve a cabo el tratamiento de mis datos " +
                        "personales en los términos de su aviso de privacidad.";
                    mMailMessage.IsBodyHtml = false;
                    mMailMessage.Priority = MailPriority.Normal;

                    // SMTP settings come from milibreria. SSL is on only when EnableSsl is exactly
                    // "SI", and the port is parsed from usosmtp as a 16-bit integer.
                    SmtpClient mSmtpClient = new SmtpClient();
                    mSmtpClient.Host = milibreria.Myhost;
                    mSmtpClient.Credentials = new System.Net.NetworkCredential(milibreria.emailsmtp, milibreria.pwdsmtp);
                    mSmtpClient.EnableSsl = milibreria.EnableSsl == "SI";
                    mSmtpClient.Port =Convert.ToInt16(usosmtp.Text);

                    // A send failure is caught and shown with the company name and PDF path; there
                    // is no retry.
                    try
                        {
                        mSmtpClient.Send(mMailMessage);
                        System.Windows.Forms.MessageBox.Show("Mensaje enviado satisfactoriamente");
					}

                    catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show("ERROR: " + ex.Message + " " + milibreria.EmpresaEnUso + " " + narchivo);
                        }
                }
            }
        }
        private void lansaemail()
        {



            // Checks run in order: port not zero, recipient present, invoice selected, XML already
            // on disk. otroemail runs only after all of them pass, and it also needs the PDF.
            if (milibreria.retornanumero(usosmtp.Text) == 0)
            {
                System.Windows.Forms.MessageBox.Show("Cuidado el puero de uso tiene que ser diferente a 0, dentro de los permitidos son el 25 o 587");
            }
            else
            {
                if (toemail.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("CUidado no tienes el email destino.");
                }
                else
                {
                    if(factura.Text =="")
                    {
                        System.Windows.Forms.MessageBox.Show("Cuidado primero selecciona la factura para poder enviar por email.");
                        return;
                    }
                    string sdirxml = directorio + "\\" + milibreria.SerieEmpresa + String.Format("{0:000000}", Convert.ToInt32(factura.Text)) + ".xml";
                    if (File.Exists(sdirxml) == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Cuidado el archivo xml no ha sido formado primero selecciona la factura y posterior oprime el " +
											"boton CREAR CFDI");
                        return;
                    }
                    Application.DoEvents();
                    otroemail();

                }
            }
        }
        /// <summary>
        /// Each early exit of the stamp handler uses this. It re-enables groupBox5, which the
        /// handler disabled first, then shows the reason.
        /// </summary>
        private void backall(string texto)
		{
            groupBox5.Enabled = true;
            System.Windows.Forms.MessageBox.Show(texto);
		}
        private void timbrarToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            groupBox3.Visible = true;
            groupBox5.Enabled = false;
            // Nothing happens unless the user confirms. Each check below stops with backall's
            // message: method chosen, payment form and currency filled, at least one stamp left in
            // timbres, UUID empty or "NO TIMBRADO", and an invoice selected.
            DialogResult resp = System.Windows.Forms.MessageBox.Show("Estas seguro de ejecutar la generacion del CFDI?", "CUIDADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (resp == System.Windows.Forms.DialogResult.Yes)
			{
				if (metodo.SelectedValue == null)
                {
                    backall("para timbrar es necesario seleccionar el metodo");
                    return;
				}
                if (metodo.Text == "")
                {
                    backall("para timbrar es necesario seleccionar el metodo");
                    return;
				}
                if (formapago.Text == "")
				{
					backall("para timbrar es necesario seleccionar la forma de pago");
                    return;
				}
                if (moneda.Text == "")
                {
                    backall("para timbrar es necesario seleccionar la moneda");
                    return;
				}
				// primero verifica que tenga timbres
				double entimbmes_hasta = milibreria.retornanumero(timbres.Text);
				if(entimbmes_hasta <= 0)
                {
                    backall("Cuidado no puedes timbrar, se agotaron tus timbres, requieres de adquirir mas. ");
                    return;
				}
                if (UUID.Text != "NO TIMBRADO" && UUID.Text != "")
                {
                    backall("Cuidado este pedido ya fue timbrado.");
                    return;
				}
                if (factura.Text == "")
                {
                    backall("Cuidado primero selecciona la factura antes de timbrar.");
                    return;
                }
                // The form and this menu item are disabled, and a loader image shown, while
                // solocfdi runs on the UI thread.
                timbrarToolStripMenuItem.Enabled = false;
                ocupado.Image = test2.Properties.Resources.loader_white;
                ocupado.Refresh();
                this.Enabled = false;

                // fechafactura is today's date converted by checafechamex. In the update that
                // follows, the metodopago column gets formapago's selected value and formapago
                // gets metodo's; solocfdi reads those same columns back into Module1.MetodoDePago
                // and FormaDePago.
                String fechagraba = System.DateTime.Now.ToShortDateString();
                milibreria.checafechamex(fechagraba);
                fechagraba = milibreria.fechamex;
                // grabando datos en la base
                milibreria.actualiza("update pedidos set metodopago='" + textosql(formapago.SelectedValue.ToString()) + "', formapago='" + textosql(metodo.SelectedValue.ToString()) +"'" +
                    ",moneda='" + textosql(moneda.Text) + "',fechafactura='" + fechagraba +
                    "',factshcp='" + textosql(cboterminal.Text) + "' where usuario='" + textosql(milibreria.Usuario) + "' and nofactura=" + milibreria.retornaentero(factura.Text), "pedidos");
                Application.DoEvents();
                // solocfdi runs after these Module1 values are assigned.
                Module1.CVO = milibreria.QCVO;
                Module1.queserie = metodo.SelectedValue.ToString();

                Module1.CadenaEmpresa = milibreria.DirDatos;
                // factura electronica
                solocfdi();
            
                ocupado.Image = test2.Properties.Resources.HAPPY;
                ocupado.Refresh();
                this.Enabled = true;
            }
            groupBox5.Enabled = true;
        }
        private void timbreToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
			// Resends the invoice email through the same checks as after stamping.
			lansaemail();
        }
        private void pago2_Leave(object sender, System.EventArgs e)
        {
            // A positive second payment shows the second method and last-four fields, cleared for
            // input. A zero or unreadable amount resets the field to "0" and hides them.
            if (milibreria.retornanumero(pago2.Text) > 0)
            {
                metodo2.Text = "";
                metodo2.Visible = true;
                label11.Visible = true;
                lastfour2.Visible = true;
                lastfour2.Text = "";
            }
            else
            {
                pago2.Text = "0";
                metodo2.Text = "";
                label11.Visible = false;
                lastfour2.Visible = false;
                lastfour2.Text = "";
            }
            getvalor();
        }
        private void grabarToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // preciocambiado is cleared only after readpto returns.
            readpto();
            preciocambiado = false;
        }
        private void modificarServiciosToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Removes line nopartida (counted from 1) by copying each following row one place up.
            // For nopartida 3, row index 2 takes row 3's values, row 3 takes row 4's, and so on.
            // Zero or unreadable input does nothing.
            int i = milibreria.retornaentero(nopartida.Text);
            if (i > 0)
            {
                for (int j = i - 1; j < (gridpedido.Rows.Count - 1); j++)
                {
                    gridpedido.Rows[j].Cells["codigo"].Value = gridpedido.Rows[j + 1].Cells["codigo"].EditedFormattedValue.ToString();
                    gridpedido.Rows[j].Cells["precio"].Value = milibreria.retornanumero(gridpedido.Rows[j + 1].Cells["precio"].EditedFormattedValue.ToString());
                    gridpedido.Rows[j].Cells["cantidad"].Value = milibreria.retornanumero(gridpedido.Rows[j + 1].Cells["cantidad"].EditedFormattedValue.ToString());
                    gridpedido.Rows[j].Cells["descripcion"].Value = gridpedido.Rows[j + 1].Cells["descripcion"].EditedFormattedValue.ToString();
                    gridpedido.Rows[j].Cells["iva"].Value = milibreria.retornanumero(gridpedido.Rows[j + 1].Cells["iva"].EditedFormattedValue.ToString());
                    gridpedido.Rows[j].Cells["SubTotal"].Value = milibreria.retornanumero(gridpedido.Rows[j + 1].Cells["subtotal"].EditedFormattedValue.ToString());
                    gridpedido.Rows[j].Cells["Marca"].Value = milibreria.retornanumero(gridpedido.Rows[j + 1].Cells["marca"].EditedFormattedValue.ToString());
                    gridpedido.Rows[j].Cells["Idarticul"].Value = milibreria.retornanumero(gridpedido.Rows[j + 1].Cells["Idarticul"].EditedFormattedValue.ToString());
                    if (j == (gridpedido.Rows.Count - 1))
                    {
                        gridpedido.Rows[j].Cells["codigo"].Value = "";
                        gridpedido.Rows[j].Cells["precio"].Value = 0;
                        gridpedido.Rows[j].Cells["cantidad"].Value = 0;
                        gridpedido.Rows[j].Cells["descripcion"].Value = "";
                        gridpedido.Rows[j].Cells["iva"].Value = 0;
                        gridpedido.Rows[j].Cells["SubTotal"].Value = 0;
                        gridpedido.Rows[j].Cells["marca"].Value = "";
                        gridpedido.Rows[j].Cells["Idarticul"].Value = 0;
                    }
                }
                calculamatriz("");
            }
        }
        private void formaPagoYMonedaToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            groupBox4.Visible = true;
        }
        private void cancelarFacturaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only invoices without a UUID can be cancelled here. After confirmation, pedidos is
            // marked with tipo and timbrado 'C', and stock is returned only when milibreria.fexis
            // is true.
            if (UUID.Text != "")
            {
                System.Windows.Forms.MessageBox.Show("Cuidado no se puede cancelar una factura timbrada, favor cancelar en la opcion cancela timbrado.");
            }
            else
            {
                DialogResult resp = System.Windows.Forms.MessageBox.Show("Estas seguro de Cancelar la factura ?", "CUIDADO CANCELACION DE FACURA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (resp == System.Windows.Forms.DialogResult.Yes)
                {
                    if (milibreria.actualiza("update pedidos set tipo='C',timbrado='C' where nofactura=" + milibreria.retornaentero(factura.Text) + " and usuario='" + textosql(milibreria.Usuario) + "'", "pedidos") == true)
                    {
                        String narticulo = "";
                        String snocantidad = "";
                        String fecha = System.DateTime.Now.ToShortDateString();
                        double cantidad = 0;
                        double existencia = 0;
                        double costprom = 0;
                        DataTable dtx = new DataTable();
                        milibreria.checafechamex(fecha);
                        fecha = milibreria.fechamex;
                        if (milibreria.fexis == true)
                        {
                            string sidarti = "";
                            // For each grid line except the last, the newest kardex row for that
                            // article in the warehouse (ordered by fecha, then consecutivo) gives
                            // the running existencia and average cost. The cancelled quantity is
                            // added back: last existencia 7 plus cantidad 3 writes 10 to
                            // articul_almacen and a CAN kardex row. Articles with no kardex
                            // history are skipped.
                            for (int i = 0; i < gridpedido.Rows.Count - 1; i++)
                            {
                                narticulo = gridpedido.Rows[i].Cells["codigo"].FormattedValue.ToString();
                                snocantidad = gridpedido.Rows[i].Cells["cantidad"].FormattedValue.ToString();
                                cantidad = milibreria.retornanumero(snocantidad);
                                sidarti = gridpedido.Rows[i].Cells["idarticul"].EditedFormattedValue.ToString();

                                dtx = milibreria.readdataset("select * from movimiento_articul  where idarticul=" + milibreria.retornaentero(sidarti) + " and usuario='" + textosql(milibreria.Usuario) + "' and almacen='" + textosql(milibreria.NickAlmacen) + "' order by fecha,consecutivo", "articul_almacen");
                                if (dtx.Rows.Count > 0)
                                {
                                    cantidad = cantidad + milibreria.retornanumero(dtx.Rows[dtx.Rows.Count - 1]["existencia"].ToString());
                                    costprom = milibreria.retornanumero(dtx.Rows[dtx.Rows.Count - 1]["costprom"].ToString());
                                    // A failed stock update skips the kardex insert for that line,
                                    // and insertaregistro counts as failed unless it returns "OK".
                                    // Either failure only shows a message, and the loop goes on.
                                    if (milibreria.actualiza("update articul_almacen set existencia=" + cantidad.ToString() + " where idarticul=" + milibreria.retornaentero(sidarti) + " and usuario='" + textosql(milibreria.Usuario) + "' and almacen='" + textosql(milibreria.NickAlmacen) + "'", "articul_almacen") != true)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Cuidado no fue actualizada el almacen por algun error ");
                                    }
                                    else
                                    {
                                        if (milibreria.insertaregistro("insert into movimiento_articul(idarticul,descripcion,cantidad,almacen," +
                                            "fecha,movi,usuario,existencia,costprom) values ('" + textosql(sidarti) + "','" + textosql(gridpedido.Rows[i].Cells["descripcion"].FormattedValue.ToString()) +
                                            "'," + milibreria.retornanumero(snocantidad).ToString() + ",'" + textosql(milibreria.NickAlmacen) + "','" + fecha + "','CAN','" + textosql(milibreria.Usuario) + "'," + cantidad.ToString() + "," + costprom.ToString() + ")") != "OK")
                                        {
                                            System.Windows.Forms.MessageBox.Show("Cuidado no se almaceno en el kardex");
                                        }
                                    }
                                }
                            }
                            MessageBox.Show("Funcion terminada...");
                        }
                    }
                    else
                    {
                        MessageBox.Show("no fue posible cancelar la factura");
                    }
                }
            }
        }
        private void cancelarTimbreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string clave = "";
            // A password matching milibreria.pwdcancelatimbre reveals groupBox1; a wrong password
            // or a cancelled prompt does nothing.
            if (milibreria.InputBox("PASSWORD", "para cancelar un timbre !!!!", ref clave, true) == System.Windows.Forms.DialogResult.OK)
            {
                if (clave == milibreria.pwdcancelatimbre)
                {
                    groupBox1.Visible = true;
                }
            }
        }
    }
}
