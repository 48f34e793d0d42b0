// Stand-in for the BarcodeLib library: the members the label editor calls (RawData, Encode,
// Generate_Labels, TYPE.CODE128 and the QR encoding). The codes are drawn by ZXing.Net.
using System;
using System.Drawing;
using ThoughtWorks.QRCode.Codec;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using ZXing.Rendering;

namespace BarcodeLib
{
    public enum TYPE { CODE128 }

    public class Barcode
    {
        // the label editor shows a linear code 288 pixels wide and keeps its lowest rows
        const int BarWidth = 288, BarHeight = 100;

        /// <summary>The text the next Encode(TYPE, ...) draws.</summary>
        public string RawData { get; set; } = "";

        /// <summary>Draws RawData as a barcode of the given type in the given colours.</summary>
        public Image Encode(TYPE type, Color foreColor, Color backColor)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = BarWidth, Height = BarHeight, PureBarcode = true },
                Renderer = new BitmapRenderer { Foreground = foreColor, Background = backColor }
            };
            return writer.Write(RawData);
        }

        /// <summary>Returns the barcode image with RawData written in a band under the bars.</summary>
        public Image Generate_Labels(Image img)
        {
            using (Font font = new Font("Arial", 10))
            {
                int band = font.Height + 2;
                Bitmap labeled = new Bitmap(img.Width, img.Height + band);
                using (Graphics g = Graphics.FromImage(labeled))
                {
                    g.Clear(Color.White);
                    g.DrawImage(img, 0, 0, img.Width, img.Height);
                    StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                    g.DrawString(RawData, font, Brushes.Black, new RectangleF(0, img.Height, img.Width, band), sf);
                }
                return labeled;
            }
        }

        /// <summary>
        /// Draws content as a QR code: scale pixels per module, the given version (0 picks the
        /// smallest that fits), error correction level L. The label editor passes only BYTE and L;
        /// ZXing picks the data mode from the content.
        /// </summary>
        public Image Encode(string content, QRCodeEncoder.ENCODE_MODE mode, int scale, int version, QRCodeEncoder.ERROR_CORRECTION correction)
        {
            QrCodeEncodingOptions options = new QrCodeEncodingOptions { Margin = 0, CharacterSet = "UTF-8", ErrorCorrection = ErrorCorrectionLevel.L };
            if (version > 0) options.QrVersion = version;
            BitMatrix modules = new BarcodeWriterGeneric { Format = BarcodeFormat.QR_CODE, Options = options }.Encode(content);
            int s = Math.Max(scale, 1);
            Bitmap bmp = new Bitmap(modules.Width * s, modules.Height * s);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int y = 0; y < modules.Height; y++)
                    for (int x = 0; x < modules.Width; x++)
                        if (modules[x, y]) g.FillRectangle(Brushes.Black, x * s, y * s, s, s);
            }
            return bmp;
        }
    }
}
