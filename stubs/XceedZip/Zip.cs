// Stand-in for Xceed.Zip and Xceed.Compression (Xceed Zip for .NET): a zip file seen as a folder, on System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xceed.FileSystem;

namespace Xceed.Compression
{
    public enum CompressionLevel
    {
        None,
        Lowest,
        Normal,
        Highest
    }
}

namespace Xceed.Zip
{
    /// <summary>
    /// Holds the licence key given to the library; this stand-in has no licensed code of its own.
    /// </summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public class ZipArchive : AbstractFolder
    {
        private readonly AbstractFile _file;

        public ZipArchive(AbstractFile file)
        {
            _file = file;
        }

        public Compression.CompressionLevel DefaultCompressionLevel { get; set; } = Compression.CompressionLevel.Normal;

        protected internal override IEnumerable<string> GetFiles(bool recursive)
        {
            using (var archive = System.IO.Compression.ZipFile.OpenRead(_file.FullName))
            {
                return archive.Entries
                    .Where(entry => !entry.FullName.EndsWith("/"))
                    .Where(entry => recursive || !entry.FullName.Contains("/"))
                    .Select(entry => entry.FullName)
                    .ToArray();
            }
        }

        protected internal override Stream OpenRead(string relativePath)
        {
            using (var archive = System.IO.Compression.ZipFile.OpenRead(_file.FullName))
            using (var entry = archive.GetEntry(relativePath).Open())
            {
                var content = new MemoryStream();
                entry.CopyTo(content);
                content.Position = 0;
                return content;
            }
        }

        protected internal override void Write(string relativePath, Stream content, bool replaceExistingFile)
        {
            using (var archive = System.IO.Compression.ZipFile.Open(_file.FullName, System.IO.Compression.ZipArchiveMode.Update))
            {
                var existing = archive.GetEntry(relativePath);
                if (existing != null)
                {
                    if (!replaceExistingFile)
                    {
                        return;
                    }

                    existing.Delete();
                }

                using (var target = archive.CreateEntry(relativePath, ToSystemLevel(DefaultCompressionLevel)).Open())
                {
                    content.CopyTo(target);
                }
            }
        }

        private static System.IO.Compression.CompressionLevel ToSystemLevel(Compression.CompressionLevel level)
        {
            switch (level)
            {
                case Compression.CompressionLevel.None:
                    return System.IO.Compression.CompressionLevel.NoCompression;
                case Compression.CompressionLevel.Lowest:
                    return System.IO.Compression.CompressionLevel.Fastest;
                default:
                    return System.IO.Compression.CompressionLevel.Optimal;
            }
        }
    }
}
