// Stand-in for the ESCPOS_NET library (namespaces ESCPOS_NET.Utilities, ESCPOS_NET.Extensions,
// ESCPOS_NET.Utils): the byte helpers of the emitters and printers: joining command arrays,
// two-byte lengths, and turning an image into monochrome raster rows.
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace ESCPOS_NET.Utilities
{
    internal static class ByteSplicer
    {
        public static byte[] Combine(params byte[][] arrays)
        {
            return arrays.Where(a => a != null).SelectMany(a => a).ToArray();
        }
    }
}

namespace ESCPOS_NET.Extensions
{
    internal static class ByteExtensions
    {
        /// <summary>The number as the two bytes nL nH of an ESC/POS length or size.</summary>
        public static byte[] ToLowHigh(this int value)
        {
            return new byte[] { (byte)(value & 0xFF), (byte)((value >> 8) & 0xFF) };
        }
    }
}

namespace ESCPOS_NET.Utils
{
    /// <summary>
    /// Rows of one bit per pixel, most significant bit first, a set bit for a dark pixel; each
    /// row is padded to whole bytes.
    /// </summary>
    internal class RasterImage
    {
        public int Width;
        public int Height;
        public int BytesPerRow;
        public byte[] Data;

        public static RasterImage FromImage(byte[] image, int maxWidth)
        {
            using (var stream = new MemoryStream(image))
            using (var source = new Bitmap(stream))
            {
                int width = source.Width, height = source.Height;
                if (maxWidth > 0 && width > maxWidth)
                {
                    height = Math.Max(1, height * maxWidth / width);
                    width = maxWidth;
                }
                using (var bitmap = new Bitmap(source, width, height))
                {
                    var raster = new RasterImage { Width = width, Height = height, BytesPerRow = (width + 7) / 8 };
                    raster.Data = new byte[raster.BytesPerRow * height];
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            // Transparent pixels count as paper.
                            int luminance = (c.R * 299 + c.G * 587 + c.B * 114) / 1000;
                            if (c.A >= 128 && luminance < 128)
                                raster.Data[y * raster.BytesPerRow + x / 8] |= (byte)(0x80 >> (x % 8));
                        }
                    }
                    return raster;
                }
            }
        }
    }
}
