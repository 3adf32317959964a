using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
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
        private const int GwlStyle = -16;
        private const int GwlExStyle = -20;
        private const int WsExDlgModalFrame = 0x0001;
        private const int SwpNoSize = 0x0001;
        private const int SwpNoMove = 0x0002;
        private const int SwpNoZOrder = 0x0004;
        private const int SwpFrameChanged = 0x0020;
        private const uint WmSetIcon = 0x0080;

        /// <summary>The title-bar buttons of a window (their window-style bits).</summary>
        public enum WindowButton
        {
            Maximize = 0x00010000,
            Minimize = 0x00020000
        }

        /// <summary>Takes the icon off a window's title bar (a dialog frame without icon).</summary>
        public static void RemoveIcon(Window window)
        {
            var handle = new WindowInteropHelper(window).Handle;
            SetWindowLong(handle, GwlExStyle, GetWindowLong(handle, GwlExStyle) | WsExDlgModalFrame);
            SendMessage(handle, WmSetIcon, IntPtr.Zero, IntPtr.Zero);
            SendMessage(handle, WmSetIcon, new IntPtr(1), IntPtr.Zero);
            SetWindowPos(handle, IntPtr.Zero, 0, 0, 0, 0, SwpNoMove | SwpNoSize | SwpNoZOrder | SwpFrameChanged);
        }

        /// <summary>Disables a title-bar button of a window.</summary>
        public static void DisableWindowButton(Window window, WindowButton button)
        {
            DisableWindowButtons(window, new[] { button });
        }

        /// <summary>Disables the title-bar buttons given of a window.</summary>
        public static void DisableWindowButtons(Window window, params WindowButton[] buttons)
        {
            var handle = new WindowInteropHelper(window).Handle;
            var style = GetWindowLong(handle, GwlStyle);
            foreach (var button in buttons)
            {
                style &= ~(int)button;
            }

            SetWindowLong(handle, GwlStyle, style);
        }

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, int flags);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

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
