// Sustituto de los servicios web de los PAC que timbran y cancelan CFDI (FacturaInteligente FI_TFD, FactureHoy
// WsEmisionTimbrado33 y WsEmisionTimbradoService, SIFEI SIFEIService y Cancelacion, y el REST getXML de SIFEI): un servidor
// HTTP en 127.0.0.1 que atiende los mensajes SOAP 1.1 de los proxies del programa (src/FacturaInteligente.cs,
// FactureHoyVer33.cs, FactureHoyNT.cs, SifeiVer33Produccion.cs, SifeiCancelacionCfdi332018Produccion.cs) y el GET
// /wsutils/rest/getXML, también por HTTPS en el puerto que el código escribe (sat.sifei.com.mx:9000, ver Https.cs).
// Timbra de verdad (Timbrado.cs) y recuerda lo timbrado en su carpeta de datos.
// Uso: mono Pac.exe <puerto> <carpeta de datos> [<puerto https de getXML> [<usuario aceptado> ...]]
//   sin usuarios en la línea de órdenes acepta cualquier usuario no vacío; la contraseña no se revisa (el código la trae escrita).
//   Escribe "listo" cuando atiende.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;

namespace Pac
{
    class Program
    {
        const string NsSoap = "http://schemas.xmlsoap.org/soap/envelope/";
        static Timbrado timbrado;
        static List<string> usuarios = new List<string>();

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("uso: Pac.exe <puerto> <carpeta de datos> [<puerto https> [<usuario> ...]]");
                return 1;
            }
            int puerto = int.Parse(args[0]);
            string datos = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(datos);
            int puertoHttps = args.Length > 2 ? int.Parse(args[2]) : 9000;
            usuarios.AddRange(args.Skip(3));
            timbrado = new Timbrado(datos);

            HttpListener escucha = new HttpListener();
            escucha.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
            escucha.Start();
            if (puertoHttps > 0) Https.Iniciar(puertoHttps, datos, GetXml);
            Console.WriteLine("listo");
            while (true)
            {
                HttpListenerContext contexto = escucha.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Atender(contexto));
            }
        }

        static void Atender(HttpListenerContext contexto)
        {
            int estado = 200;
            string tipo = "text/xml; charset=utf-8", respuesta;
            try
            {
                if (contexto.Request.HttpMethod == "GET" && contexto.Request.Url.AbsolutePath.EndsWith("/getXML"))
                {
                    var q = contexto.Request.QueryString;
                    respuesta = GetXml(q["rfc"], q["uuid"], out estado);
                    tipo = "application/json";
                }
                else
                {
                    string cuerpo;
                    using (StreamReader lector = new StreamReader(contexto.Request.InputStream, Encoding.UTF8)) cuerpo = lector.ReadToEnd();
                    respuesta = Soap(cuerpo, out estado);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                estado = 500;
                respuesta = Falla("Server", e.Message, null);
            }
            byte[] bytes = new UTF8Encoding(false).GetBytes(respuesta);
            contexto.Response.StatusCode = estado;
            contexto.Response.ContentType = tipo;
            contexto.Response.ContentLength64 = bytes.Length;
            contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
            contexto.Response.Close();
        }

        static bool UsuarioValido(string usuario)
        {
            return !string.IsNullOrEmpty(usuario) && (usuarios.Count == 0 || usuarios.Contains(usuario));
        }

        // REST de SIFEI: {"xml":"<CFDI en base64>"}
        static string GetXml(string rfc, string uuid, out int estado)
        {
            if (!UsuarioValido(rfc)) { estado = 401; return "{\"error\":\"usuario o password incorrectos\"}"; }
            string xml = timbrado.Recuperar(rfc, uuid);
            if (xml == null) { estado = 404; return "{\"error\":\"UUID no encontrado\"}"; }
            estado = 200;
            return "{\"xml\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes(xml)) + "\"}";
        }

        // una operación SOAP: el primer elemento del Body nombra la operación y sus hijos son los parámetros
        static string Soap(string cuerpo, out int estado)
        {
            estado = 200;
            XmlDocument sobre = new XmlDocument();
            sobre.LoadXml(cuerpo);
            XmlElement body = sobre.DocumentElement.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == "Body");
            XmlElement op = body.ChildNodes.OfType<XmlElement>().First();
            string ns = op.NamespaceURI;
            Console.WriteLine("operación " + op.LocalName);
            switch (op.LocalName)
            {
                // FacturaInteligente: ArrayOfString [código de error, mensaje, detalle, CFDI timbrado]
                case "TimbrarCFD":
                case "TimbrarCFDIPrueba":
                    {
                        string[] r;
                        if (!UsuarioValido(Valor(op, "usuario"))) r = new[] { "AU01", "Usuario o contraseña inválidos", "", "" };
                        else
                        {
                            try { r = new[] { "", "", "", timbrado.Timbrar(Valor(op, "usuario"), Valor(op, "cadenaXML")) }; }
                            catch (ErrorPac e) { r = new[] { e.Codigo, e.Message, "", "" }; }
                        }
                        return Respuesta(op.LocalName, ns, Arreglo(op.LocalName + "Result", r));
                    }
                // FacturaInteligente: [error, "<UUID> <estatus> <mensaje>", acuse]
                case "CancelarCFDI":
                    {
                        string[] r;
                        List<string> uuids = Valores(op, "listaCFDI");
                        if (!UsuarioValido(Valor(op, "usuario"))) r = new[] { "Usuario o contraseña inválidos", "", "" };
                        else if (!AbrePfx(Convert.FromBase64String(Valor(op, "certificadoPFX")), Valor(op, "password2")))
                            r = new[] { "El certificado PFX o su contraseña no son válidos", "", "" };
                        else if (uuids.Count == 0) r = new[] { "No se recibieron UUID para cancelar", "", "" };
                        else
                        {
                            // As in Cancelar, only uuids[0] is cancelled and reported, even when
                            // listaCFDI carries several UUIDs, unlike the SAT service, which takes
                            // several folios per request.
                            string acuse = timbrado.Cancelar(Valor(op, "usuario"), Valor(op, "rFCEmisor"), uuids[0], out string est);
                            r = new[] { "", uuids[0].Trim().ToUpperInvariant().PadRight(36) + " " + est + " " + Mensaje(est), est == "201" ? acuse : "" };
                        }
                        return Respuesta(op.LocalName, ns, Arreglo(op.LocalName + "Result", r));
                    }
                // FactureHoy: wsResponseBO { XML, isError, message }
                case "EmitirTimbrar":
                    {
                        string usuario = Valor(op, "usuario");
                        if (!UsuarioValido(usuario)) return Respuesta(op.LocalName, ns, RespuestaBO("XML", null, true, "Usuario o contraseña inválidos"));
                        try
                        {
                            string xml = Encoding.UTF8.GetString(Convert.FromBase64String(Valor(op, "xml")));
                            byte[] t = new UTF8Encoding(false).GetBytes(timbrado.Timbrar(usuario, xml));
                            return Respuesta(op.LocalName, ns, RespuestaBO("XML", t, false, "Timbrado exitoso"));
                        }
                        catch (ErrorPac e) { return Respuesta(op.LocalName, ns, RespuestaBO("XML", null, true, e.Codigo + " " + e.Message)); }
                    }
                case "RecuperarAcuse":
                    {
                        string usuario = Valor(op, "usuario");
                        if (!UsuarioValido(usuario)) return Respuesta(op.LocalName, ns, RespuestaBO("XML", null, true, "Usuario o contraseña inválidos"));
                        string xml = timbrado.Recuperar(usuario, Valor(op, "uuid"));
                        if (xml == null) return Respuesta(op.LocalName, ns, RespuestaBO("XML", null, true, "UUID no encontrado"));
                        return Respuesta(op.LocalName, ns, RespuestaBO("XML", new UTF8Encoding(false).GetBytes(xml), false, "Acuse recuperado"));
                    }
                // FactureHoy cancelación: wsResponseBO { acuse, isError, message }
                case "Cancelar":
                    {
                        string usuario = Valor(op, "usuario");
                        if (!UsuarioValido(usuario)) return Respuesta(op.LocalName, ns, RespuestaBO("acuse", null, true, "Usuario o contraseña inválidos"));
                        // Only the presence of llavePrivada is checked here and the key is never
                        // used, whereas a real cancellation before the SAT has to be signed with
                        // the issuer's private key.
                        if (Valor(op, "llavePrivada") == "") return Respuesta(op.LocalName, ns, RespuestaBO("acuse", null, true, "Falta la llave privada"));
                        List<string> uuids = Valores(op, "uuid");
                        if (uuids.Count == 0) return Respuesta(op.LocalName, ns, RespuestaBO("acuse", null, true, "No se recibieron UUID para cancelar"));
                        // Only the first UUID received is cancelled and answered for, while the
                        // SAT cancellation service accepts several folios in one request.
                        string acuse = timbrado.Cancelar(usuario, null, uuids[0], out string est);
                        if (est != "201") return Respuesta(op.LocalName, ns, RespuestaBO("acuse", null, true, est + " " + Mensaje(est)));
                        return Respuesta(op.LocalName, ns, RespuestaBO("acuse", new UTF8Encoding(false).GetBytes(acuse), false, est + " " + Mensaje(est)));
                    }
                case "RecuperarAcuseCancelacion":
                    {
                        string usuario = Valor(op, "usuario");
                        if (!UsuarioValido(usuario)) return Respuesta(op.LocalName, ns, RespuestaBO("acuse", null, true, "Usuario o contraseña inválidos"));
                        string acuse = timbrado.AcuseCancelacion(usuario, Valor(op, "uuid"));
                        if (acuse == null) return Respuesta(op.LocalName, ns, RespuestaBO("acuse", null, true, "No hay acuse de cancelación de ese UUID"));
                        return Respuesta(op.LocalName, ns, RespuestaBO("acuse", new UTF8Encoding(false).GetBytes(acuse), false, "Acuse recuperado"));
                    }
                // SIFEI: zip con el XML de entrada, zip con el XML timbrado; los errores son SOAP Fault con detalle
                case "getCFDI":
                    {
                        string usuario = Valor(op, "Usuario");
                        if (!UsuarioValido(usuario)) { estado = 500; return Falla("Server", "Usuario o password incorrectos", "A001"); }
                        string nombre, xml;
                        try
                        {
                            using (ZipArchive zip = new ZipArchive(new MemoryStream(Convert.FromBase64String(Valor(op, "archivoXMLZip")))))
                            {
                                ZipArchiveEntry entrada = zip.Entries.First(e => e.Name != "");
                                nombre = entrada.Name;
                                using (StreamReader lector = new StreamReader(entrada.Open(), Encoding.UTF8)) xml = lector.ReadToEnd();
                            }
                        }
                        catch (Exception e) { estado = 500; return Falla("Server", "El archivo no es un zip con el XML: " + e.Message, "301"); }
                        string t;
                        try { t = timbrado.Timbrar(usuario, xml); }
                        catch (ErrorPac e) { estado = 500; return Falla("Server", e.Message, e.Codigo); }
                        MemoryStream salida = new MemoryStream();
                        using (ZipArchive zip = new ZipArchive(salida, ZipArchiveMode.Create, true))
                        using (Stream s = zip.CreateEntry(nombre).Open())
                        {
                            byte[] b = new UTF8Encoding(false).GetBytes(t);
                            s.Write(b, 0, b.Length);
                        }
                        return Respuesta(op.LocalName, ns, "<return>" + Convert.ToBase64String(salida.ToArray()) + "</return>");
                    }
                // SIFEI cancelación: el acuse del SAT como texto (EstatusUUID 201 cancelado)
                case "cancelaCFDI":
                    {
                        string usuario = Valor(op, "usuarioSIFEI");
                        if (!UsuarioValido(usuario)) { estado = 500; return Falla("Server", "Usuario o password incorrectos", "A001"); }
                        if (!AbrePfx(Convert.FromBase64String(Valor(op, "pfx")), Valor(op, "passwordPfx")))
                        { estado = 500; return Falla("Server", "El certificado PFX o su contraseña no son válidos", "C001"); }
                        // cada UUID viene como "|UUID|motivo|folio sustitución|"
                        List<string> uuids = Valores(op, "UUIDS");
                        if (uuids.Count == 0) { estado = 500; return Falla("Server", "No se recibieron UUID para cancelar", "C002"); }
                        // Only the first non-blank piece between the bars, the UUID, is kept; the
                        // cancellation reason and the substitution folio are read but ignored,
                        // whereas the SAT requires the reason and checks it.
                        string uuid = uuids[0].Split('|').FirstOrDefault(p => p.Trim() != "") ?? "";
                        string acuse = timbrado.Cancelar(usuario, Valor(op, "rfcEmisor"), uuid, out string est);
                        return Respuesta(op.LocalName, ns, "<return>" + Timbrado.Escapar(acuse) + "</return>");
                    }
                // SIFEI consulta del estado de un CFDI ante el SAT
                case "consultaSATCFDI":
                    {
                        string usuario = Valor(op, "usuarioSIFEI");
                        if (!UsuarioValido(usuario)) { estado = 500; return Falla("Server", "Usuario o password incorrectos", "A001"); }
                        string uuid = Valor(op, "uuid");
                        string xml = timbrado.Recuperar(usuario, uuid);
                        string codigo, cancelable, edo;
                        if (xml != null && Timbrado.RfcDe(xml, "Emisor") == Valor(op, "rfcEmisor") && Timbrado.RfcDe(xml, "Receptor") == Valor(op, "rfcReceptor"))
                        {
                            codigo = "S - Comprobante obtenido satisfactoriamente.";
                            // The status comes only from this stub's own folder of cancellations,
                            // not from the SAT; a CFDI stamped here and never cancelled through
                            // this stub always reads as Vigente.
                            edo = timbrado.Cancelado(uuid) ? "Cancelado" : "Vigente";
                            // A current CFDI always comes back as "Cancelable sin aceptación",
                            // while the SAT consultation can also answer "Cancelable con
                            // aceptación" depending on the receipt.
                            cancelable = timbrado.Cancelado(uuid) ? "No cancelable" : "Cancelable sin aceptación";
                        }
                        else { codigo = "N - 602: Comprobante no encontrado."; edo = "No Encontrado"; cancelable = ""; }
                        string r = "<ns1:Acuse xmlns:ns1=\"http://schemas.datacontract.org/2004/07/Sat.Cfdi.Negocio.ConsultaCfdi.Servicio\">"
                            + "<ns1:CodigoEstatus>" + codigo + "</ns1:CodigoEstatus><ns1:EsCancelable>" + cancelable + "</ns1:EsCancelable>"
                            + "<ns1:Estado>" + edo + "</ns1:Estado></ns1:Acuse>";
                        return Respuesta(op.LocalName, ns, "<return>" + Timbrado.Escapar(r) + "</return>");
                    }
                default:
                    estado = 500;
                    return Falla("Client", "Operación desconocida: " + op.LocalName, null);
            }
        }

        static string Mensaje(string estatus)
        {
            switch (estatus)
            {
                case "201": return "UUID Cancelado exitosamente";
                case "202": return "UUID Previamente cancelado";
                case "203": return "UUID No corresponde el RFC del emisor";
                default: return "UUID No encontrado";
            }
        }

        static bool AbrePfx(byte[] pfx, string clave)
        {
            try { new X509Certificate2(pfx, clave); return true; }
            catch (Exception) { return false; }
        }

        static string Valor(XmlElement op, string nombre)
        {
            XmlElement e = op.ChildNodes.OfType<XmlElement>().FirstOrDefault(x => x.LocalName == nombre);
            return e == null ? "" : e.InnerText;
        }

        // parámetro arreglo: elementos repetidos con ese nombre, o un elemento con un hijo por valor
        static List<string> Valores(XmlElement op, string nombre)
        {
            List<string> r = new List<string>();
            foreach (XmlElement e in op.ChildNodes.OfType<XmlElement>().Where(x => x.LocalName == nombre))
            {
                var hijos = e.ChildNodes.OfType<XmlElement>().ToList();
                if (hijos.Count > 0) r.AddRange(hijos.Select(h => h.InnerText)); else r.Add(e.InnerText);
            }
            return r;
        }

        static string Arreglo(string nombre, string[] valores)
        {
            return "<" + nombre + ">" + string.Concat(valores.Select(v => "<string>" + Timbrado.Escapar(v) + "</string>")) + "</" + nombre + ">";
        }

        static string RespuestaBO(string campoBytes, byte[] bytes, bool error, string mensaje)
        {
            return "<return>" + (bytes == null ? "" : "<" + campoBytes + ">" + Convert.ToBase64String(bytes) + "</" + campoBytes + ">")
                + "<isError>" + (error ? "true" : "false") + "</isError><message>" + Timbrado.Escapar(mensaje) + "</message></return>";
        }

        static string Respuesta(string operacion, string ns, string contenido)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"" + NsSoap + "\"><s:Body><" + operacion + "Response xmlns=\""
                + ns + "\">" + contenido + "</" + operacion + "Response></s:Body></s:Envelope>";
        }

        static string Falla(string codigo, string mensaje, string codigoPac)
        {
            string detalle = codigoPac == null ? "" : "<detail><ns2:SifeiException xmlns:ns2=\"http://MApeados/\"><codigo>" + codigoPac
                + "</codigo><error>" + Timbrado.Escapar(mensaje) + "</error></ns2:SifeiException></detail>";
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"" + NsSoap + "\"><s:Body><s:Fault><faultcode>s:" + codigo
                + "</faultcode><faultstring>" + Timbrado.Escapar(mensaje) + "</faultstring>" + detalle + "</s:Fault></s:Body></s:Envelope>";
        }
    }
}
