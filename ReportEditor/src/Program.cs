using System;
using System.Linq;
using System.Windows.Forms;

namespace ReportEditor
{
    internal static class Program
    {
        /// <summary>
        /// Конструктор отчетов. Аргументы: [файл отчета .json]; "-quick" [файл] - конструктор быстрых отчетов
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            FReportDesigner.isQuick = args.Length != 0 && args[0] == "-quick";

            if (FReportDesigner.isQuick)
                Application.Run(new FQuickRepDesigner(args.Skip(1).ToArray()));
            else
                Application.Run(new FReportDesigner(args));
        }
    }
}
