/*
 * Event handlers and helpers of the payroll form that cancel a stamped payroll receipt, print
 * employee authorization levels to PDF, save edited daily salaries, open the severance form,
 * download an employee's stored file, run the year-end bonus calculation, and count incapacity
 * days. Each handler reads and writes through milibreria's query helpers, filtered by
 * milibreria.Usuario, and shares form fields such as directorio, CodigoDeRespuesta and the grids.
 * Dates are put into the database format by calling milibreria.checafechamex and then reading
 * milibreria.fechamex. Most handlers set this.Enabled to false and a busy image while they work,
 * then restore both on every exit path.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;

namespace test2 {
    public partial class nomina : System.Windows.Forms.Form
    {
        /// <summary>
        /// Cancels the stamped receipt whose number is in factura and whose UUID is in QUUID. Any
        /// failed check returns before anything is sent. On success it records a stamp movement,
        /// decrements the company's stamp count and archives the history row.
        /// </summary>
        private void button37_Click( object sender, EventArgs e )
{
    DialogResult dialogResult = MessageBox.Show( "Estas seguro de cancelar este Recibo ?", "CUIDADO DE CANCELACION", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
    if (dialogResult != DialogResult.Yes)
    {
        return;
    }
    // The text typed into acceso must match this fixed string before any certificate or service
    // work starts.
    if (acceso.Text != "CANCEL_PASSWORD")
    {
        MessageBox.Show( "Cuidado no es el password para cancelar " );
        return;
    }
    if (milibreria.retornanumero( factura.Text ) == 0)
    {
        MessageBox.Show( "Cuidado tiene que seleccionar la factura a cancelar" );
        return;
    }
    if (QUUID.Text == "")
    {
        MessageBox.Show( "Cuidado no hay informacion disponible de timbrado" );
        return;
    }
    // Builds the certificate, PFX and key paths from the startup folder, the data directory and
    // the names held in Module2. The PFX path is replaced below by the one stored for this user.
    rutinamodule2.Module2.filedelcer = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule2.Module2.CertificadoSelloDigital;
    rutinamodule2.Module2.filedelpfx = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule2.Module2.ArchivoPfx;
    rutinamodule2.Module2.filedelkey = Application.StartupPath + "\\PKI\\" + milibreria.DirDatos + "\\" + rutinamodule2.Module2.LlavePrivada;
    rutinamodule2.Module2.filedelsat = "c:\\galbelix\\SATNOMINA\\" + rutinamodule2.Module2.NOMBRE_XSLT;
    string s = "";
    string s2 = "";
    s = "";
    DataSet dataSet = new DataSet();
    // Reads the user's electronic-invoice options. The PFX file name and its password (s2) come
    // from row 0 of this table. With no row the method stops, because the service call needs both.
    dataSet = milibreria.traedataset( "SELECT * FROM OPCIONESFE where usuario='" + milibreria.Usuario + "'", "opcionesfe" );
    if (dataSet.Tables["opcionesfe"].Rows.Count > 0)
    {
        for (int i = 0; i < dataSet.Tables["OpcionesFE"].Rows.Count; i++)
        {
            s = dataSet.Tables["opcionesfe"].Rows[0]["ARCHIVOPFX"].ToString();
            rutinamodule2.Module2.filedelpfx = dirpki + milibreria.DirDatos + "\\" + s;
            s2 = dataSet.Tables["opcionesfe"].Rows[0]["CONTRASEÑAPFX"].ToString();
        }
    }
    else
    {
        MessageBox.Show( "cuidado no hay datos del .cer o .key " );
        return;
    }
    dataSet.Dispose();
    // Path of the stamped XML, with the receipt number zero-padded to six digits. For example,
    // factura "42" gives R2000042.xml in the data directory.
    string text = directorio + milibreria.DirDatos + "\\R2" + string.Format( "{0:000000}", Convert.ToInt32( factura.Text ) ) + ".xml";

    // The service's reply is saved here under the same padded number, for example
    // PORCANCELAR000042.xml.
    string dest = Application.StartupPath + "\\recibos\\" + milibreria.DirDatos + "\\PORCANCELAR" + string.Format( "{0:000000}", Convert.ToInt32( factura.Text ) ) + ".xml";
    string d = DateTime.Now.ToShortDateString();
    milibreria.checafechamex( d );
    d = milibreria.fechamex;
    // Reads cancellation data from the stamped XML before the request is built.
    LeerXmlCancelacionFI( text );
    // The whole PFX file is sent as a byte array together with its password s2. The service signs
    // the request with it.
    MemoryStream memoryStream = FileToMemory( rutinamodule2.Module2.filedelpfx );
    byte[] array = memoryStream.ToArray();
    // Sets TLS 1.2 for the whole process before the web-service call. The setting remains in
    // effect for later connections too.
    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

    test2.SifeiCancelacionCfdi332018Produccion.Cancelacion Cancelacion = new test2.SifeiCancelacionCfdi332018Produccion.Cancelacion();          
    // The request body is a single pipe-delimited entry built around the UUID, wrapped in a
    // one-element array as the service expects.
    string s3 = "|" + QUUID.Text + "|02||";
    string[] p_xml2 = new string[] { s3 };
    uuidcancelar[0] = QUUID.Text;
    // Cleared before the call so that only a code set while reading this reply is compared below.
    CodigoDeRespuesta = "";
    string usuariopaq =  Seguridad.DesEncriptar(milibreria.userpacs);
    string xml = Cancelacion.cancelaCFDI( usuariopaq, "PAC_PASSWORD", milibreria.MiRFC, array, s2, p_xml2 );
    // The reply has an XML declaration put in front of it before parsing. It is loaded into
    // XmlRespuesta, where leercomplementoSTATUS reads the status code.
    xml = "<?xml version='1.0' encoding='utf-8'?>" + xml;
    XmlRespuesta.LoadXml(xml);
    XmlRespuesta.Save( dest );
    leercomplementoSTATUS();
    if (CodigoDeRespuesta == "201")
    {
        string date = DateTime.Now.ToShortDateString();
        milibreria.checafechamex( date );
        date = milibreria.fechamex;
        // A cancellation counts as a stamp movement: one 'Salida' row is written and the company's
        // timbres is reduced by one.
        string val = milibreria.insertaregistro( "Insert into movimiento_timbres(fecha_movimiento,notimbres,tipo_movimiento,no_fac_nom,UUID,usuario,pac) Values ('" + date + "',1,'Salida','" + factura.Text + "','" + QUUID.Text + "','" + milibreria.Usuario + "','" + milibreria.PAC + "')" );
        milibreria.actualiza( "update empresa set timbres=timbres-1 where dirdata='" + milibreria.Usuario + "'", "empresa" );
        // The history row is copied to the cancelled table before it is updated. This keeps the
        // archived copy with its UUID, since the update below blanks the UUID and sets timbrado to
        // 'C'.
        string insertaregistro = milibreria.insertaregistro( "insert into nom_empleados_historia_cancelados select * from nom_empleados_historia where consecutivo=" + factura.Text + " and usuario='" + milibreria.Usuario + "'" );
        milibreria.actualiza( "update nom_empleados_historia set timbrado='C',uuid='' where consecutivo=" + factura.Text + " and usuario='" + milibreria.Usuario + "'", "nom_empleados_historia" );
        MessageBox.Show( "Envio de cancelacion exitoso!!" + Environment.NewLine + QUUID.Text + Environment.NewLine + Environment.NewLine + "Codigo de respuesta :" + Environment.NewLine + CodigoDeRespuesta );
    }
    else
    {
        // Code 202 is reported as an already-cancelled UUID, and nothing is written to the
        // database. Every other code shows the error text with the code.
        if (CodigoDeRespuesta == "202")
        {
            MessageBox.Show( "Folio fiscal previamente cancelado!" );
        }
        else
            MessageBox.Show( "Hubo un error al enviar la cancelacion" + Environment.NewLine + QUUID.Text + Environment.NewLine + Environment.NewLine + "Codigo de respuesta :" + Environment.NewLine + CodigoDeRespuesta );
    }
}

/// <summary>
/// Writes autoriza.pdf in the user's folder and opens it. It holds one row per employee, ordered by
/// name, listing number, name and the names of the employees in autoriza1 to autoriza3.
/// </summary>
private void nivelesAutorizacionToolStripMenuItem_Click( object sender, EventArgs e )
{
    string text = "";
    DataTable tabla = new DataTable();
    DataTable tabla2 = new DataTable();
    string cSQLString = "select * from nom_empleados where usuario='" + milibreria.Usuario + "' order by nombre";
    tabla = milibreria.readdataset( cSQLString, "nom_empleados" );
    int count = tabla.Rows.Count;
    // Letter page with zero margins. The first one-column table holds the title and print date.
    Document document = new Document( PageSize.Letter, 0f, 0f, 0f, 0f );
    string text2 = directorio + milibreria.Usuario + "\\autoriza.pdf";
    if (!Directory.Exists( directorio + milibreria.Usuario ))
    {
        Directory.CreateDirectory( directorio + milibreria.Usuario );
    }
    string text3 = directorio + milibreria.Usuario + "\\logo.jpg";
    iTextSharp.text.pdf.PdfWriter.GetInstance( document, new FileStream( text2, FileMode.Create ) );
    iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell( new Phrase( "Header spanning 3 columns" ) );
    document.Open();
    iTextSharp.text.pdf.PdfPTable pdfPTable = new iTextSharp.text.pdf.PdfPTable( 1 );
    pdfPTable.HorizontalAlignment = 0;
    pdfPTable.TotalWidth = 900f;
    pdfPTable.LockedWidth = true;
    addCell( pdfPTable, "Reporte de Empleados con niveles de Autorizacion ", 2, 0, 5, "Izquierda", 1 );
    addCell( pdfPTable, "Fecha Impresion " + string.Format( "{0:dd-MM-yyyy}", DateTime.Now ), 2, 0, 5, "Izquierda", 1 );
    document.Add( pdfPTable );
    // The five column widths (40 and four times 150) are relative. Cells fill the table left to
    // right, so each employee must add exactly five cells or every later row shifts.
    pdfPTable = new iTextSharp.text.pdf.PdfPTable( 5 );
    float[] widths = new float[] { 40f, 150f, 150f, 150f, 150f };
    pdfPTable.SetWidths( widths );
    addCell( pdfPTable, "Num.", 2, 0, 5, "Izquierda", 0 );
    addCell( pdfPTable, "Nombre ", 2, 0, 5, "Izquierda", 0 );
    addCell( pdfPTable, "Nivel 1", 2, 0, 5, "Izquierda", 0 );
    addCell( pdfPTable, "Nivel 2", 2, 0, 5, "Izquierda", 0 );
    addCell( pdfPTable, "Nivel 3", 2, 0, 5, "Izquierda", 0 );
    DataTable tabla3 = new DataTable();
    DataTable tabla4 = new DataTable();
    string text4 = "";
    string text5 = "";
    string text6 = "";
    for (int i = 0; i < count; i++)
    {
        addCell( pdfPTable, tabla.Rows[i]["num_empleado"].ToString(), 2, 0, 5, "Izquierda", 0 );
        addCell( pdfPTable, tabla.Rows[i]["nombre"].ToString(), 2, 0, 5, "Izquierda", 0 );
        // Only the first NivelesAutorizacion row of the employee is used. An employee without one
        // gets three empty cells.
        tabla3 = milibreria.readdataset( "select * from NivelesAutorizacion where num_empleado=" + tabla.Rows[i]["num_empleado"].ToString(), "NivelesAutorizacion" );
        if (tabla3.Rows.Count > 0)
        {
            // An authorizer number of zero or less leaves the cell empty, and so does a number
            // with no matching employee for this user.
            if (milibreria.retornaentero64( tabla3.Rows[0]["autoriza1"].ToString() ) > 0)
            {
                tabla4 = milibreria.readdataset( "select * from nom_empleados where usuario='" + milibreria.Usuario + "' and num_empleado=" + tabla3.Rows[0]["autoriza1"].ToString(), "nom_empleados" );
                if (tabla4.Rows.Count > 0)
                {
                    text4 = tabla4.Rows[0]["nombre"].ToString();
                }
                else
                {
                    text4 = "";
                }
            }
            else
                text4 = "";
            if (milibreria.retornaentero64( tabla3.Rows[0]["autoriza2"].ToString() ) > 0)
            {
                tabla4 = milibreria.readdataset( "select * from nom_empleados where usuario='" + milibreria.Usuario + "' and num_empleado=" + tabla3.Rows[0]["autoriza2"].ToString(), "nom_empleados" );
                if (tabla4.Rows.Count > 0)
                {
                    text5 = tabla4.Rows[0]["nombre"].ToString();
                }
                else
                {
                    text5 = "";
                }
            }
            else
                text5 = "";
            if (milibreria.retornaentero64( tabla3.Rows[0]["autoriza3"].ToString() ) > 0)
            {
                tabla4 = milibreria.readdataset( "select * from nom_empleados where usuario='" + milibreria.Usuario + "' and num_empleado=" + tabla3.Rows[0]["autoriza3"].ToString(), "nom_empleados" );
                if (tabla4.Rows.Count > 0)
                {
                    text6 = tabla4.Rows[0]["nombre"].ToString();
                }
                else
                {
                    text6 = "";
                }
            }
            else
                text6 = "";
            addCell( pdfPTable, text4, 2, 0, 5, "Izquierda", 0 );
            addCell( pdfPTable, text5, 2, 0, 5, "Izquierda", 0 );
            addCell( pdfPTable, text6, 2, 0, 5, "Izquierda", 0 );
            // Reset so one employee's authorizer names never carry over into the next row.
            text4 = "";
            text5 = "";
            text6 = "";
        }
        else
        {
            addCell( pdfPTable, "", 2, 0, 5, "Izquierda", 0 );
            addCell( pdfPTable, "", 2, 0, 5, "Izquierda", 0 );
            addCell( pdfPTable, "", 2, 0, 5, "Izquierda", 0 );
        }
    }
    document.Add( pdfPTable );
    document.Close();
    // Starting the PDF path as a process opens it in the system's default viewer.
    System.Diagnostics.Process process = new System.Diagnostics.Process();
    process.StartInfo.FileName = text2;
    process.Start();
    process.Close();
}
private void groupBox2_Enter( object sender, EventArgs e )
{

}
/// <summary>
/// Writes each grid row's salariodiario back to nom_empleados. The success message appears only if
/// every row parsed as a number and every update succeeded.
/// </summary>
private void button39_Click( object sender, EventArgs e )
{
    string text;
    bool flag = false;
    for (int i = 0; i < griddeleted.Rows.Count; i++)
    {
        text = griddeleted.Rows[i].Cells["num_empleado"].Value.ToString();
        text = milibreria.retornaentero64( text ).ToString();
        bool esnumero = false;
        double salario = milibreria.retornanumero2( Convert.ToString( griddeleted.Rows[i].Cells["salariodiario"].Value ), ref esnumero );
        // The update runs only when the salary parsed. The value is written with invariant
        // culture, so the decimal separator is always a point. Once flag turns false it stays
        // false: with three rows and a failure on the second, rows two and three give false even
        // if row three updates. An empty grid shows no message.
        flag = esnumero && milibreria.actualiza( "update nom_empleados set salariodiario=" + salario.ToString( CultureInfo.InvariantCulture ) + " where usuario='" + milibreria.Usuario + "' and num_empleado=" + text, "nom_empleados" ) && (flag || i == 0);
    }
    if (flag)
        MessageBox.Show( "Actualizacion del salario, terminado" );
}
/// <summary>
/// Loads the daily-salary and UMA values into the form-wide fields sdglobal and umaglobal for the
/// severance form. Only one finiquito window is allowed.
/// </summary>
private void button40_Click( object sender, EventArgs e )
{
    DataTable dt = new DataTable();
    sdglobal = traesmg2();
    umaglobal = traesmg( ref dt );
    finiquito f = new finiquito();

    foreach (Form f2 in Application.OpenForms)
        if (f2.GetType() == typeof( finiquito ))
        {
            MessageBox.Show( "el proceso de finiquito ya esta abierto!" );
            return;
        }

    f.Show();
}
/// <summary>
/// Looks up the employee's stored file name in nomina_picture and downloads it over FTP from
/// elservidor into c:\EvsaRel\&lt;employee&gt;. The copy is then opened with its default program.
/// With no row, only the busy indicator is reset.
/// </summary>
private void button38_Click( object sender, EventArgs e )
{
    ocupado.Image = test2.Properties.Resources.loader_white;
    ocupado.Refresh();

    string numempleado = milibreria.retornaentero64( tnum.Text ).ToString();
    string sqlquery = "select * from nomina_picture where noempleado=" + numempleado;
    DataTable f = new DataTable();
    f = milibreria.readdataset( sqlquery, "nomina_picture" );
    if (f.Rows.Count > 0)
    {
        string url = string.Format( "ftp://{0}", elservidor );
        url = url + "/evsarel.net/wwwroot/lema/nomina/" + numempleado + "/NOMINA";
        this.Enabled = false;

        string sourcePath = "";
        string targetPath = "c:\\EvsaRel";
        // Both folder levels are created if missing, because DownloadFile does not create
        // directories.
        if (!System.IO.Directory.Exists( targetPath ))
        {
            System.IO.Directory.CreateDirectory( targetPath );

        }

        string destPath = targetPath + "\\" + numempleado;

        if (!System.IO.Directory.Exists( destPath ))
        {
            System.IO.Directory.CreateDirectory( destPath );

        }
        destPath = targetPath + "\\" + numempleado + "\\" + f.Rows[0]["nombre_file"].ToString();
        url = url + "/" + f.Rows[0]["nombre_file"].ToString();
        sourcePath = destPath;

        string destinationFile = sourcePath;
        string sourceFile = url;
        System.Net.WebClient wr = new System.Net.WebClient();
        try

        {
            wr.DownloadFile( sourceFile, destinationFile );
        }

        catch (Exception)

        {
            ocupado.Image = test2.Properties.Resources.HAPPY;
            ocupado.Refresh();
            this.Enabled = true;
            MessageBox.Show( "Cuidado el archivo no se encuentra en el server" );
            return;
        }

        System.Diagnostics.Process process = new System.Diagnostics.Process();
        process.StartInfo.FileName = destinationFile;
        process.Start();
        process.Close();

    }
    ocupado.Image = test2.Properties.Resources.HAPPY;
    ocupado.Refresh();
    this.Enabled = true;
}
/// <summary>
/// Computes the year-end bonus for the period in perinical and perfin and the frequency in
/// comboBox3. Only employees with a bonus exception row are calculated, and the result is left in
/// nom_empleados_calc for review before saving.
/// </summary>
private void calculoaguinaldo()
{
    //calculamos el reparto del aguinaldo
    string cFecha1 = perinical.Text;
    milibreria.checafechamex( cFecha1 );
    cFecha1 = milibreria.fechamex;
    string cFecha2 = perfin.Text;
    milibreria.checafechamex( cFecha2 );
    cFecha2 = milibreria.fechamex;
    this.Enabled = false;

    string cSQLString1 = "select * from " + milibreria.nom_historia_aguinaldo + " where usuario='" + milibreria.Usuario + "' and fecha_ini='" + cFecha1 + "' and fecha_fin='" + cFecha2 + "'  and periocidad = '" + comboBox3.Text + "'";
    System.Windows.Forms.Application.DoEvents();
    DataTable f = milibreria.readdataset( cSQLString1, milibreria.nom_historia_aguinaldo );
    int i = f.Rows.Count;
    // A history row for the same user, dates and frequency means this bonus has already been
    // saved, so the calculation is refused.
    if (i > 0)
    {
        MessageBox.Show( "Cuidado ese Aguinaldo ya fue calculado " );
        this.Enabled = true;
        return;
    }

    f.Dispose();
    //es indispensable borrar los datos anteriores del calculo ya que de lo contrario seria todo doble.

    System.Windows.Forms.Application.DoEvents();
    milibreria.eliminaregistro( "delete from nom_empleados_calc where usuario='" + milibreria.Usuario + "'" );
    System.Windows.Forms.Application.DoEvents();

    // The exception rows drive the calculation. With none, the incidence capture step has not been
    // done and nothing is computed.
    cSQLString1 = "select * from " + milibreria.exepciones_aguinaldo + " where usuario='" + milibreria.Usuario + "' and fecha_ini='" + cFecha1 + "' and fecha_fin='" + cFecha2 + "' and periocidad='" + comboBox3.Text + "'";
    System.Windows.Forms.Application.DoEvents();
    f = milibreria.readdataset( cSQLString1, milibreria.exepciones_aguinaldo );
    i = f.Rows.Count;

    if (i == 0)
    {
        MessageBox.Show( "Cuidado no hay informacion de calculo, captura las incidencias de aguinaldos antes, primero genera la incidencia de AGUINALDOS!!! " );
        this.Enabled = true;
        return;
    }
    //realizamos el calculo con los datos encontrados
    for (int j = 0; j < f.Rows.Count; j++)
    {
        //primero ponemos ese empleado en la cola de calculo
        string cResult = milibreria.insertaregistro( "Insert into nom_empleados_calc select * from " + milibreria.nom_empleados_aguinaldo + " where periocidad='" + comboBox3.Text + "' and usuario='" + milibreria.Usuario + "' and activo='S' and num_empleado=" + f.Rows[j]["num_empleado"].ToString() );
        if (cResult != "OK")
        {

            MessageBox.Show( "Cuidado existio un error al grabar.." );
            this.Enabled = true;
            return;
        }


        // Runs the per-employee calculation with the net amount (sneto) from the exception row.
        paracalcularaguinaldo( f.Rows[j]["num_empleado"].ToString(), "POREMP", "todos", milibreria.retornanumero( f.Rows[j]["sneto"].ToString() ) );

        // The grid is reloaded after each employee, so it shows all employees calculated so far.
        if (!milibreria.llenargrid( gridacalcular, "SELECT nombre, imss, rfc, curp, salariodiario, pago, sdn, excep1nom, excep1num, excep2nom, excep2num,excep3nom, excep3num, csubempleo, cisr, cimss, sneto, totalexcep_deducible,fecha_desactivado  FROM nom_empleados_calc where usuario='" + milibreria.Usuario + "'" ))
        {
            MessageBox.Show( "no hay informacion de empleados con esas caracteristicas" );
            this.Enabled = true;
            return;
        }
    }
    // Marks the data as calculated and switches to the results tab, where the user checks it and
    // saves to close the period.
    mododata.Text = "calculada";
    this.Enabled = true;
    tabControl1.SelectTab( 2 );
    MessageBox.Show( "Aguinaldo Calculado, favor de verificar y si es correcto favor de GRABAR para cerrar el periodo" );

}
/// <summary>
/// Sets the return date to the leave date plus the days in diasdes. For example, 5 days moves the
/// date five days later. Convert.ToDateTime throws if datedis does not hold a valid date.
/// </summary>
private void datedis_Leave( object sender, EventArgs e )
{
    DateTime now = Convert.ToDateTime( datedis.Text );
    now = now.AddDays( milibreria.retornaentero( diasdes.Text ) );
    datereturn.Text = now.ToShortDateString();
}

/// <summary>
/// Shows the kardex filters on tab 0, loads the employee list and the distinct concepts, then moves
/// to tab 2.
/// </summary>
private void kardexToolStripMenuItem_Click( object sender, EventArgs e )
{
    tabControl1.SelectTab( 0 );
    groupBox8.Visible = true;
    milibreria.llenacombo( dropempleado, "SELECT num_empleado,nombre FROM nom_empleados where usuario='" + milibreria.Usuario + "' order by nombre", "nom_empleados", "num_empleado", "nombre", 2 );
    DataTable tableadrop = new DataTable();
    tableadrop = milibreria.readdataset( "SELECT DISTINCT [concepto] FROM [nom_conceptos] where usuario='" + milibreria.Usuario + "'", "nom_conceptos" );
    if (tableadrop.Rows.Count > 0)
    {
        // The concept list is bound only when concepts exist, so the combo keeps any earlier items
        // otherwise.
        dropconcepto.DataSource = tableadrop.DefaultView;
        dropconcepto.DisplayMember = "concepto";
    }
    tableadrop.Dispose();
    tabControl1.SelectTab( 2 );
}


//esta es la funcion de calculo del los dias de incapacidad, funciona con los dias autorizados.
private int numdias( string empleado, string concepto, string hoy, string hoy2 )
{
    // Reads the first exception for the employee and concept that lies fully inside the two dates.
    // It returns the day count stored in sneto, 1 when that reads as zero, and 0 when no exception
    // exists. So a zero stored count becomes 1, but a missing record stays 0.
    DataTable registro = new DataTable();
    registro = milibreria.readdataset( "select * from nom_excepciones where fecha_ini>='" + hoy + "' and fecha_fin<='" + hoy2 + "' and num_empleado=" + empleado + " and excep1nom='" + concepto + "'", "nom_excepciones" );
    if (registro.Rows.Count > 0)
    {
        if (milibreria.retornaentero( registro.Rows[0]["sneto"].ToString() ) == 0)
            return 1;
        else
            return milibreria.retornaentero( registro.Rows[0]["sneto"].ToString() );
    }
    else
        return 0;
}
    }
}
