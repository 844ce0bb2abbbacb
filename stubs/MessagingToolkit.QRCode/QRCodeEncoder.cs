// Stand-in for the outside MessagingToolkit.QRCode library (not served by any registry): the member the
// project calls, drawing the QR code through ZXing.Net.
using System.Drawing;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace MessagingToolkit.QRCode.Codec
{
    public class QRCodeEncoder
    {
        const int Escala = 4;

        /// <summary>QR code (error correction M, UTF-8) of the text, each module Escala pixels, black on white.</summary>
        public Bitmap Encode(string conteudo)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions { Margin = 0, ErrorCorrection = ErrorCorrectionLevel.M, CharacterSet = "UTF-8" }
            };
            writer.Options.Width = writer.Options.Height = writer.Encode(conteudo).Width * Escala;
            return writer.Write(conteudo);
        }
    }
}
