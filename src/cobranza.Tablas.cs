/*
 * Defines the column layouts of the form's working DataTables and clears them, and adds several
 * screen helpers for the billing and collections form. makedataingrid builds the columns of the
 * invoice, item, journal, payable, payment, transport-address and cancellation tables, plus tax
 * and concept tables held in Module1. It does this only once, guarded by usefirst, and empties the
 * rows on every call, so it must run before any code fills those tables. The other methods fill
 * the currency and client combos, list orders filtered by client, status and date range, create a
 * payments table in SQL Server when it is absent, total the payment grid into labels, cut doubles
 * to two decimals through their text form, and download a file over FTP into a local folder.
 */
#define UPDATEINSTANCE
using System;
using System.IO;
using Ionic.Zip;
using System.Text;

using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using ThoughtWorks.QRCode.Codec;
using System.Drawing.Imaging;




using System.Net;
using System.Net.Mail;

using Microsoft.Win32;
using rutinamodule1;
using Chilkat;

namespace test2
{
    public partial class cobranza : Form
    {

        #region Cancela
        /// <summary>
        /// Rows are cleared first and again at the end, and columns are added only on the first
        /// call. A second call therefore keeps each schema and leaves empty tables. Code that fills
        /// or reads these tables looks columns up by the names defined here, so renaming a column
        /// means changing those lookups too.
        /// </summary>
        private void makedataingrid()
        {
            // These Clear calls cover the tables that already have a schema on later calls. Clear
            // removes rows only and keeps the columns.
            dtInvoice.Clear();
            dtitems.Clear();
            dtpolizaarray.Clear();
            dtcxp.Clear();
            dataregistro.Clear();
            #region Datatable
            #region Carga definicion de los Datatable
            // DataColumnCollection.Add throws DuplicateNameException when a column name already
            // exists in the table. The flag therefore keeps the schema from being built twice. It
            // is set only after every table below has been defined.
            if (!usefirst)
            {
                #region Emitidas Datatable
                // The Module1 tables are reached through the type name, so they are shared members
                // rather than fields of this form. Every column in the retention, transfer and
                // concept tables is typed string, so amounts and rates are kept as text.
                rutinamodule1.Module1.dtretenciion.Columns.Add(new DataColumn("Folio", typeof(string)));
                rutinamodule1.Module1.dtretenciion.Columns.Add(new DataColumn("base", typeof(string)));
                rutinamodule1.Module1.dtretenciion.Columns.Add(new DataColumn("impuesto", typeof(string)));
                rutinamodule1.Module1.dtretenciion.Columns.Add(new DataColumn("tipofactor", typeof(string)));
                rutinamodule1.Module1.dtretenciion.Columns.Add(new DataColumn("tasaocuota", typeof(string)));
                rutinamodule1.Module1.dtretenciion.Columns.Add(new DataColumn("importe", typeof(string)));
                rutinamodule1.Module1.dtretenciion.Columns.Add(new DataColumn("UUID", typeof(string)));
                // Clear right after defining the columns empties any rows the shared table might
                // already hold. The structure just added stays in place.
                rutinamodule1.Module1.dtretenciion.Clear();

                // The transfer-tax table uses the same seven columns as the retention table above,
                // so rows of both can be filled by the same kind of code.
                rutinamodule1.Module1.dttraslado.Columns.Add(new DataColumn("Folio", typeof(string)));
                rutinamodule1.Module1.dttraslado.Columns.Add(new DataColumn("base", typeof(string)));
                rutinamodule1.Module1.dttraslado.Columns.Add(new DataColumn("impuesto", typeof(string)));
                rutinamodule1.Module1.dttraslado.Columns.Add(new DataColumn("tipofactor", typeof(string)));
                rutinamodule1.Module1.dttraslado.Columns.Add(new DataColumn("tasaocuota", typeof(string)));
                rutinamodule1.Module1.dttraslado.Columns.Add(new DataColumn("importe", typeof(string)));
                rutinamodule1.Module1.dttraslado.Columns.Add(new DataColumn("UUID", typeof(string)));
                rutinamodule1.Module1.dttraslado.Clear();

                rutinamodule1.Module1.dtconcepto.Columns.Add(new DataColumn("ClaveProdServ", typeof(string)));
                rutinamodule1.Module1.dtconcepto.Columns.Add(new DataColumn("ClaveUnidad", typeof(string)));
                rutinamodule1.Module1.dtconcepto.Columns.Add(new DataColumn("Cantidad", typeof(string)));
                rutinamodule1.Module1.dtconcepto.Columns.Add(new DataColumn("Unidad", typeof(string)));
                rutinamodule1.Module1.dtconcepto.Columns.Add(new DataColumn("NoIdentificacion", typeof(string)));
                rutinamodule1.Module1.dtconcepto.Columns.Add(new DataColumn("Descripcion", typeof(string)));
                rutinamodule1.Module1.dtconcepto.Columns.Add(new DataColumn("ValorUnitario", typeof(string)));
                rutinamodule1.Module1.dtconcepto.Columns.Add(new DataColumn("ObjetoImp", typeof(string)));
                rutinamodule1.Module1.dtconcepto.Clear();

                // Holds related-document rows with balances, installment number, currency and tax
                // object as text. Unlike the three tables above, it gets no Clear call after its
                // columns are added.
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("Folio", typeof(string)));
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("Serie", typeof(string)));
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("saldoins", typeof(string)));
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("imppagado", typeof(string)));
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("impsaldoant", typeof(string)));
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("numpar", typeof(string)));
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("vEquivalenciaDR", typeof(string)));
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("vMonedaDR", typeof(string)));
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("vObjetoImpDR", typeof(string)));
                rutinamodule1.Module1.dtdocrel.Columns.Add(new DataColumn("vIdDocumento", typeof(string)));


                #endregion
                #region Recibidas Datatable
                #region dataregistro trae el los pagos de timbre
                // Column types are mixed: pagoiva is decimal, while tipocambio, the retained
                // amounts, antesiva and bruto are double. Values written into these cells are
                // converted to the column type, so text that does not parse raises an error when
                // the row is set.
                dataregistro.Columns.Add(new DataColumn("Folio", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("Serie", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("impsaldoinsoluto", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("imppagado", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("impsaldoant", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("numparcialidad", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("metododepagodr", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("monedadr", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("iddocumento", typeof(string)));
                // Exchange rate kept as a double, unlike the other document fields above it, which
                // are strings.
                dataregistro.Columns.Add(new DataColumn("tipocambio", typeof(double)));

                dataregistro.Columns.Add(new DataColumn("pagoiva", typeof(decimal)));
                dataregistro.Columns.Add(new DataColumn("pagoivaret", typeof(double)));
                dataregistro.Columns.Add(new DataColumn("pagoisrret", typeof(double)));
                dataregistro.Columns.Add(new DataColumn("c_objetoimp", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("impuestoiva", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("tipofactoriva", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("antesiva", typeof(double)));
                dataregistro.Columns.Add(new DataColumn("porcentajeisr", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("porcentajeiva", typeof(string)));
                dataregistro.Columns.Add(new DataColumn("bruto", typeof(double)));
                #endregion
                #region dtInvoice trae los datos de la emision
                // Invoice header layout: Fecha is a DateTime, amounts and Paridad are doubles, and
                // nocliente is a long. Folio, Factura and UUID are strings.
                dtInvoice.Columns.Add(new DataColumn("Version", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Serie", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Folio", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Fecha", typeof(DateTime)));
                dtInvoice.Columns.Add(new DataColumn("FormaPago", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("CondicionesDePago", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("SubTotal", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("Moneda", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Total", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("TipoDeComprobante", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("MetodoPago", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("LugarExpedicion", typeof(string)));

                dtInvoice.Columns.Add(new DataColumn("Rfc", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Paridad", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("UUID", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Calle", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Colonia", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Estado", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Municipio", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("CP", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Descuento", typeof(double)));

                dtInvoice.Columns.Add(new DataColumn("Factura", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("Nombre", typeof(string)));
                dtInvoice.Columns.Add(new DataColumn("monto", typeof(double)));
                dtInvoice.Columns.Add(new DataColumn("Ruta", typeof(string)));
                // Typed long, so only whole numbers can be stored here. Any other value fails when
                // the row is assigned.
                dtInvoice.Columns.Add(new DataColumn("nocliente", typeof(long)));

                dtInvoice.Columns.Add(new DataColumn("NoIdentificacion", typeof(string)));

                #endregion
                #region  dtitems trae las partidas de la factura emisiones
                // Item rows carry the transfer tax (ImporteImp, Base, Impuesto, TipoFactor) next
                // to the retention fields (ret*). Each row also repeats header data such as UUID,
                // rfc, serie, moneda and paridad, so it can be handled without a join.
                dtitems.Columns.Add(new DataColumn("TasaOCuota", typeof(string)));
                dtitems.Columns.Add(new DataColumn("ClaveProdServ", typeof(string)));
                dtitems.Columns.Add(new DataColumn("NoIdentificacion", typeof(string)));
                dtitems.Columns.Add(new DataColumn("Cantidad", typeof(double)));
                dtitems.Columns.Add(new DataColumn("ClaveUnidad", typeof(string)));
                dtitems.Columns.Add(new DataColumn("Unidad", typeof(string)));
                dtitems.Columns.Add(new DataColumn("Descripcion", typeof(string)));
                dtitems.Columns.Add(new DataColumn("ValorUnitario", typeof(double)));
                dtitems.Columns.Add(new DataColumn("Importe", typeof(double)));

                dtitems.Columns.Add(new DataColumn("ImporteImp", typeof(double)));
                dtitems.Columns.Add(new DataColumn("Base", typeof(string)));
                dtitems.Columns.Add(new DataColumn("Impuesto", typeof(string)));
                dtitems.Columns.Add(new DataColumn("TipoFactor", typeof(string)));
                dtitems.Columns.Add(new DataColumn("UUID", typeof(string)));
                dtitems.Columns.Add(new DataColumn("rfc", typeof(string)));
                dtitems.Columns.Add(new DataColumn("serie", typeof(string)));
                dtitems.Columns.Add(new DataColumn("moneda", typeof(string)));
                dtitems.Columns.Add(new DataColumn("paridad", typeof(double)));
                // Here factura is a double, while dtInvoice and dtpolizaarray store it as a
                // string. Comparing or copying it between these tables needs a conversion.
                dtitems.Columns.Add(new DataColumn("factura", typeof(double)));
                dtitems.Columns.Add(new DataColumn("ruta", typeof(string)));
                dtitems.Columns.Add(new DataColumn("NoProv", typeof(string)));

                dtitems.Columns.Add(new DataColumn("retimporte", typeof(double)));
                dtitems.Columns.Add(new DataColumn("rettasaocuota", typeof(double)));
                dtitems.Columns.Add(new DataColumn("retimpuesto", typeof(double)));
                dtitems.Columns.Add(new DataColumn("retbase", typeof(double)));
                dtitems.Columns.Add(new DataColumn("VerCFDI", typeof(string)));
                dtitems.Columns.Add(new DataColumn("nombre", typeof(string)));
                dtitems.Columns.Add(new DataColumn("TotalFactura", typeof(double)));
                dtitems.Columns.Add(new DataColumn("fechafactura", typeof(DateTime)));

                dtitems.Columns.Add(new DataColumn("metodopago", typeof(string)));
                dtitems.Columns.Add(new DataColumn("formapago", typeof(string)));

                #endregion
                #endregion
                #region Datatable recibidas
                #region Datatable dtpolizaarray
                // Journal lines: Debe and Haber hold the debit and credit amounts as doubles. Id
                // is a short, and the rest are descriptive fields for the supplier, document and
                // account.
                dtpolizaarray.Columns.Add(new DataColumn("cuenta", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("DescCta", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Debe", typeof(double)));
                dtpolizaarray.Columns.Add(new DataColumn("Haber", typeof(double)));
                dtpolizaarray.Columns.Add(new DataColumn("UUID", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("NoProv", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Proveedor", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("TipoCuenta", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Descripcion", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Moneda", typeof(string)));

                dtpolizaarray.Columns.Add(new DataColumn("Paridad", typeof(double)));
                dtpolizaarray.Columns.Add(new DataColumn("Factura", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Ruta", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("rfc", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("NoIdentificacion", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("iva", typeof(double)));
                dtpolizaarray.Columns.Add(new DataColumn("serie", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("cxp", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("formapago", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("Fechafac", typeof(DateTime)));

                // Typed short, so values above 32767 cannot be stored in this column.
                dtpolizaarray.Columns.Add(new DataColumn("Id", typeof(short)));
                dtpolizaarray.Columns.Add(new DataColumn("VerCFDI", typeof(string)));
                dtpolizaarray.Columns.Add(new DataColumn("claveprod", typeof(string)));
                #endregion

                #region Datatable dtcxp
                // Payable rows: each row has supplier, invoice, VAT type, amount, date and policy
                // number. The fecha column is a DateTime.
                dtcxp.Columns.Add(new DataColumn("proveedor", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("factura", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("tipoiva", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("monto", typeof(double)));
                dtcxp.Columns.Add(new DataColumn("fecha", typeof(DateTime)));
                dtcxp.Columns.Add(new DataColumn("serie", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("nombrecliente", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("activo", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("nopoliza", typeof(string)));
                dtcxp.Columns.Add(new DataColumn("rfc", typeof(string)));
                #endregion
                #endregion
                #endregion
                #region dtcobros pagos
                // The columns monto, pago, iva, pagoiva and ImportePago are read by name in
                // sumamat through the grid bound to this table. Renaming them breaks the totals.
                // Amounts are decimal, except the retained VAT and income-tax columns, which are
                // double.
                dtcobros.Columns.Add(new DataColumn("factura", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("seriefac", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("monto", typeof(decimal)));
                dtcobros.Columns.Add(new DataColumn("pago", typeof(decimal)));
                dtcobros.Columns.Add(new DataColumn("usuario", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("iva", typeof(decimal)));
                dtcobros.Columns.Add(new DataColumn("pagoiva", typeof(decimal)));
                dtcobros.Columns.Add(new DataColumn("ivaret", typeof(double)));
                dtcobros.Columns.Add(new DataColumn("pagoivaret", typeof(double)));
                dtcobros.Columns.Add(new DataColumn("isrret", typeof(double)));
                dtcobros.Columns.Add(new DataColumn("pagoisrret", typeof(double)));

                dtcobros.Columns.Add(new DataColumn("ImportePago", typeof(decimal)));
                dtcobros.Columns.Add(new DataColumn("SaldoAnterior", typeof(decimal)));
                dtcobros.Columns.Add(new DataColumn("Saldoinsoluto", typeof(decimal)));
                // Installment count kept as an int. The other tax descriptors below are strings.
                dtcobros.Columns.Add(new DataColumn("nopagos", typeof(int)));
                dtcobros.Columns.Add(new DataColumn("uuid", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("moneda", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("TC", typeof(double)));
                dtcobros.Columns.Add(new DataColumn("metodop", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("Fecha", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("impuestoivat", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("Tipofacturaivat", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("tasaocuotaivat", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("impuestoivar", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("Tipofacturaivar", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("tasaocuotaivar", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("impuestoisrr", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("Tipofacturaisrr", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("tasaocuotaisrr", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("c_objetoimp", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("antesiva", typeof(double)));
                dtcobros.Columns.Add(new DataColumn("porcentajeisr", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("porcentajeiva", typeof(string)));
                dtcobros.Columns.Add(new DataColumn("bruto", typeof(double)));
                dtcobros.Columns.Add(new DataColumn("saldooriginal", typeof(double)));


                #endregion
                #region Datatable dtcp complemento
                // Transport complement: paired origin and destination address fields, all strings,
                // keyed by factura. This table is not cleared by this method.
                dtcp.Columns.Add(new DataColumn("factura", typeof(string)));
                dtcp.Columns.Add(new DataColumn("kmorigen", typeof(string)));
                dtcp.Columns.Add(new DataColumn("dirorigen", typeof(string)));
                dtcp.Columns.Add(new DataColumn("rfcrorigen", typeof(string)));
                dtcp.Columns.Add(new DataColumn("ubicacion", typeof(string)));
                dtcp.Columns.Add(new DataColumn("calleorigen", typeof(string)));
                dtcp.Columns.Add(new DataColumn("cporigen", typeof(string)));
                dtcp.Columns.Add(new DataColumn("colorigen", typeof(string)));
                dtcp.Columns.Add(new DataColumn("edocolonia", typeof(string)));
                dtcp.Columns.Add(new DataColumn("munorigen", typeof(string)));

                dtcp.Columns.Add(new DataColumn("numorigen", typeof(string)));
                dtcp.Columns.Add(new DataColumn("intorigen", typeof(string)));
                dtcp.Columns.Add(new DataColumn("paisorigen", typeof(string)));
                dtcp.Columns.Add(new DataColumn("reforigen", typeof(string)));

                dtcp.Columns.Add(new DataColumn("kmdestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("dirdestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("rfcrdestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("calledestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("cpdestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("coldestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("edocoldest", typeof(string)));
                dtcp.Columns.Add(new DataColumn("mundestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("numdestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("intdestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("paisdestino", typeof(string)));
                dtcp.Columns.Add(new DataColumn("refdestino", typeof(string)));
                #endregion
                #region Datatable dtcancelados
                // Cancellation rows with the related UUID and relation type, receiver data, total,
                // cancellation time and status.
                dtcancela.Columns.Add(new DataColumn("factura", typeof(string)));
                dtcancela.Columns.Add(new DataColumn("UUIDrel", typeof(string)));
                dtcancela.Columns.Add(new DataColumn("tiporel", typeof(string)));

                dtcancela.Columns.Add(new DataColumn("rfcreceptor", typeof(string)));
                dtcancela.Columns.Add(new DataColumn("nombre", typeof(string)));
                dtcancela.Columns.Add(new DataColumn("total", typeof(double)));
                dtcancela.Columns.Add(new DataColumn("fechacancelado", typeof(DateTime)));

                dtcancela.Columns.Add(new DataColumn("Estado", typeof(string)));
                #endregion


                // Marks the schemas as built, so later calls skip straight to the Clear calls
                // below.
                usefirst = true;
            }
            // Clears on every call, including the first, after the columns are in place. dtcobros
            // and dtcancela are emptied here, while dataregistro is emptied only at the top.
            dtInvoice.Clear();
            dtitems.Clear();
            dtpolizaarray.Clear();
            dtcxp.Clear();
            dtcobros.Clear();
            dtcancela.Clear();
            #endregion
        }

        #region Moneda
        /// <summary>
        /// Loads the currency list and binds it to two combos. The value is the nom column and the
        /// display text is nommoneda. The combos are left unbound when the query returns no rows.
        /// </summary>
        private void coins()
        {
            DataTable tabla1 = new DataTable();
            tabla1 = milibreria.readdataset2("SELECT nom,nommoneda FROM monedas", "monedas", 2);
            if (tabla1.Rows.Count > 0)
            {
                // Both combos bind to the same DefaultView. In the form's shared BindingContext
                // they share one CurrencyManager, so changing the selection in one moves the other
                // as well.
                comboBox4.DataSource = tabla1.DefaultView;
                comboBox4.ValueMember = "nom";
                comboBox4.DisplayMember = "nommoneda";

                moneda.DataSource = tabla1.DefaultView;
                moneda.ValueMember = "nom";
                moneda.DisplayMember = "nommoneda";
            }
            // DataTable.Dispose does not remove the rows, so the view bound above keeps its data.
            tabla1.Dispose();
         
            // Sets the default currency by display text. The combo selects the entry whose
            // nommoneda matches that text when such a row was loaded.
            comboBox4.Text = "Peso mexicano";
        }
        #endregion Moneda
        #endregion
        

        #region screenwait
        /// <summary>
        /// Application.Run starts a message loop on the calling thread and blocks until waitform
        /// closes. It throws InvalidOperationException if that thread already runs a message loop,
        /// so it has to run on a thread of its own.
        /// </summary>
        public void screenwait()
        {
            Application.Run(new waitform());
        }
        #endregion

        #region funciones de la pagina de timbrado
        /// <summary>
        /// Fills gridpedido with the current user's orders for the selected client and sets ltot to
        /// the sum of precio2. With confecha equal to "S", the results are also limited to
        /// fechaalta between fecini and fecfin, inclusive.
        /// </summary>
        private void refrescapedido(string confecha)
        {
            string confac = "";


            // Maps the status combo text to the tipo code: Facturado gives F, Pendiente or empty
            // gives P, and Cancelado gives B. Any other text leaves confac empty, so the query
            // matches tipo equal to an empty string.
            if (comboBox1.Text == "Facturado")
                confac = "F";
            if (comboBox1.Text == "Pendiente" || comboBox1.Text == "")
                confac = "P";
            if (comboBox1.Text == "Cancelado")
                confac = "B";

            DataSet tabla6 = new System.Data.DataSet();
            string sqlped = "";
            gridpedido.DataSource = null;
            string fecha1 = fecini.Text;
            // Swaps the first two date fields and keeps the four-digit year, so text shaped
            // AA/BB/CCCC becomes BB/AA/CCCC. Substring needs at least ten characters, which
            // button8_Click checks before calling.
            fecha1 = fecha1.Substring(3, 2) + "/" + fecha1.Substring(0, 2) + "/" + fecha1.Substring(6, 4);
            string fecha2 = fecfin.Text;
            fecha2 = fecha2.Substring(3, 2) + "/" + fecha2.Substring(0, 2) + "/" + fecha2.Substring(6, 4);
            // The date filter compares fechaalta against the rearranged text. SQL Server converts
            // that text to a date using the connection's date settings.
            if (confecha == "S")
                sqlped = "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,factshcp,uuid," +
                        "fechaalta,qserie,tipo,timbrado,precio2,cedular FROM pedidos where nocliente=" + combocliente.SelectedValue?.ToString() + " and usuario='" + milibreria.Usuario + "' and tipo='" + confac + "' and fechaalta>='" + fecha1 + "' and fechaalta<='" + fecha2 + "'";

            else
                sqlped = "SELECT DISTINCT nopedido,nocliente,nombrecliente,nofactura,factshcp,uuid," +
                        "fechaalta,qserie,tipo,timbrado,precio2,cedular FROM pedidos where nocliente=" + combocliente.SelectedValue?.ToString() + " and usuario='" + milibreria.Usuario + "' and tipo='" + confac + "'";

            // The DataSet is read back under the table name passed here, so the name must match
            // the Tables lookup below.
            tabla6 = milibreria.traedataset(sqlped, "pedidos");
            int xnumreg5 = tabla6.Tables["pedidos"].Rows.Count;
            if (xnumreg5 > 0)
            {
                gridpedido.DataSource = tabla6;
                gridpedido.DataMember = "pedidos";
                int j;
                double xtot = 0;
                for (j = 0; j < xnumreg5; j++)
                {
                    // Each precio2 value goes through retornanumero before it is added. For
                    // example, rows of 100 and 250.5 give an ltot of 350.5.
                    xtot = xtot + milibreria.retornanumero(tabla6.Tables["pedidos"].Rows[j]["precio2"].ToString());
                }
                ltot.Text = xtot.ToString();
                // The column indexes follow the SELECT column order, nopedido through cedular,
                // twelve columns. Adding or reordering columns in either query shifts these
                // headers.
                gridpedido.Columns[0].HeaderText = "No. Pedido";
                gridpedido.Columns[1].HeaderText = "No. Cliente";
                gridpedido.Columns[2].HeaderText = "Razon Social";
                gridpedido.Columns[2].Width = 300;
                gridpedido.Columns[3].HeaderText = "No. Factura";
                gridpedido.Columns[4].HeaderText = "FACSHCP";
                gridpedido.Columns[5].HeaderText = "UUID";
                gridpedido.Columns[6].HeaderText = "Fecha";
                gridpedido.Columns[7].HeaderText = "Serie";
                gridpedido.Columns[8].HeaderText = "Tipo";
                gridpedido.Columns[9].HeaderText = "Timbrado";
                gridpedido.Columns[10].HeaderText = "Monto";
                gridpedido.Columns[11].HeaderText = "Dias";
            }
            else
                MessageBox.Show("No hay informacion con las caracteristicas solicitadas..");
            tabla6.Dispose();

        }
        /// <summary>
        /// Checks that both dates parse and are ten characters long before the query runs. The
        /// length check guards the fixed Substring offsets in refrescapedido, and a too-short date
        /// would throw there.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (!milibreria.IsDate(fecini.Text))
            {
                MessageBox.Show("fecha incorreca el formato es MM/DD/CCYY");
                return;
            }
            string xval = fecini.Text;
            // A date such as a one-digit day or month can parse and still be shorter than ten
            // characters. It is rejected here with a request for two-digit fields.
            if (xval.Length < 10)
            {
                MessageBox.Show("Favor de completar el dia o mes a 2 caracteres, ejemplo 01 enero," +
                                " 02 febrero escribir 2 caracteres en el mes igual en el dia, 01 primer dia " +
                                "02 segundo ..hasta 09.");
                return;
            }
            if (!milibreria.IsDate(fecfin.Text))
            {
                MessageBox.Show("fecha incorreca el formato es MM/DD/CCYY");
                return;
            }

            xval = fecfin.Text;
            if (xval.Length < 10)
            {
                MessageBox.Show("Favor de completar el dia o mes a 2 caracteres, ejemplo 01 enero," +
                                " 02 febrero escribir 2 caracteres en el mes igual en el dia, 01 primer dia " +
                                "02 segundo ..hasta 09.");
                return;
            }
            // Disabling the form blocks clicks and typing while the query runs and the grid is
            // rebuilt.
            this.Enabled = false;
            refrescapedido("S");
            this.Enabled = true;
            return;
        }

        /// <summary>
        /// Fills combocliente with the clients of the current user from the table named in
        /// milibreria.tablaclientes. nocli is the value and nombre is the display text.
        /// </summary>
        private void lecturaclientes()
        {
            // Handles pending window messages before the combo is filled, so the form can repaint
            // first.
            Application.DoEvents();

            milibreria.llenacombo(combocliente, "SELECT DISTINCT nocli,nombre FROM " + milibreria.tablaclientes + " where usuario='" + milibreria.Usuario + "'", milibreria.tablaclientes, "nocli", "nombre", 2);
        }

        #endregion

        private void ordenesCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void cobranza30ToolStripMenuItem_Click(object sender, EventArgs e)
        {
          
        }

        #region creatablas
        // temporal para pagos
        private void creartabla(string tablaes)
        {
            // Looks up the name in INFORMATION_SCHEMA.TABLES and returns early when a table of
            // that name exists. Calling it again is then harmless.
            System.Data.DataTable tablax = milibreria.readdataset("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE  TABLE_NAME ='" + tablaes + "'", tablaes);
            if (tablax.Rows.Count > 0)
            {
                return;
            }
            SqlConnection conn = new SqlConnection(milibreria.strCadConexion);
            conn.Open();
            // Payment table layout: the invoice number as an int, the series, and amounts as
            // decimal(12,2), which holds up to ten digits before the point. The name is inserted
            // into the statement as given.
            string sqlexe1 = "CREATE TABLE "+tablaes+" (factura int,seriefac varchar(15),monto decimal(12,2), pago decimal(12,2),usuario varchar(30), iva decimal(12,2),pagoiva decimal(12,2),uuid varchar(50))";
            SqlCommand cmd = new SqlCommand(sqlexe1, conn);
            // Only SqlException is caught and shown in a message box. Other exceptions reach the
            // caller.
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException errr)
            {
                MessageBox.Show("error " + errr);
            }

        }

        #endregion

        /// <summary>
        /// Binds dtcobros to gridtodas and sums five columns from the grid cells into the total
        /// labels. Each cell goes through retornanumero. A grid with no rows shows a message and
        /// then sets every label to zero.
        /// </summary>
        void sumamat()
        {
            gridtodas.DataSource = dtcobros;
            gridtodas.Refresh();
            double pago = 0;
            double totpagar = 0;
            double iva2 = 0;
            double totiva = 0;
            double complementocobro = 0;
            if (gridtodas.Rows.Count == 0) {
                MessageBox.Show("no hay informacion para pagar");
            }
            // Stops one row short of Rows.Count, so the last grid row is skipped. When the grid
            // allows adding rows, that row is the empty new-row placeholder.
            for (int j = 0; j < gridtodas.Rows.Count - 1; j++)
            {
                pago = pago + milibreria.retornanumero(gridtodas.Rows[j].Cells["monto"].Value.ToString());
                totpagar = totpagar + milibreria.retornanumero(gridtodas.Rows[j].Cells["pago"].Value.ToString());
                iva2 = iva2 + milibreria.retornanumero(gridtodas.Rows[j].Cells["iva"].Value.ToString());
                totiva = totiva + milibreria.retornanumero(gridtodas.Rows[j].Cells["pagoiva"].Value.ToString());
                complementocobro = complementocobro + milibreria.retornanumero(gridtodas.Rows[j].Cells["ImportePago"].Value.ToString());
            }
            // The N format shows two decimals with group separators from the current culture. For
            // example, monto values of 1000 and 234.5 display as 1,234.50 in such cultures.
            lpagar.Text = string.Format("{0:N}", pago);
            lpago.Text = string.Format("{0:N}", Math.Round(totpagar, 2));
            // debe and monto copy the already formatted text of lpago, so all three show the same
            // rounded amount.
            debe.Text = lpago.Text;
            monto.Text = lpago.Text;
            iva.Text = string.Format("{0:N}", Math.Round(totiva, 2));
            // Both VAT labels get the sum of pagoiva. ivatot, set below, holds the sum of the iva
            // column instead.
            this.ivapago.Text = string.Format("{0:N}", Math.Round(totiva, 2));
            sumacomplemento.Text = string.Format("{0:N}", Math.Round(complementocobro, 2));
            ivatot.Text = string.Format("{0:N}", Math.Round(iva2, 2));
        }

        #region Funciones de liberia CSharp

        /// <summary>
        /// Cuts a double to at most two decimals by trimming its text, without rounding. For
        /// example, 12.3456 becomes "12.3456", then "12" plus "." plus "34", which gives 12.34, and
        /// 2.999 gives 2.99.
        /// </summary>
        private double mitrunk(double resultado)
        {
            double xfrac = (resultado - Math.Round(resultado));
            //su resultado tiene mas de 2 decimales así que lo separamos
            string numero = resultado.ToString();
            int pospunto = numero.IndexOf(".");
            int posdecimal = pospunto + 1;
            int numdecimales = 1;
            string decimales = "";
            //tiene punto, empezamos a jalar los decimales uno a uno
            if (pospunto < 1) return resultado;

            string parteentera = numero.Substring(0, pospunto);

            // Each pass appends one digit. The exit at the end sets posdecimal to 100 after two
            // digits, or when the next index would reach the string's end. For example, "7.5"
            // appends '5', reaches length 3, and stops with 7.5.
            while (numero.Length >= posdecimal)
            {
                decimales = decimales + numero[posdecimal];
                posdecimal++;
                numdecimales++;
                if (numdecimales > 2 || numero.Length == posdecimal) posdecimal = 100;
            }
            parteentera = parteentera + "." + decimales;
            // Parses with the same culture that produced the text, so the dot written above
            // matches the separator that was found.
            resultado = Convert.ToDouble(parteentera);
            return resultado;

        }

        /// <summary>
        /// Downloads server+rutadestino+nombredestino over FTP into origen+nombredestino. Both are
        /// plain string joins, so the caller supplies any slashes between the parts. It returns
        /// false after a message box when the request fails, and true after the copy.
        /// </summary>
        public static bool DisplayFileFromServer(string server, string user, string pass, string origen, string rutadestino, string nombredestino)
        {

            // Get the object used to communicate with the server.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(server+rutadestino+nombredestino);
            request.Credentials = new NetworkCredential(user, pass);
            // DownloadFile makes GetResponse fetch the remote file, whose content is then read
            // through the response stream.
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            Stream responseStream = null;
            FtpWebResponse response;
            try
            {
             // GetResponse sends the request. Login errors or a missing remote file surface as
             // exceptions here, which end in the false return.
             response = (FtpWebResponse)request.GetResponse();
             responseStream = response.GetResponseStream();
            }
            catch (Exception)
            {
                MessageBox.Show("Cuidado el proceso de respaldo no funciona o no existe el archivo..");
                return false;
            }
           
      
            // anotamos la ruta donde quedará el archivo

            StreamReader reader = null;
            FileStream writer = null;

            string salida=origen;

            // CreateDirectory also creates any missing parent folders.
            if (!System.IO.Directory.Exists(salida))
            {
                System.IO.Directory.CreateDirectory(salida);
            }

            try
            {
                salida=salida+nombredestino;
                // FileMode.Create replaces an existing local file of the same name.
                writer = new FileStream(salida, FileMode.Create);
                responseStream.CopyTo(writer); // byte por byte: los zip, imagenes y PDF no son texto
                return true;
            }
            finally
            {
                // The finally block closes both streams whether or not the copy succeeded. An
                // exception raised while writing still reaches the caller after they are closed.
                responseStream.Close();
                writer.Close();
            }

        }

    #endregion
    }
}
