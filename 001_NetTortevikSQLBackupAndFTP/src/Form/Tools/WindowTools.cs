using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Net.Tortevik.SQLBackupAndFTP.Form.Tools
{
    /// <summary>
    /// Helpers for the program's windows.
    /// </summary>
    public static class WindowTools
    {
        /// <summary>
        /// The system's shield icon that marks an action needing administrator rights.
        /// </summary>
        public static ImageSource GetAdministratorShield()
        {
            return Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Shield.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// Shortens <paramref name="path"/> to at most <paramref name="maxLength"/> characters: the start of the path,
        /// "...", then the file name. A path that fits is returned as it is.
        /// </summary>
        public static string PathShortener(string path, int maxLength)
        {
            if (string.IsNullOrEmpty(path) || path.Length <= maxLength)
            {
                return path;
            }

            const string Ellipsis = "...";
            var tail = Path.DirectorySeparatorChar + Path.GetFileName(path);
            var head = maxLength - Ellipsis.Length - tail.Length;
            return head > 0
                ? path.Substring(0, head) + Ellipsis + tail
                : Ellipsis + path.Substring(path.Length - Math.Max(0, maxLength - Ellipsis.Length));
        }
    }
}
