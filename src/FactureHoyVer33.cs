// Proxy del servicio web de emisión y timbrado CFDI 3.3/4.0 de FactureHoy (WsEmisionTimbrado33), escrito a mano como lo
// genera "Agregar referencia web" (System.Web.Services, SoapHttpClientProtocol): sólo las operaciones que el programa llama.
// La dirección viene de App.config (appSettings "FactureHoyVer33"); aquí apunta al sustituto stubs/Pac.
namespace test2.FactureHoyVer33
{
    using System.Configuration;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebServiceBinding(Name = "WsEmisionTimbrado33PortBinding", Namespace = "http://cfdi.ws2.facturehoy.certus.com/")]
    public partial class WsEmisionTimbrado33 : SoapHttpClientProtocol
    {
        // leida antes del constructor base: bajo Mono, SoapHttpClientProtocol cambia la configuracion a la de System.Web
        static readonly string direccion = ConfigurationManager.AppSettings["FactureHoyVer33"];

        public WsEmisionTimbrado33()
        {
            this.Url = direccion;
        }

        [SoapDocumentMethod("", RequestNamespace = "http://cfdi.ws2.facturehoy.certus.com/", ResponseNamespace = "http://cfdi.ws2.facturehoy.certus.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public wsResponseBO EmitirTimbrar(string usuario, string contrasena, int idServicio, [XmlElement(DataType = "base64Binary")] byte[] xml)
        {
            object[] results = this.Invoke("EmitirTimbrar", new object[] { usuario, contrasena, idServicio, xml });
            return ((wsResponseBO)(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = "http://cfdi.ws2.facturehoy.certus.com/", ResponseNamespace = "http://cfdi.ws2.facturehoy.certus.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public wsResponseBO RecuperarAcuse(string usuario, string contrasena, string uuid)
        {
            object[] results = this.Invoke("RecuperarAcuse", new object[] { usuario, contrasena, uuid });
            return ((wsResponseBO)(results[0]));
        }
    }

    [XmlType(Namespace = "http://cfdi.ws2.facturehoy.certus.com/")]
    public partial class wsResponseBO
    {
        [XmlElement(DataType = "base64Binary")]
        public byte[] XML;
        public bool isError;
        public string message;
    }
}
