/*
 * Holds one process-wide callback for showing a form; RegisterHandler overwrites it, and it stays
 * null until registered.
 */
using Krypton.Toolkit;
using System.Windows.Forms;

namespace LormeVan.UI.Controllers
{
    public static class CommonUI
    {
        public delegate void ShowPageHandler(Form form);

        public static ShowPageHandler pageHandler = null;

        public static void RegisterHandler(ShowPageHandler pageHandler)
        {
            CommonUI.pageHandler = pageHandler;
        }
    }
}
