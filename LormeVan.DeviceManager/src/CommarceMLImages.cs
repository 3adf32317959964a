/*
 * Pairs a Bitmap image with a file name; nothing links or checks the two values.
 */
using System.Drawing;
using System.IO;

namespace LormeVan.DeviceManager
{
    public class CommarceMLImages
    {
        public CommarceMLImages()
        {
        }

        public string FileName { get; set; }
        public Bitmap File { get; set; }
    }
}
