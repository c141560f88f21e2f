// Sustituto de Chilkat.PrivateKey (biblioteca Chilkat, que no se sirve como paquete): solo los miembros que llama el programa.
// Descifra con BouncyCastle.Cryptography la llave privada PKCS#8 cifrada (.key del CSD del SAT: DER, o PEM, con PBES2/PBE)
// y la entrega sin cifrar en DER PKCS#8, como Chilkat.
using System.IO;
using System.Text;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Pkcs;

namespace Chilkat
{
    public class PrivateKey
    {
        private byte[] pkcs8;

        public string LastErrorText { get; private set; }

        public bool LoadPkcs8EncryptedFile(string path, string password)
        {
            pkcs8 = null;
            LastErrorText = "";
            try
            {
                byte[] datos = File.ReadAllBytes(path);
                string texto = Encoding.ASCII.GetString(datos);
                if (texto.StartsWith("-----BEGIN"))
                {
                    // PEM: el cuerpo en base64 entre las líneas -----BEGIN y -----END
                    int inicio = texto.IndexOf('\n') + 1;
                    int fin = texto.IndexOf("-----END", inicio);
                    datos = System.Convert.FromBase64String(texto.Substring(inicio, fin - inicio));
                }
                EncryptedPrivateKeyInfo cifrada = EncryptedPrivateKeyInfo.GetInstance(Asn1Object.FromByteArray(datos));
                PrivateKeyInfo llave = PrivateKeyInfoFactory.CreatePrivateKeyInfo((password ?? "").ToCharArray(), cifrada);
                pkcs8 = llave.GetDerEncoded();
                return true;
            }
            catch (System.Exception ex)
            {
                LastErrorText = ex.Message;
                return false;
            }
        }

        public byte[] GetPkcs8()
        {
            return pkcs8;
        }
    }
}
