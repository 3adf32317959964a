using System;
using System.Drawing;
using System.IO;

namespace LormeVan.TeltaRex
{
    public class Docs
    {
        private Image _image;

        public string DocPath { get; set; }
        
        public string DocFilePath { get; set; }
        
        public string DocName { get; set; }
        
        public string Description { get; set; }
        
        public string Author { get; set; }
        
        public Image Image
        {
            get
            {
                // Decoded only on first read. Once cached, later changes to PictureBase64 are
                // ignored. Null or empty text returns null.
                if (_image == null && !String.IsNullOrEmpty(PictureBase64))
                {
                    // Malformed text throws FormatException here, and every later read retries
                    // because nothing was cached.
                    // The stream must stay open for as long as the image is used.
                    MemoryStream stream = new MemoryStream(Convert.FromBase64String(PictureBase64));
                    _image = Image.FromStream(stream);
                }

                return _image;
            }
        }
        public string PictureBase64 { get; set; }
    }
}
