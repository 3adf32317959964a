/*
 * Starts the Windows Forms app: sets visual styles and text rendering, then runs FMain's message
 * loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace NortaDor
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or it throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FMain());
        }
    }
}
