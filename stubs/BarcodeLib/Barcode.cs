// Stand-in for the outside BarcodeLib library (not served by any registry): the members the
// project calls, drawing the barcode through ZXing.Net.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
    public enum TYPE { CODE128 }

    public class Barcode : IDisposable
    {
        public int Width { get; set; } = 300;
        public int Height { get; set; } = 150;
        public ImageFormat ImageFormat { get; set; } = ImageFormat.Jpeg;

        /// <summary>Draws the data as a barcode of the type in the given colours, Width x Height pixels.</summary>
        public Image Encode(TYPE tipo, string dados, Color foreColor, Color backColor)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = Width, Height = Height, Margin = 0, PureBarcode = true },
                Renderer = new BitmapRenderer { Foreground = foreColor, Background = backColor }
            };
            return writer.Write(dados);
        }

        public void Dispose() { }
    }
}
