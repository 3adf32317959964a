using System.IO;
using System.Linq;

namespace Net.Tortevik.SqlBak.Tools.Files
{
    public static class FileUtil
    {
        /// <summary>The name with every character a file name can't hold (on any system the program runs on) made "_".</summary>
        public static string CorrectFileName(string fileName)
        {
            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            return new string((fileName ?? string.Empty).Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
