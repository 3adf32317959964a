using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LormeVan
{
    /// <summary>
    /// Конструктор отчетов на странице главного окна (FReportPreview, "Фильтр" в режиме конструктора): окно FReportDesigner
    /// программы ReportEditor.exe (033), которую режим обслуживания (FGodMode) запускает из папки программы
    /// </summary>
    public class FReportDesigner_v2 : Form
    {
        public FReportDesigner_v2(string[] args, Form mainForm)
        {
            Assembly editor = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportEditor.exe"));
            var designer = (Form)Activator.CreateInstance(editor.GetType("ReportEditor.FReportDesigner"), new object[] { args });
            designer.TopLevel = false;
            designer.FormBorderStyle = FormBorderStyle.None;
            designer.Dock = DockStyle.Fill;
            designer.Visible = true;
            Controls.Add(designer);
        }
    }
}
