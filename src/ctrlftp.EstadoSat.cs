/*
 * Checks an invoice's status with a remote cancellation service and reads the answer, posts
 * accounting entries (one header row and several numbered detail rows) for invoices listed in
 * filesxml, fills in the rfc column from a spreadsheet or from a per-user provider table, copies
 * filesxml rows in from a second connection, lists grid rows whose uuid appears in employee
 * history tables, and deletes one filesxml row by id. The steps share form fields. descomponexml
 * or LeerDatosdelxml runs first, and TotalFactura, SubtotalFactura, EmisorUUID and the tax lists
 * are read after it. Every date string goes through milibreria.checafechamex, and the converted
 * text is read back from milibreria.fechamex right after each call.
 */
using Chilkat;
using Ionic.Zip;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using test2.Properties;
using Excel = Microsoft.Office.Interop.Excel;
namespace test2
{
    public partial class ctrlftp : Form
    {
        /// <summary>
        /// Reads XmlRespuesta as a stream and copies three status elements into form fields.
        /// CodigoDeRespuesta is cleared first, so callers can tell from an empty string that no
        /// status element was found. EsCancelableCfdiSAT and EstadoCfdiSAT are not cleared and keep
        /// earlier values when their elements are absent.
        /// </summary>
        private void LeerRespuestaEstadoCfdiSat()
        {
            CodigoDeRespuesta = "";
            XmlTextReader xmlTextReader = null;
            // The reader parses OuterXml, the serialized form of the already loaded document, so
            // it sees the same content that LoadXml accepted.
            xmlTextReader = new XmlTextReader(new StringReader(XmlRespuesta.OuterXml));
            // With DTD processing prohibited, a response that carries a DOCTYPE makes Read throw
            // an XmlException instead of being parsed.
            xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
            xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
            while (xmlTextReader.Read())
            {
                XmlNodeType nodeType;
                XmlNodeType xmlNodeType = (nodeType = xmlTextReader.NodeType);
                if (nodeType == XmlNodeType.Element)
                {
                    // The match is on the qualified name, prefix included, so an element is found
                    // only when the response uses exactly the ns1 prefix.
                    if (xmlTextReader.Name == "ns1:CodigoEstatus")
                    {
                        // ReadElementString returns the element's text and moves the reader past
                        // its end tag. It throws if the element holds child elements.
                        CodigoDeRespuesta = xmlTextReader.ReadElementString();
                    }
                    else if (xmlTextReader.Name == "ns1:EsCancelable")
                    {
                        EsCancelableCfdiSAT = xmlTextReader.ReadElementString();
                    }
                    else if (xmlTextReader.Name == "ns1:Estado")
                    {
                        EstadoCfdiSAT = xmlTextReader.ReadElementString();
                    }
                }
            }
        }



        /// <summary>
        /// Parses the XML file named in larchivo, sends its issuer RFC, the own RFC, the total and
        /// the UUID to the status service, and shows the parsed status. descomponexml has to run
        /// before the call, because the call arguments are taken from the fields read after it.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            test2.SifeiCancelacionCfdi332018Produccion.Cancelacion cancelacion = new test2.SifeiCancelacionCfdi332018Produccion.Cancelacion();
            descomponexml(larchivo.Text);
           // TotalFactura is turned into text with the current culture's number format before it
           // is sent.
           string rsp= cancelacion.consultaSATCFDI(Seguridad.DesEncriptar(milibreria.userpacs), "PAC_PASSWORD_PLACEHOLDER", "PAC_EQUIPMENT_ID_PLACEHOLDER", EmisorRfc, milibreria.MiRFC, TotalFactura.ToString(), EmisorUUID);
         
            // LoadXml throws when the reply is not well-formed XML. Nothing here catches that, so
            // the exception leaves the click handler.
            XmlRespuesta.LoadXml(rsp);
            LeerRespuestaEstadoCfdiSat();

            // A message appears only when a status code was found. Otherwise the click ends
            // silently.
            if (CodigoDeRespuesta != "")
            {
                MessageBox.Show("                                     Estado : " + EstadoCfdiSAT + Environment.NewLine + "                       CodigoEstatus : " + CodigoDeRespuesta + Environment.NewLine + "Tipo de cancelacion posible : " + EsCancelableCfdiSAT);
            }

        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
            }
        }
        /// <summary>
        /// Posts provisioning entries in batch. The user gives a password, a scope (all invoices in
        /// the date range, or one uuid) and a period. Then two passes run over the selected
        /// filesxml rows.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            string clave = "";
            if (milibreria.InputBox("Password", "cual es la password para eliminar?", ref clave, true) == DialogResult.OK)
            {
                // The entered text must equal this literal exactly. A wrong text or a cancelled
                // dialog ends the handler before anything is read.
                if (clave!="Deleted")
                {
                    MessageBox.Show("Password incorrecto..");
                    return;
                }
            }
            else return;

            string cadena = "";
            string text1 = fechini.Text;
            milibreria.checafechamex(text1);
            text1 = milibreria.fechamex;
            string text2 = fechfin.Text;
            milibreria.checafechamex(text2);
            text2 = milibreria.fechamex;
            DataTable provfin = new DataTable();
            DataTable ordencompra = new DataTable();
            DataTable provfin2 = new DataTable();
            // The provider table name is built per user, for example prov_ followed by the value
            // of milibreria.Usuario.
            string nick="prov_"+milibreria.Usuario;

            string rfcprov = "";
            string dir = "";
            string file = "";
            if (milibreria.InputBox("Cuidado", "T=Todas U=Una ?", ref clave, false) == DialogResult.OK)
            {
                // T selects server-stored invoices whose fechafac lies between the two converted
                // dates. If the answer is neither T nor U, or the uuid prompt is cancelled, cadena
                // stays empty.
                if (clave == "T")
                {
                    cadena = "select * from filesxml where (fechafac between '" + text1 + "' and '" + text2 + "') and ruta='Server'";
                }
                if (clave == "U")
                {
                    // The default shown in the uuid prompt is 0. Apostrophes in the typed uuid are
                    // doubled before it goes into the query.
                    clave = "0";
                    if (milibreria.InputBox("Cuidado", "Dame el uuid agregar a la poliza", ref clave, false) == DialogResult.OK)
                    {
                        cadena = "select * from filesxml where uuid='" + clave.Replace("'", "''") + "'";
                    }
                }

            }
            else return;
            // The period defaults to 01 and becomes the last folder segment of the XML path. The
            // dialog result is not checked, so whatever periodo holds afterwards is used.
            string periodo = "01";
            if (milibreria.InputBox("Cuidado", "Dame el Periodo", ref periodo, false) == DialogResult.OK)
            {

            }

            provfin = milibreria.readdataset(cadena, "filesxml");
            // First pass: rows with an empty rfc are looked up in the provider table by supplier
            // name, and the first match's rfc is written to filesxml. Only the database changes.
            // The rows in provfin keep their original rfc values for the second pass.
            for (int i = 0; i < provfin.Rows.Count; i++)
            {
                if (provfin.Rows[i]["rfc"].ToString().Length == 0)
                {
                    provfin2 = milibreria.readdataset("select * from "+nick+" where nombre='" + provfin.Rows[i]["proveedor_cliente"].ToString() + "'",nick);
                    if (provfin2.Rows.Count > 0)
                    {
                        milibreria.actualiza("update filesxml set rfc='" + provfin2.Rows[0]["rfc"].ToString() + "' where id=" + provfin.Rows[i]["id"].ToString(), "filesxml");
                    }
                    else
                    {
                    }
                }
            }

            // Second pass: an entry is posted only when the rfc matches a provider, the period
            // folder exists, a file named after the uuid with .xml exists there, and orden_compra
            // holds a row with the same uuid.
            for (int j = 0; j < provfin.Rows.Count; j++)
            {

                provfin2 = milibreria.readdataset("select * from "+nick+" where rfc='" + provfin.Rows[j]["rfc"].ToString() + "'",nick);
                if (provfin2.Rows.Count > 0)
                {
                    rfcprov = provfin2.Rows[0]["rfc"].ToString();
                    // The folder is a fixed base path plus the period, so periodo 03 gives a
                    // folder ending in \03.
                    dir = "c:\\Buzon\\AAA010101AAA\\recibidos\\2021\\" + periodo;
                    if (Directory.Exists(dir))
                    {
                        file = dir + "\\" + provfin.Rows[j]["uuid"].ToString() + ".xml";
                        if (File.Exists(file))
                        {
                            ordencompra = milibreria.readdataset("select * from orden_compra where uuid='" + provfin.Rows[j]["uuid"].ToString() + "'", "orden_compra");
                           
                            if (ordencompra.Rows.Count>0)
                            {
                                // LeerDatosdelxml must run before findcxp, because findcxp takes
                                // the totals and the tax lists from form fields filled after this
                                // call.
                                LeerDatosdelxml(file);

                                findcxp(provfin.Rows[j], provfin2, ordencompra);
                            }

                        }

                    }
                }

            }


        }
        /// <summary>
        /// Writes one journal entry for one invoice. A header row is inserted first and returns
        /// nopoliza. Detail rows then follow, numbered by ii: the supplier credit, the transferred
        /// tax debit, the retained tax credit, the isrFactura credit and the expense debit. Any
        /// insert that does not return OK shows a message and stops, and the rows already written
        /// stay in place.
        /// </summary>
        private void findcxp(DataRow dtoc,DataTable dtprov,DataTable laordenc)
        {
            // The busy image is shown here and is swapped back only at the end of a complete run.
            // An early return leaves it showing.
            ocupado.Image = Resources.loader_white;
            ocupado.Refresh();
            DataTable rs = new DataTable();
            string nopoliza;
            string cdate = DateTime.Now.ToShortDateString();
            milibreria.checafechamex(cdate);
            cdate = milibreria.fechamex;

            double monto = 0;
            string serieinterno = "";

            string nopedido = "";
            string cuentaorden = "";
            DataTable ordenc = new DataTable();
            // The order is reloaded by the nopedido of the first matching row, limited to the
            // current user. If none is found, nopedido and cuentaorden stay empty.
            ordenc = milibreria.readdataset("select * from orden_compra where nopedido=" + laordenc.Rows[0]["nopedido"].ToString() + " and usuario='" + milibreria.Usuario + "'", "orden_compra");
            if (ordenc.Rows.Count > 0)
            {
                nopedido = ordenc.Rows[0]["nopedido"].ToString();
                cuentaorden = ordenc.Rows[0]["cuenta"].ToString();
            }

            NumeroFactura = dtoc["factura"].ToString();

            EmisorUUID = dtoc["uuid"].ToString();

            string seriexml = dtoc["serie"].ToString();

            FechaEmision = dtoc["fechafac"].ToString();
            milibreria.checafechamex(FechaEmision);
            FechaEmision = milibreria.fechamex;

            double iva = 0;
            double iva2 = 0;
            double iva3 = 0;
            // Each tax amount is the last element of its list. For example, ivaFacturaTraslado
            // holding 16 and then 160 gives iva3 = 160. An empty list gives 0.
            if (ivaFacturaTraslado.Count > 0)
            {
                iva3 = milibreria.retornanumero(ivaFacturaTraslado[ivaFacturaTraslado.Count - 1].ToString());
            }
            else
                iva3 = 0;

            if (ivaFacturaRet.Count > 0)
                iva = milibreria.retornanumero(ivaFacturaRet[ivaFacturaRet.Count - 1].ToString());
            else
                iva = 0;



            // iva2 is read from isrFactura and posts the ISRHon line further down.
            if (isrFactura.Count > 0)
                iva2 = milibreria.retornanumero(isrFactura[isrFactura.Count - 1].ToString());
            else
                iva2 = 0;

            
            monto =milibreria.retornanumero( dtoc["monto"].ToString());


            // The header carries TotalFactura as both debe and haber. The number it returns goes
            // into every detail row of this entry.
            nopoliza = milibreria.insertaregistroconsecutivo("Insert into polhd_EVNOBEX(referencia,fecha,comentario,debe,haber,tipo,usuario) Values ('Provision','" + FechaEmision + "','Prov WEB FAC:" + NumeroFactura + "'," + TotalFactura.ToString() + "," + TotalFactura.ToString() + ",'D','EVNOBEX')");
            // ii numbers the detail rows. The supplier line below writes a fixed id of 1 and does
            // not use ii.
            int ii = 1;



            rs = new DataTable();
            rs = milibreria.readdataset("select * from nom_conceptos where clave='Proveedores' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");

            DataTable catal = new DataTable();

            // The supplier line is written only when a Proveedores concept exists. Without it, no
            // credit line for the total is posted.
            if (rs.Rows.Count > 0)
            {
                string elcta = rs.Rows[0]["cuenta"].ToString();

                // The account is the first four characters of the concept account, then noprov
                // padded to four digits, then -000. For example, 2101 and noprov 37 give
                // 2101-0037-000. A shorter account makes Substring throw, and a non-numeric noprov
                // makes Convert.ToInt32 throw.
                elcta = rs.Rows[0]["cuenta"].ToString().Substring(0, 4) + "-" + String.Format("{0:0000}", Convert.ToInt32(dtprov.Rows[0]["noprov"].ToString())) + "-000";

                if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,agencia) values(" + nopoliza + ",'Prov WEB','" + elcta + "',0," + TotalFactura.ToString() + ",'" + FechaEmision + "','" + dtoc["proveedor_cliente"].ToString() + "','" + milibreria.Usuario + "',1,'Acreedora','" + NumeroFactura + "','" + dtoc["uuid"].ToString() + "','Provee','" + dtprov.Rows[0]["noprov"].ToString() + "','" + dtoc["proveedor_cliente"].ToString() + "'," + NumeroFactura + ",'MXN','" + seriexml + "',0,1," + iva3.ToString() + ",1,1,'','" + FechaEmision + "',0,0,0,'','" + nopedido + "')") != "OK")
                {
                    MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                    return;
                }

                ii = ii + 1;

            }

            catal = new DataTable();
            // The transferred tax line is posted only when iva3 is non-zero and the IVA 16%
            // concept exists. Its account must also exist in catalogo, or the entry stops here.
            if (iva3 != 0)
            {
                rs = milibreria.readdataset("select * from nom_conceptos where clave='IVA 16%' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                if (rs.Rows.Count > 0)
                {
                    catal = milibreria.readdataset("select * from catalogo where cuenta='" + rs.Rows[0]["cuenta"].ToString() + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                    if (catal.Rows.Count == 0)
                    {
                        MessageBox.Show("Cuidado la cuenta IVA 16% no esta declarada en el catalogo de cuentas");
                        return;
                    }

                    if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,agencia) values(" + nopoliza + ",'Prov WEB','" + rs.Rows[0]["cuenta"].ToString() + "'," + iva3.ToString() + ",0,'" + FechaEmision + "','" + catal.Rows[0]["descripcion"].ToString() + "','" + milibreria.Usuario + "'," + ii.ToString() + ",'Acreedora','" + NumeroFactura + "','" + EmisorUUID + "','Impuesto','" + dtprov.Rows[0]["noprov"].ToString() + "','" + dtoc["proveedor_cliente"].ToString() + "'," + NumeroFactura + ",'MXN','" + seriexml + "',0," + 0.ToString() + "," + iva3.ToString() + ",0,'','','" + FechaEmision + "',0,0,0,'','" + nopedido + "')") != "OK")
                    {
                        MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                        return;
                    }

                    // ii goes up by two here, so the next line's id skips one. For example, after
                    // id 2 the next id is 4.
                    ii = ii + 1;
                    ii = ii + 1;
                }
            }

            // The retained tax line is a credit for iva and needs the IVA Hon concept and its
            // catalogo account.
            if (iva != 0)
            {
                rs = milibreria.readdataset("select * from nom_conceptos where clave='IVA Hon' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                if (rs.Rows.Count > 0)
                {
                    catal = milibreria.readdataset("select * from catalogo where cuenta='" + rs.Rows[0]["cuenta"].ToString() + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                    if (catal.Rows.Count == 0)
                    {
                        MessageBox.Show("Cuidado la cuenta IVA Hon no esta declarada en el catalogo de cuentas");
                        return;
                    }
                    if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,agencia) values(" + nopoliza + ",'Prov WEB','" + rs.Rows[0]["cuenta"].ToString() + "',0," + iva.ToString() + ",'" + FechaEmision + "','" + catal.Rows[0]["descripcion"].ToString() + "','" + milibreria.Usuario + "'," + ii.ToString() + ",'Acreedora','" + NumeroFactura + "','" + EmisorUUID + "','Impuesto','" + dtprov.Rows[0]["noprov"].ToString() + "','" + dtoc["proveedor_cliente"].ToString() + "'," + NumeroFactura + ",'MXN','" + seriexml + "',0,1," + iva.ToString() + ",0,'','','" + FechaEmision + "',0,0,0,'','" + nopedido + "')") != "OK")
                    {
                        MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                        return;
                    }

                    ii = ii + 1;
                }
            }

            if (iva2 != 0)
            {
                rs = milibreria.readdataset("select * from nom_conceptos where clave='ISRHon' and usuario='" + milibreria.Usuario + "'", "nom_conceptos");
                if (rs.Rows.Count > 0)
                {
                    catal = milibreria.readdataset("select * from catalogo where cuenta='" + rs.Rows[0]["cuenta"].ToString() + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
                    if (catal.Rows.Count == 0)
                    {
                        MessageBox.Show("Cuidado la cuenta ISRHon no esta declarada en el catalogo de cuentas");
                        return;
                    }
                    // This line writes the fixed literal into the usuario column instead of
                    // milibreria.Usuario.
                    if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,agencia) values(" + nopoliza + ",'Prov WEB','" + rs.Rows[0]["cuenta"].ToString() + "',0," + iva2.ToString() + ",'" + FechaEmision + "','" + catal.Rows[0]["descripcion"].ToString() + "','EVNOBEX'," + ii.ToString() + ",'Acreedora','" + NumeroFactura + "','" + EmisorUUID + "','Impuesto','" + dtprov.Rows[0]["noprov"].ToString() + "','" + dtoc["proveedor_cliente"].ToString() + "'," + NumeroFactura + ",'MXN','" + seriexml + "',0,1," + iva2.ToString() + ",0,'','','" + FechaEmision + "',0,0,0,'','" + nopedido + "')") != "OK")
                    {
                        MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                        return;
                    }
                    ii = ii + 1;
                }
            }

            // The expense debit is SubtotalFactura. catal is not reassigned between the two checks
            // below, so exactly one of them runs. With SubtotalFactura 1000, iva3 160 and
            // TotalFactura 1160, the debits of 1000 and 160 match the 1160 credit.
            catal = milibreria.readdataset("select * from catalogo where cuenta='" + cuentaorden + "' and usuario='" + milibreria.Usuario + "'", "catalogo");
            if (catal.Rows.Count == 0)
            {
                // When the order's account is not in catalogo (or cuentaorden is empty), a fixed
                // fallback account with a fixed description is used.
                if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,agencia) values(" + nopoliza + ",'Prov WEB','5601-0200-000'," + SubtotalFactura.ToString() + ",0,'" + FechaEmision + "','Gastos Por Sistema','" + milibreria.Usuario + "'," + ii.ToString() + ",'Deudora','" + NumeroFactura + "','" + EmisorUUID + "','Impuesto','" + dtprov.Rows[0]["noprov"].ToString() + "','" + dtoc["proveedor_cliente"].ToString() + "'," + NumeroFactura + ",'MXN','" + seriexml + "',0,1," + SubtotalFactura.ToString() + ",0,'','','" + FechaEmision + "',0,0,0,'','" + nopedido + "')") != "OK")
                {
                    MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                    return;
                }

                ii = ii + 1;
            }

            if (catal.Rows.Count > 0)
            {
                if (milibreria.insertaregistro("Insert into poliza_itemIII(nopoliza,referencia,cuenta,debe,haber,fecha,desccta,usuario,id,tipocta,beneficiario,uuid,nick,noprov,proveedor,nofactura,moneda,serie,pago,paridad,iva,totparidad,cxp,descripcion,fechafac,iva16,iva0,ivaex,uuid2,agencia) values(" + nopoliza + ",'Prov WEB','" + catal.Rows[0]["cuenta"].ToString() + "'," + SubtotalFactura.ToString() + ",0,'" + FechaEmision + "','" + catal.Rows[0]["descripcion"].ToString() + "','" + milibreria.Usuario + "'," + ii.ToString() + ",'Deudora','" + NumeroFactura + "','" + EmisorUUID + "','Impuesto','" + dtprov.Rows[0]["noprov"].ToString() + "','" + dtoc["proveedor_cliente"].ToString() + "'," + NumeroFactura + ",'MXN','" + seriexml + "',0,1," + SubtotalFactura.ToString() + ",0,'','','" + FechaEmision + "',0,0,0,'','" + nopedido + "')") != "OK")
                {
                    MessageBox.Show("cuidado no se almaceno informacion a la poliza, favor de verificar...o reenviar");
                    return;
                }

                ii = ii + 1;
            }

            ocupado.Image = Resources.HAPPY;
            ocupado.Refresh();

        }
        /// <summary>
        /// Updates filesxml.rfc from a spreadsheet. Sheet 1 is read from row 2, taking the rfc from
        /// column 1 and the uuid from column 8. Only rows whose rfc equals one of two fixed values,
        /// and whose uuid already exists in filesxml, are updated.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Filter = "XLSX|*.xlsx";
            dlgOpen.Multiselect = false;
            // The dialog result is not checked. On cancel, SafeFileNames is empty, so the loop is
            // skipped and only the final message appears.
            dlgOpen.ShowDialog();
            string fillis;
            DataTable QueryDs = new DataTable();
            foreach (var fileName in dlgOpen.SafeFileNames)
            {
                // Multiselect is off, so the loop runs at most once and FileNames[0] is the chosen
                // file.
                fillis = dlgOpen.FileNames[0].ToString();
                if (fillis != null)
                {
                    Excel.Application oxcel = new Excel.Application();

                    Excel.Workbook libros = oxcel.Workbooks.Open(fillis);

                    Excel._Worksheet hojaactiva = libros.Sheets[1];
                    Excel.Range rango = hojaactiva.UsedRange;
                    string rfc = "";
                    string uuid = "";

                    for (int i = 2; i <= rango.Rows.Count; i++)
                    {
                        // An empty cell gives a null Value2, and Convert.ToString turns that into
                        // an empty string, so the Replace calls below do not meet a null.
                        rfc = Convert.ToString((object)rango.Cells[i, 1].Value2);
                        uuid = Convert.ToString((object)rango.Cells[i, 8].Value2);
                        if (rfc == "BBB010101BB1" || rfc== "CCC010101CC2")
                        { 
                        QueryDs = milibreria.readdataset("select * from filesxml where uuid='"+ uuid.Replace("'", "''") + "'", "filesxml");
                        if (QueryDs.Rows.Count>0)
                            {
                               milibreria.actualiza("update filesxml set rfc='"+rfc+"' where uuid='"+uuid.Replace("'", "''")+"'","filesxml");
                            }

                        }

                    }
                }
            }
            MessageBox.Show("Proceso terminado");
        }

        /// <summary>
        /// Copies filesxml rows, selected by a fixed usuario and date filter through a second
        /// connection string from AppSettings, into filesxml through milibreria. Each copy is
        /// stamped with milibreria.MiRFC and has its dates converted. The textbox must match a
        /// literal before anything runs.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {

            if (textBox4.Text == "ADMIN_PASSWORD_PLACEHOLDER")
            {
                SqlConnection myConnection;
                myConnection = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["contabilidad_2024"]);

                myConnection.Open();

                string unocstrdel = "select * from filesxml where usuario='AAA010101AAA' and fechafac>='01/01/2025'";
                SqlCommand mycommanddel = new SqlCommand(unocstrdel, myConnection);
                DataTable resultadox = new DataTable();
                // An error while reading is swallowed and leaves resultadox empty. The label then
                // shows 0 and the loop does nothing.
                try
                {
                    // DoEvents lets the form handle pending messages before the read may block it.
                    Application.DoEvents();
                    SqlDataReader rs = mycommanddel.ExecuteReader();
                    resultadox.Load(rs);
                    rs.Close();

                }
                catch (Exception er)
                {

                }
                label27.Text = resultadox.Rows.Count.ToString();
                label27.Refresh();

                string fechasx;
                string fechasx2;
                for (int i = 0; i < resultadox.Rows.Count; i++)
                {
                    fechasx = resultadox.Rows[i]["fechafac"].ToString();
                    fechasx2 = resultadox.Rows[i]["fechaup"].ToString();
                    milibreria.checafechamex(fechasx);
                    fechasx = milibreria.fechamex;
                    milibreria.checafechamex(fechasx2);
                    fechasx2 = milibreria.fechamex;



                    // monto is inserted unquoted, as a number. Every other value is inserted as
                    // quoted text.
                    if (milibreria.insertaregistro("insert into filesxml(nombrefile,proveedor_cliente,cheque,usuario,factura,ruta,uuid,"+
                        "fechafac,fechaup,monto,serie,tipo,rfc,tc,moneda) values('" + resultadox.Rows[i]["nombrefile"].ToString() + 
                        "','" + resultadox.Rows[i]["proveedor_cliente"].ToString() + "','" +resultadox.Rows[i]["cheque"].ToString() + "','" +
                        milibreria.MiRFC + "','" +resultadox.Rows[i]["factura"].ToString() + "','" + resultadox.Rows[i]["ruta"].ToString() + "','" + 
                        resultadox.Rows[i]["uuid"].ToString() + "','"+fechasx+ "','"+fechasx2 + "'," + resultadox.Rows[i]["monto"].ToString() + ",'" +
                        resultadox.Rows[i]["serie"].ToString() +"','"+ resultadox.Rows[i]["tipo"].ToString() + "','" + 
                        resultadox.Rows[i]["rfc"].ToString() +"','"+resultadox.Rows[i]["tc"].ToString()+"','"+resultadox.Rows[i]["moneda"].ToString()+"')") != "OK")
                    {
                        // A failed insert shows a message for that row, and the loop goes on with
                        // the next row.
                        MessageBox.Show("Cuidado el archivo no fue subido!");
                    }
                    // The counter shows the zero-based index, so after n rows it reads n-1.
                    contador.Text = i.ToString();
                    contador.Refresh(); 
                }

                
                myConnection.Close();
            }
            else
                MessageBox.Show("Cuidado no es el password");
        }

       
        /// <summary>
        /// Adds a row to dtadaerror for each grid uuid found in nom_empleados_historia or, failing
        /// that, in its backup table, and numbers the rows with ii. Grid rows supply only the file
        /// name (twice) and the factura. Every other column comes from form fields, which hold
        /// whatever the last parsed XML left there.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            string uuid="";
            DataTable empleado = new DataTable();
            int ii = 1;
            string cdate = DateTime.Now.ToShortDateString();
            // The loop stops before the grid's last row.
            for (int i = 0; i < Gridxml.Rows.Count - 1; i++)
            {
                uuid = Gridxml.Rows[i].Cells["uuid"].FormattedValue.ToString();
                empleado = milibreria.readdataset("select * from nom_empleados_historia where uuid='" + uuid + "'", "nom_empleados_historia");
                if (empleado.Rows.Count > 0)
                {
                   
                    dtadaerror.Rows.Add(ii, Gridxml.Rows[i].Cells["nombrefile"].FormattedValue.ToString(), Gridxml.Rows[i].Cells["nombrefile"].FormattedValue.ToString(), "", NumeroFactura, milibreria.Usuario, "N", TipodeComprobante, "", Gridxml.Rows[i].Cells["factura"].FormattedValue.ToString(), FechaEmision.ToString(),cdate.ToString(),  TotalFactura, milibreria.SerieXML, monedaxml, NombreReceptor,tipocambio, EmisorRfc);

                    ii++;
                    continue;
                }
                else
                {
                    empleado.Dispose();
                    empleado = milibreria.readdataset("select * from nom_empleados_historia_backup where uuid='" + uuid + "'", "nom_empleados_historia_backup");
                    if (empleado.Rows.Count > 0)
                    {
                        dtadaerror.Rows.Add(ii, Gridxml.Rows[i].Cells["nombrefile"].FormattedValue.ToString(), Gridxml.Rows[i].Cells["nombrefile"].FormattedValue.ToString(), "", NumeroFactura, milibreria.Usuario, "N", TipodeComprobante, "", Gridxml.Rows[i].Cells["factura"].FormattedValue.ToString(), FechaEmision.ToString(), cdate.ToString(), TotalFactura, milibreria.SerieXML, monedaxml, NombreReceptor, tipocambio, EmisorRfc);


                        ii++;
                        continue;
                    }
                }

            }
        }
        /// <summary>
        /// Deletes one filesxml row by id after the same password check used for batch posting.
        /// Only rows owned by milibreria.MiRFC can match.
        /// </summary>
        private void button16_Click_1(object sender, EventArgs e)
        {

            string clave = "";
            if (milibreria.InputBox("Password", "cual es la password para eliminar?", ref clave, true) == DialogResult.OK)
            {
                if (clave != "Deleted")
                {
                    MessageBox.Show("Password incorrecto..");
                    return;
                }
            }
            else return;

            string text1 = fechini.Text;
            milibreria.checafechamex(text1);
            text1 = milibreria.fechamex;
            string text2 = fechfin.Text;
            milibreria.checafechamex(text2);
            text2 = milibreria.fechamex;

            ocupado.Image = Resources.loader_white;
            ocupado.Refresh();
            long idren;
            // TryParse lets only a whole number reach the delete statement. For example, 12a is
            // rejected with a message.
            if (!long.TryParse(noren.Text.Trim(), out idren))
            {
                ocupado.Image = Resources.HAPPY;
                MessageBox.Show("Cuidado el id no es valido");
                return;
            }
            // The result of eliminadatos is not checked, so the success message shows even when no
            // row matched.
            milibreria.eliminadatos("delete filesxml where usuario='"+milibreria.MiRFC+"' and id=" + idren.ToString());
            ocupado.Image = Resources.HAPPY;
            MessageBox.Show("Informacion BORRADA...");
        }
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Disposes the designer's components container when called through Dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
