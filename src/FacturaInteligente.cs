// Proxy del servicio web de timbrado de FacturaInteligente (FI_TFD), escrito a mano como lo genera "Agregar referencia de
// servicio" (cliente WCF, System.ServiceModel, BasicHttpBinding): sólo las operaciones que el programa llama.
// La dirección del servicio viene de App.config (appSettings "FacturaInteligente"); aquí apunta al sustituto stubs/Pac.
namespace test2.FacturaInteligente
{
    using System.Configuration;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Threading;

    [CollectionDataContract(Name = "ArrayOfString", Namespace = "http://tempuri.org/", ItemName = "string")]
    public class ArrayOfString : System.Collections.Generic.List<string> { }

    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "FacturaInteligente.FI_TFDSoap")]
    public interface FI_TFDSoap
    {
        [OperationContract(Action = "http://tempuri.org/TimbrarCFD", ReplyAction = "*")]
        ArrayOfString TimbrarCFD(string usuario, string password, string cadenaXML, string referencia);

        [OperationContract(Action = "http://tempuri.org/TimbrarCFDIPrueba", ReplyAction = "*")]
        ArrayOfString TimbrarCFDIPrueba(string usuario, string password, string cadenaXML);

        [OperationContract(Action = "http://tempuri.org/CancelarCFDI", ReplyAction = "*")]
        ArrayOfString CancelarCFDI(string usuario, string password, string rFCEmisor, ArrayOfString listaCFDI, string certificadoPFX, string password2);
    }

    public partial class FI_TFDSoapClient : ClientBase<FI_TFDSoap>, FI_TFDSoap
    {
        // leida una vez (como en los proxies de SIFEI): en Mono, con el .config de un dominio que no es el del ejecutable (el anfitrion de
        // las pruebas), AppSettings queda vacio despues del primer constructor de SoapHttpClientProtocol
        static readonly string direccion = ConfigurationManager.AppSettings["FacturaInteligente"];

        public FI_TFDSoapClient()
            : base(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(direccion))
        {
        }

        public ArrayOfString TimbrarCFD(string usuario, string password, string cadenaXML, string referencia)
        {
            return SinContexto(() => Channel.TimbrarCFD(usuario, password, cadenaXML, referencia));
        }

        public ArrayOfString TimbrarCFDIPrueba(string usuario, string password, string cadenaXML)
        {
            return SinContexto(() => Channel.TimbrarCFDIPrueba(usuario, password, cadenaXML));
        }

        public ArrayOfString CancelarCFDI(string usuario, string password, string rFCEmisor, ArrayOfString listaCFDI, string certificadoPFX, string password2)
        {
            return SinContexto(() => Channel.CancelarCFDI(usuario, password, rFCEmisor, listaCFDI, certificadoPFX, password2));
        }

        // En Mono, el canal HTTP de WCF termina la petición en continuaciones que van al contexto de sincronización del hilo que
        // llama: desde el hilo de la ventana, que espera la respuesta bloqueado, a veces quedan sin correr y la llamada acaba en
        // TimeoutException. La llamada se hace sin ese contexto.
        static ArrayOfString SinContexto(System.Func<ArrayOfString> llamada)
        {
            SynchronizationContext contexto = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try { return llamada(); }
            finally { SynchronizationContext.SetSynchronizationContext(contexto); }
        }
    }
}
