// Proxy del servicio web de cancelación de FactureHoy (WsEmisionTimbradoService), escrito a mano como lo genera "Agregar
// referencia web" (System.Web.Services, SoapHttpClientProtocol): sólo las operaciones que el programa llama.
// La dirección viene de App.config (appSettings "FactureHoyNT"); aquí apunta al sustituto stubs/Pac.
namespace test2.FactureHoyNT
{
    using System.Configuration;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebServiceBinding(Name = "WsEmisionTimbradoPortBinding", Namespace = "http://cfdi.ws2.facturehoy.certus.com/")]
    public partial class WsEmisionTimbradoService : SoapHttpClientProtocol
    {
        // leida una vez (como en los proxies de SIFEI): en Mono, con el .config de un dominio que no es el del ejecutable (el anfitrion de
        // las pruebas), AppSettings queda vacio despues del primer constructor de SoapHttpClientProtocol
        static readonly string direccion = ConfigurationManager.AppSettings["FactureHoyNT"];

        public WsEmisionTimbradoService()
        {
            this.Url = direccion;
        }

        [SoapDocumentMethod("", RequestNamespace = "http://cfdi.ws2.facturehoy.certus.com/", ResponseNamespace = "http://cfdi.ws2.facturehoy.certus.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public wsResponseBO Cancelar(string usuario, string contrasena, [XmlElement("uuid")] string[] uuid, string llavePrivada)
        {
            object[] results = this.Invoke("Cancelar", new object[] { usuario, contrasena, uuid, llavePrivada });
            return ((wsResponseBO)(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = "http://cfdi.ws2.facturehoy.certus.com/", ResponseNamespace = "http://cfdi.ws2.facturehoy.certus.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public wsResponseBO RecuperarAcuseCancelacion(string usuario, string contrasena, string uuid)
        {
            object[] results = this.Invoke("RecuperarAcuseCancelacion", new object[] { usuario, contrasena, uuid });
            return ((wsResponseBO)(results[0]));
        }
    }

    [XmlType(Namespace = "http://cfdi.ws2.facturehoy.certus.com/")]
    public partial class wsResponseBO
    {
        [XmlElement(DataType = "base64Binary")]
        public byte[] acuse;
        public bool isError;
        public string message;
    }
}
