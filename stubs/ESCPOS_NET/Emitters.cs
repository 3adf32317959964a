// Stand-in for the ESCPOS_NET library (namespace ESCPOS_NET.Emitters): the EPSON emitter, which
// builds the ESC/POS command bytes of the Epson command set for text styles, alignment, code pages,
// cuts, barcodes, QR codes and raster images. Nothing is sent here: the bytes go to a printer.
using System;
using System.Text;
using ESCPOS_NET.Extensions;
using ESCPOS_NET.Utilities;
using ESCPOS_NET.Utils;

namespace ESCPOS_NET.Emitters
{
    /// <summary>Print modes of ESC ! n; each value is its bit in n.</summary>
    [Flags]
    public enum PrintStyle
    {
        None = 0,
        FontB = 1,
        Bold = 1 << 3,
        DoubleHeight = 1 << 4,
        DoubleWidth = 1 << 5,
        Underline = 1 << 7
    }

    /// <summary>Character code tables of ESC t n; each value is its n.</summary>
    public enum CodePage
    {
        ONE_PASS_KANJI = 7,
        PC866_CYRILLIC2 = 17,
        WPC1251_CYRILLIC = 46
    }

    /// <summary>Barcode systems of GS k m (function B); each value is its m.</summary>
    public enum BarcodeType
    {
        JAN13_EAN13 = 67,
        JAN8_EAN8 = 68,
        CODE128 = 73
    }

    /// <summary>Code sets of CODE128, sent as "{B" before the data.</summary>
    public enum BarcodeCode
    {
        CODE_B = 'B'
    }

    /// <summary>QR code models of GS ( k function 165; each value is its n1.</summary>
    public enum TwoDimensionCodeType
    {
        QRCODE_MODEL2 = 50
    }

    /// <summary>QR code module sizes in dots (GS ( k function 167).</summary>
    public enum Size2DCode
    {
        NORMAL = 4
    }

    /// <summary>QR code error correction levels of GS ( k function 169; each value is its n.</summary>
    public enum CorrectionLevel2DCode
    {
        PERCENT_7 = 48
    }

    public class EPSON
    {
        private const byte ESC = 0x1B;
        private const byte GS = 0x1D;
        private const byte LF = 0x0A;

        /// <summary>Prints the buffer and feeds one line.</summary>
        public byte[] PrintLine() => new byte[] { LF };

        public byte[] LeftAlign() => new byte[] { ESC, (byte)'a', 0 };
        public byte[] CenterAlign() => new byte[] { ESC, (byte)'a', 1 };
        public byte[] RightAlign() => new byte[] { ESC, (byte)'a', 2 };

        /// <summary>Sets all print modes at once; PrintStyle.None clears them.</summary>
        public byte[] SetStyles(PrintStyle style) => new byte[] { ESC, (byte)'!', (byte)style };

        public byte[] CodePage(CodePage codePage) => new byte[] { ESC, (byte)'t', (byte)codePage };

        public byte[] FullCut() => new byte[] { GS, (byte)'V', 0 };
        public byte[] PartialCut() => new byte[] { GS, (byte)'V', 1 };
        public byte[] FullCutAfterFeed(int lineCount) => new byte[] { GS, (byte)'V', 65, (byte)lineCount };
        public byte[] PartialCutAfterFeed(int lineCount) => new byte[] { GS, (byte)'V', 66, (byte)lineCount };

        /// <summary>
        /// GS k m n d1...dn. CODE128 data starts with the code set selector, for example "{B".
        /// </summary>
        public byte[] PrintBarcode(BarcodeType type, string barcode, BarcodeCode code = BarcodeCode.CODE_B)
        {
            string data = type == BarcodeType.CODE128 ? "{" + (char)code + barcode : barcode;
            byte[] bytes = Encoding.ASCII.GetBytes(data);
            if (bytes.Length > 255)
                throw new ArgumentException("Barcode data is too long.", nameof(barcode));
            return ByteSplicer.Combine(new byte[] { GS, (byte)'k', (byte)type, (byte)bytes.Length }, bytes);
        }

        /// <summary>
        /// GS ( k: selects the model, module size and error correction, stores the data in the
        /// symbol storage area and prints the symbol.
        /// </summary>
        public byte[] PrintQRCode(string data, TwoDimensionCodeType type = TwoDimensionCodeType.QRCODE_MODEL2, Size2DCode size = Size2DCode.NORMAL, CorrectionLevel2DCode correction = CorrectionLevel2DCode.PERCENT_7)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            if (bytes.Length > 7089)
                throw new ArgumentException("QR code data is too long.", nameof(data));
            return ByteSplicer.Combine(
                new byte[] { GS, (byte)'(', (byte)'k', 4, 0, 49, 65, (byte)type, 0 },
                new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 67, (byte)size },
                new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 69, (byte)correction },
                ByteSplicer.Combine(new byte[] { GS, (byte)'(', (byte)'k' }, (bytes.Length + 3).ToLowHigh(), new byte[] { 49, 80, 48 }, bytes),
                new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 81, 48 });
        }

        /// <summary>
        /// Prints an image file (any format System.Drawing reads) as a monochrome raster image.
        /// isHiDPI prints one dot per pixel, otherwise each pixel takes two dots each way. maxWidth
        /// (in pixels, -1 for none) scales a wider image down. Legacy mode uses GS v 0; otherwise
        /// the image is stored as graphics data with GS ( L and printed in the given colour (1-4).
        /// </summary>
        public byte[] PrintImage(byte[] image, bool isHiDPI, bool isLegacy = false, int maxWidth = -1, int color = 1)
        {
            RasterImage raster = RasterImage.FromImage(image, maxWidth);
            if (isLegacy)
            {
                byte mode = (byte)(isHiDPI ? 0 : 3);
                return ByteSplicer.Combine(new byte[] { GS, (byte)'v', (byte)'0', mode }, raster.BytesPerRow.ToLowHigh(), raster.Height.ToLowHigh(), raster.Data);
            }

            byte scale = (byte)(isHiDPI ? 1 : 2);
            byte[] header = ByteSplicer.Combine(new byte[] { 48, 112, 48, scale, scale, (byte)(48 + color) }, raster.Width.ToLowHigh(), raster.Height.ToLowHigh());
            int length = header.Length + raster.Data.Length;
            byte[] store = length <= ushort.MaxValue
                ? ByteSplicer.Combine(new byte[] { GS, (byte)'(', (byte)'L' }, length.ToLowHigh(), header, raster.Data)
                : ByteSplicer.Combine(new byte[] { GS, (byte)'8', (byte)'L' }, BitConverter.GetBytes(length), header, raster.Data);
            return ByteSplicer.Combine(store, new byte[] { GS, (byte)'(', (byte)'L', 2, 0, 48, 50 });
        }
    }
}
