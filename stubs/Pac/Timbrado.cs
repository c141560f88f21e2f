// Sustituto de los PAC: el timbrado y la cancelación que hacen de verdad. Revisa el CFDI que recibe (bien formado, con Sello,
// NoCertificado y Certificado, y el Sello válido para la cadena original con la llave pública del Certificado), le agrega el
// complemento tfd:TimbreFiscalDigital 1.1 (UUID nuevo, FechaTimbrado, RfcProvCertif, SelloCFD = el Sello recibido,
// NoCertificadoSAT y un SelloSAT propio hecho con la llave del sustituto sobre la cadena del timbre) y guarda lo timbrado en la
// carpeta de datos (timbrados/<UUID>.xml y .usuario; cancelados/<UUID>.xml con el acuse), para que las consultas y las
// cancelaciones lo encuentren.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace Pac
{
    // error de timbrado o de cancelación con el código que el PAC devuelve
    class ErrorPac : Exception
    {
        public string Codigo;
        public ErrorPac(string codigo, string mensaje) : base(mensaje) { Codigo = codigo; }
    }

    class Timbrado
    {
        public const string NsTfd = "http://www.sat.gob.mx/TimbreFiscalDigital";
        public const string RfcProvCertif = "PST010101AA1";      // RFC del PAC sustituto (inventado)
        public const string NoCertificadoSAT = "99999000000000000001";  // número del certificado propio (inventado)

        readonly string timbrados, cancelados;
        readonly RSACryptoServiceProvider llave = new RSACryptoServiceProvider(2048);
        readonly object cerrojo = new object();

        public Timbrado(string datos)
        {
            timbrados = Path.Combine(datos, "timbrados");
            cancelados = Path.Combine(datos, "cancelados");
            Directory.CreateDirectory(timbrados);
            Directory.CreateDirectory(cancelados);
            // llave propia del sustituto para el SelloSAT, la misma en cada arranque con la misma carpeta
            string archivoLlave = Path.Combine(datos, "llave-pac.xml");
            if (File.Exists(archivoLlave)) llave.FromXmlString(File.ReadAllText(archivoLlave));
            else File.WriteAllText(archivoLlave, llave.ToXmlString(true));
        }

        // el CFDI timbrado como texto (con su declaración xml)
        public string Timbrar(string usuario, string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            try { doc.LoadXml(xml.TrimStart('\uFEFF')); }
            catch (XmlException e) { throw new ErrorPac("301", "XML mal formado: " + e.Message); }
            XmlElement comprobante = doc.DocumentElement;
            if (comprobante.LocalName != "Comprobante" || !comprobante.NamespaceURI.StartsWith("http://www.sat.gob.mx/cfd/"))
                throw new ErrorPac("301", "XML mal formado: el elemento raíz no es cfdi:Comprobante");
            string sello = comprobante.GetAttribute("Sello"), noCertificado = comprobante.GetAttribute("NoCertificado"),
                certificado = comprobante.GetAttribute("Certificado");
            if (sello == "" || noCertificado == "" || certificado == "")
                throw new ErrorPac("302", "Sello mal formado o inválido: faltan Sello, NoCertificado o Certificado");
            X509Certificate2 cert;
            try { cert = new X509Certificate2(Convert.FromBase64String(certificado)); }
            catch (Exception) { throw new ErrorPac("302", "Sello mal formado o inválido: el Certificado no se puede leer"); }
            if (SerieCertificado(cert) != noCertificado)
                throw new ErrorPac("303", "Sello no corresponde a emisor: NoCertificado no es el número del Certificado");
            byte[] firma;
            try { firma = Convert.FromBase64String(sello); }
            catch (FormatException) { throw new ErrorPac("302", "Sello mal formado o inválido"); }
            RSACryptoServiceProvider publica = (RSACryptoServiceProvider)cert.PublicKey.Key;
            if (!publica.VerifyData(Encoding.UTF8.GetBytes(CadenaOriginal(comprobante)), "SHA256", firma))
                throw new ErrorPac("302", "Sello mal formado o inválido: no corresponde a la cadena original");
            XmlElement complemento = null;
            foreach (XmlNode n in comprobante.ChildNodes)
                if (n is XmlElement e && e.LocalName == "Complemento" && e.NamespaceURI == comprobante.NamespaceURI) complemento = e;
            if (complemento != null && complemento.GetElementsByTagName("TimbreFiscalDigital", NsTfd).Count > 0)
                throw new ErrorPac("307", "El CFDI contiene un timbre previo");
            if (complemento == null)
            {
                complemento = doc.CreateElement(comprobante.Prefix, "Complemento", comprobante.NamespaceURI);
                XmlNode addenda = null;
                foreach (XmlNode n in comprobante.ChildNodes)
                    if (n is XmlElement e && e.LocalName == "Addenda") addenda = e;
                if (addenda != null) comprobante.InsertBefore(complemento, addenda); else comprobante.AppendChild(complemento);
            }

            string uuid = Guid.NewGuid().ToString().ToUpperInvariant();
            string fecha = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            string cadenaTfd = "||1.1|" + uuid + "|" + fecha + "|" + RfcProvCertif + "|" + sello + "|" + NoCertificadoSAT + "||";
            string selloSat = Convert.ToBase64String(llave.SignData(Encoding.UTF8.GetBytes(cadenaTfd), "SHA256"));
            XmlElement tfd = doc.CreateElement("tfd", "TimbreFiscalDigital", NsTfd);
            XmlAttribute ubicacion = doc.CreateAttribute("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
            ubicacion.Value = NsTfd + " http://www.sat.gob.mx/sitio_internet/cfd/TimbreFiscalDigital/TimbreFiscalDigitalv11.xsd";
            tfd.Attributes.Append(ubicacion);
            tfd.SetAttribute("Version", "1.1");
            tfd.SetAttribute("UUID", uuid);
            tfd.SetAttribute("FechaTimbrado", fecha);
            tfd.SetAttribute("RfcProvCertif", RfcProvCertif);
            tfd.SetAttribute("SelloCFD", sello);
            tfd.SetAttribute("NoCertificadoSAT", NoCertificadoSAT);
            tfd.SetAttribute("SelloSAT", selloSat);
            complemento.AppendChild(tfd);

            string timbrado = doc.OuterXml;
            if (!(doc.FirstChild is XmlDeclaration)) timbrado = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + timbrado;
            lock (cerrojo)
            {
                File.WriteAllText(Path.Combine(timbrados, uuid + ".xml"), timbrado, new UTF8Encoding(false));
                File.WriteAllText(Path.Combine(timbrados, uuid + ".usuario"), usuario);
            }
            Console.WriteLine("timbrado " + uuid + " para " + usuario);
            return timbrado;
        }

        // la cadena original como la da src/SAT/cadenaoriginal_4_0.xslt: || + los valores de los atributos del comprobante y de sus
        // nodos en orden del documento (sin Sello ni Certificado del comprobante, sin el timbre ni la addenda), separados por |, + ||
        public static string CadenaOriginal(XmlElement comprobante)
        {
            StringBuilder cadena = new StringBuilder("|");
            Agregar(comprobante, comprobante, cadena);
            return cadena.Append("||").ToString();
        }

        static void Agregar(XmlElement e, XmlElement comprobante, StringBuilder cadena)
        {
            if (e.LocalName == "Addenda" || (e.LocalName == "TimbreFiscalDigital" && e.NamespaceURI == NsTfd)) return;
            foreach (XmlAttribute a in e.Attributes)
            {
                if (a.Prefix == "xmlns" || a.Name == "xmlns" || a.Prefix == "xsi" || a.LocalName == "schemaLocation") continue;
                if (e == comprobante && (a.Name == "Sello" || a.Name == "Certificado")) continue;
                cadena.Append('|').Append(NormalizarEspacios(a.Value));
            }
            foreach (XmlNode n in e.ChildNodes)
                if (n is XmlElement hijo) Agregar(hijo, comprobante, cadena);
        }

        static string NormalizarEspacios(string s)
        {
            return string.Join(" ", s.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        // número de serie del certificado como lo escribe el programa (FormatearSerieCert: los dígitos de los códigos ASCII)
        static string SerieCertificado(X509Certificate2 cert)
        {
            string serie = cert.SerialNumber, numero = "";
            for (int i = 1; i < serie.Length; i += 2) numero += serie.Substring(i, 1);
            return numero;
        }

        // el CFDI timbrado que este usuario timbró, o null
        public string Recuperar(string usuario, string uuid)
        {
            uuid = (uuid ?? "").Trim().ToUpperInvariant();
            lock (cerrojo)
            {
                string archivo = Path.Combine(timbrados, uuid + ".xml");
                if (uuid == "" || uuid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(archivo)) return null;
                if (File.ReadAllText(Path.Combine(timbrados, uuid + ".usuario")) != usuario) return null;
                return File.ReadAllText(archivo);
            }
        }

        public bool Cancelado(string uuid)
        {
            uuid = (uuid ?? "").Trim().ToUpperInvariant();
            return uuid != "" && uuid.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && File.Exists(Path.Combine(cancelados, uuid + ".xml"));
        }

        // cancela un UUID timbrado por este usuario: 201 cancelado, 202 ya estaba cancelado, 203 no corresponde al emisor,
        // 205 no existe. Devuelve el acuse (sin declaración xml, como lo lee el programa).
        public string Cancelar(string usuario, string rfcEmisor, string uuid, out string estatus)
        {
            uuid = (uuid ?? "").Trim().ToUpperInvariant();
            string fecha = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            lock (cerrojo)
            {
                string xml = Recuperar(usuario, uuid);
                if (xml == null) estatus = "205";
                else if (Cancelado(uuid)) estatus = "202";
                else if (!string.IsNullOrEmpty(rfcEmisor) && RfcDe(xml, "Emisor") != rfcEmisor) estatus = "203";
                else estatus = "201";
                string acuse = "<Acuse xmlns=\"http://cancelacfd.sat.gob.mx\" Fecha=\"" + fecha + "\" RfcEmisor=\"" + Escapar(rfcEmisor ?? "")
                    + "\"><Folios><UUID>" + Escapar(uuid) + "</UUID><EstatusUUID>" + estatus + "</EstatusUUID></Folios></Acuse>";
                if (estatus == "201")
                {
                    File.WriteAllText(Path.Combine(cancelados, uuid + ".xml"), acuse, new UTF8Encoding(false));
                    Console.WriteLine("cancelado " + uuid);
                }
                return acuse;
            }
        }

        // el acuse de una cancelación hecha, o null
        public string AcuseCancelacion(string usuario, string uuid)
        {
            if (Recuperar(usuario, uuid) == null || !Cancelado(uuid)) return null;
            return File.ReadAllText(Path.Combine(cancelados, uuid.Trim().ToUpperInvariant() + ".xml"));
        }

        // el Rfc del nodo Emisor o Receptor de un CFDI guardado
        public static string RfcDe(string xml, string nodo)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                if (n is XmlElement e && e.LocalName == nodo) return e.GetAttribute("Rfc") != "" ? e.GetAttribute("Rfc") : e.GetAttribute("rfc");
            return "";
        }

        public static string Escapar(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
