// Proxy del servicio web de timbrado de SIFEI (SIFEIService, CFDI 3.3/4.0), escrito a mano como lo genera "Agregar referencia
// web" (System.Web.Services, SoapHttpClientProtocol; los errores llegan como SoapException con el detalle): sólo la operación
// que el programa llama. La dirección viene de App.config (appSettings "SifeiVer33Produccion"); aquí apunta al sustituto stubs/Pac.
namespace test2.SifeiVer33Produccion
{
    using System.Configuration;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebServiceBinding(Name = "SIFEIPortBinding", Namespace = "http://MApeados/")]
    public partial class SIFEIService : SoapHttpClientProtocol
    {
        // leida antes del primer constructor de SoapHttpClientProtocol: en Mono, con el archivo de configuracion de un dominio que no es
        // el del ejecutable (p. ej. el anfitrion de las pruebas), AppSettings queda vacio despues de ese constructor
        static readonly string direccion = ConfigurationManager.AppSettings["SifeiVer33Produccion"];

        public SIFEIService()
        {
            this.Url = direccion;
        }

        [SoapDocumentMethod("", RequestNamespace = "http://MApeados/", ResponseNamespace = "http://MApeados/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", DataType = "base64Binary")]
        public byte[] getCFDI(string Usuario, string Password, [XmlElement(DataType = "base64Binary")] byte[] archivoXMLZip, string Serie, string IdEquipo)
        {
            object[] results = this.Invoke("getCFDI", new object[] { Usuario, Password, archivoXMLZip, Serie, IdEquipo });
            return ((byte[])(results[0]));
        }
    }
}
