// Stand-in for the FastReport reporting library: the environment settings (one shared set for the
// whole program, as every instance edits the same settings) and the designer's custom save dialog.
using System;
using FastReport.Design;

namespace FastReport
{
    public class PreviewSettings
    {
        public bool ShowInTaskbar { get; set; }
    }

    public class EnvironmentSettings
    {
        internal static readonly PreviewSettings Preview = new PreviewSettings();
        internal static readonly FastReport.Utils.EmailAccount Email = new FastReport.Utils.EmailAccount();
        internal static bool RibbonUI;
        private static event OpenSaveDialogEventHandler customSaveDialog;

        public PreviewSettings PreviewSettings => Preview;
        public FastReport.Utils.EmailAccount EmailSettings => Email;

        public bool UseRibbonUI
        {
            get { return RibbonUI; }
            set { RibbonUI = value; }
        }

        /// <summary>Raised when the designer saves a report, in place of its own save dialog.</summary>
        public event OpenSaveDialogEventHandler CustomSaveDialog
        {
            add { customSaveDialog += value; }
            remove { customSaveDialog -= value; }
        }

        internal static bool HasCustomSaveDialog => customSaveDialog != null;

        internal static void OnCustomSaveDialog(object sender, OpenSaveDialogEventArgs e) => customSaveDialog?.Invoke(sender, e);
    }
}

namespace FastReport.Utils
{
    /// <summary>The SMTP account used to send a report by e-mail.</summary>
    public class EmailAccount
    {
        public string Address { get; set; } = "";
        public string Host { get; set; } = "";
        public int Port { get; set; } = 25;
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
        public bool EnableSSL { get; set; }
        public bool AllowUI { get; set; }
    }
}

namespace FastReport.Design
{
    public delegate void OpenSaveDialogEventHandler(object sender, OpenSaveDialogEventArgs e);

    public class OpenSaveDialogEventArgs : EventArgs
    {
        public OpenSaveDialogEventArgs(Designer designer, string fileName)
        {
            Designer = designer;
            FileName = fileName;
        }

        public Designer Designer { get; }
        public string FileName { get; set; }
        public bool Cancel { get; set; }
    }
}
