// Sustituto de los PAC: el REST getXML de SIFEI por HTTPS, porque el código lo llama con la dirección escrita
// https://sat.sifei.com.mx:9000/wsutils/rest/getXML (el nombre apunta a 127.0.0.1 por stubs/hosts). Un servidor TLS mínimo
// (TcpListener + SslStream) que atiende GET con un certificado de prueba para sat.sifei.com.mx: si falta en ~/.config/.mono
// lo hace con openssl (uno para todas las corridas), y en cada arranque lo pone entre los certificados de confianza de Mono del usuario
// (~/.config/.mono/new-certs/Trust/<hash del sujeto>.0, el almacén que lee el TLS de Mono).
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;

namespace Pac
{
    delegate string ConsultaXml(string rfc, string uuid, out int estado);

    static class Https
    {
        const string Host = "sat.sifei.com.mx";

        public static void Iniciar(int puerto, string datos, ConsultaXml consulta)
        {
            datos = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", ".mono");   // uno para todas las corridas: la confianza de Mono es del usuario
            Directory.CreateDirectory(datos);
            string pfx = Path.Combine(datos, "sifei-tls.pfx"), crt = Path.Combine(datos, "sifei-tls.crt");
            if (!File.Exists(pfx))
            {
                string key = Path.Combine(datos, "sifei-tls.key");
                Ejecutar("openssl", "req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=" + Host + " -addext subjectAltName=DNS:" + Host
                    + " -addext basicConstraints=critical,CA:TRUE -keyout \"" + key + "\" -out \"" + crt + "\"");
                Ejecutar("openssl", "pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -passout pass:sifei -inkey \"" + key + "\" -in \"" + crt + "\" -out \"" + pfx + "\"");
            }
            string confianza = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", ".mono", "new-certs", "Trust");
            Directory.CreateDirectory(confianza);
            File.Copy(crt, Path.Combine(confianza, Ejecutar("openssl", "x509 -noout -subject_hash -in \"" + crt + "\"").Trim() + ".0"), true);
            X509Certificate2 cert = new X509Certificate2(pfx, "sifei");
            TcpListener escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient cliente = escucha.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Atender(cliente, cert, consulta));
                }
            }) { IsBackground = true }.Start();
        }

        static string Ejecutar(string programa, string argumentos)
        {
            ProcessStartInfo info = new ProcessStartInfo(programa, argumentos) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string salida = p.StandardOutput.ReadToEnd(), errores = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(programa + " falló: " + salida + errores);
                return salida;
            }
        }

        static void Atender(TcpClient cliente, X509Certificate2 cert, ConsultaXml consulta)
        {
            try
            {
                using (cliente)
                using (SslStream ssl = new SslStream(cliente.GetStream()))
                {
                    ssl.AuthenticateAsServer(cert, false, SslProtocols.Tls12, false);
                    // línea de petición y encabezados hasta la línea vacía
                    StringBuilder peticion = new StringBuilder();
                    int b;
                    while ((b = ssl.ReadByte()) >= 0)
                    {
                        peticion.Append((char)b);
                        if (peticion.Length >= 4 && peticion.ToString(peticion.Length - 4, 4) == "\r\n\r\n") break;
                    }
                    string[] linea = peticion.ToString().Split('\r')[0].Split(' ');
                    int estado = 404;
                    string cuerpo = "{\"error\":\"no encontrado\"}";
                    if (linea.Length >= 2 && linea[0] == "GET")
                    {
                        Uri uri = new Uri("https://" + Host + linea[1]);
                        if (uri.AbsolutePath.EndsWith("/getXML"))
                        {
                            NameValueCollection q = HttpUtility.ParseQueryString(uri.Query);
                            cuerpo = consulta(q["rfc"], q["uuid"], out estado);
                        }
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(cuerpo);
                    byte[] encabezado = Encoding.ASCII.GetBytes("HTTP/1.1 " + estado + " " + (estado == 200 ? "OK" : "Error") + "\r\nContent-Type: application/json\r\nContent-Length: "
                        + bytes.Length + "\r\nConnection: close\r\n\r\n");
                    ssl.Write(encabezado);
                    ssl.Write(bytes);
                    ssl.Flush();
                }
            }
            catch (Exception e) { Console.WriteLine("https: " + e.Message); }
        }
    }
}
