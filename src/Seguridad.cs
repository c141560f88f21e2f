// Seguridad: decodifica las cadenas guardadas en el codigo (empresa.cs) y las credenciales del PAC.
// Esquema: base64 de un texto UTF-16LE hecho de digitos; cada 3 digitos son un numero n y el caracter es (char)(n/2).
using System;
using System.Text;

namespace test2
{
    public static class Seguridad
    {
        public static string decodifica(string texto)
        {
            string digitos = Encoding.Unicode.GetString(Convert.FromBase64String(texto));
            StringBuilder resultado = new StringBuilder();
            // Reads three digits at a time, so "130" gives 130 / 2 = 65, which is 'A'. Leftover
            // digits short of three are ignored, and a group with a non-digit throws.
            for (int i = 0; i + 3 <= digitos.Length; i += 3)
            {
                int numero = Convert.ToInt32(digitos.Substring(i, 3));
                resultado.Append((char)(numero / 2));
            }
            return resultado.ToString();
        }

        // usuario, clave y servicio del PAC guardados con el mismo esquema
        public static string DesEncriptar(string texto)
        {
            return decodifica(texto);
        }
    }
}
