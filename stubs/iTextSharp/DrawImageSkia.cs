// Puente de iTextSharp 5.x a iTextSharp.LGPLv2.Core 3.8.1: en 5.x Barcode.CreateDrawingImage(Color, Color) devolvía un
// System.Drawing.Image y el programa lo dibuja con Graphics.DrawImage(imagen, Point) (CodigoBarras.cs); en 3.8.1 devuelve
// un SkiaSharp.SKBitmap. Este método de extensión dibuja ese SKBitmap con System.Drawing (pasándolo por PNG).
using System.Drawing;
using System.IO;
using SkiaSharp;

namespace iTextSharp.text.pdf
{
    public static class DrawImageSkia
    {
        public static void DrawImage(this Graphics g, SKBitmap imagen, Point punto)
        {
            using (SKImage sk = SKImage.FromBitmap(imagen))
            using (SKData png = sk.Encode(SKEncodedImageFormat.Png, 100))
            using (MemoryStream ms = new MemoryStream(png.ToArray()))
            using (Bitmap bmp = new Bitmap(ms))
                g.DrawImage(bmp, punto);
        }
    }
}
