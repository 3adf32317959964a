using System;
using System.Windows;
using System.Windows.Interop;

namespace Net.Tortevik.SQLBackupAndFTP.Form.Tools
{
    /// <summary>A WPF window as the owner of a WinForms dialog.</summary>
    public class Win32WindowWrapper : System.Windows.Forms.IWin32Window
    {
        public Win32WindowWrapper(Window window)
        {
            Handle = new WindowInteropHelper(window).Handle;
        }

        public IntPtr Handle { get; }
    }
}
