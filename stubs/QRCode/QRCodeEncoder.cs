// Sustituto de ThoughtWorks.QRCode (QRCodeEncoder), que no se sirve como paquete: solo los miembros que llama el programa.
// El trabajo lo hace el paquete QRCoder: con su matriz de módulos se dibuja el código QR con System.Drawing
// (funciona en Mono con libgdiplus), del mismo tamaño que daba ThoughtWorks: módulos * escala + 1, sin margen.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        public int QRCodeScale { get; set; } = 4;
        public int QRCodeVersion { get; set; } = 7;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;
        public Color QRCodeBackgroundColor { get; set; } = Color.White;
        public Color QRCodeForegroundColor { get; set; } = Color.Black;

        public virtual Bitmap Encode(string content, Encoding encoding)
        {
            QRCodeGenerator.ECCLevel nivel = QRCodeErrorCorrect == ERROR_CORRECTION.L ? QRCodeGenerator.ECCLevel.L
                : QRCodeErrorCorrect == ERROR_CORRECTION.Q ? QRCodeGenerator.ECCLevel.Q
                : QRCodeErrorCorrect == ERROR_CORRECTION.H ? QRCodeGenerator.ECCLevel.H
                : QRCodeGenerator.ECCLevel.M;
            // versión 0: QRCoder escoge la menor que alcanza, como ThoughtWorks
            int version = QRCodeVersion > 0 ? QRCodeVersion : -1;
            bool utf8 = encoding != null && encoding.WebName == "utf-8";
            QRCodeData datos;
            using (QRCodeGenerator generador = new QRCodeGenerator())
                datos = generador.CreateQrCode(content, nivel, utf8, false, QRCodeGenerator.EciMode.Default, version);
            // ModuleMatrix trae 4 módulos de margen por lado; ThoughtWorks no dejaba margen
            int margen = 4;
            int modulos = datos.ModuleMatrix.Count - 2 * margen;
            Bitmap imagen = new Bitmap(modulos * QRCodeScale + 1, modulos * QRCodeScale + 1);
            using (Graphics g = Graphics.FromImage(imagen))
            using (SolidBrush brocha = new SolidBrush(QRCodeBackgroundColor))
            {
                g.FillRectangle(brocha, new Rectangle(0, 0, imagen.Width, imagen.Height));
                brocha.Color = QRCodeForegroundColor;
                for (int i = 0; i < modulos; i++)
                    for (int j = 0; j < modulos; j++)
                        if (datos.ModuleMatrix[i + margen][j + margen])
                            g.FillRectangle(brocha, j * QRCodeScale, i * QRCodeScale, QRCodeScale, QRCodeScale);
            }
            datos.Dispose();
            return imagen;
        }
    }
}

// Espacios de nombres de ThoughtWorks.QRCode que nombran las líneas using del programa; no usa ningún tipo de ellos.
namespace ThoughtWorks.QRCode.Codec.Data { }
namespace ThoughtWorks.QRCode.Codec.Util { }
namespace ThoughtWorks.QRCode.ExceptionHandler { }
