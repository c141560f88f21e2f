// Proxy del servicio web de cancelación y consulta de estado de SIFEI (Cancelacion), escrito a mano como lo genera "Agregar
// referencia web" (System.Web.Services, SoapHttpClientProtocol): sólo las operaciones que el programa llama.
// La dirección viene de App.config (appSettings "SifeiCancelacionCfdi332018Produccion"); aquí apunta al sustituto stubs/Pac.
namespace test2.SifeiCancelacionCfdi332018Produccion
{
    using System.Configuration;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebServiceBinding(Name = "CancelacionPortBinding", Namespace = "http://service.cancelacion.sifei.cancelacion/")]
    public partial class Cancelacion : SoapHttpClientProtocol
    {
        // leida antes del primer constructor de SoapHttpClientProtocol: en Mono, con el archivo de configuracion de un dominio que no es
        // el del ejecutable (p. ej. el anfitrion de las pruebas), AppSettings queda vacio despues de ese constructor
        static readonly string direccion = ConfigurationManager.AppSettings["SifeiCancelacionCfdi332018Produccion"];

        public Cancelacion()
        {
            this.Url = direccion;
        }

        [SoapDocumentMethod("", RequestNamespace = "http://service.cancelacion.sifei.cancelacion/", ResponseNamespace = "http://service.cancelacion.sifei.cancelacion/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string cancelaCFDI(string usuarioSIFEI, string passwordSIFEI, string rfcEmisor, [XmlElement(DataType = "base64Binary")] byte[] pfx, string passwordPfx, [XmlElement("UUIDS")] string[] UUIDS)
        {
            object[] results = this.Invoke("cancelaCFDI", new object[] { usuarioSIFEI, passwordSIFEI, rfcEmisor, pfx, passwordPfx, UUIDS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("", RequestNamespace = "http://service.cancelacion.sifei.cancelacion/", ResponseNamespace = "http://service.cancelacion.sifei.cancelacion/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string consultaSATCFDI(string usuarioSIFEI, string passwordSIFEI, string idEquipo, string rfcEmisor, string rfcReceptor, string total, string uuid)
        {
            object[] results = this.Invoke("consultaSATCFDI", new object[] { usuarioSIFEI, passwordSIFEI, idEquipo, rfcEmisor, rfcReceptor, total, uuid });
            return ((string)(results[0]));
        }
    }
}
