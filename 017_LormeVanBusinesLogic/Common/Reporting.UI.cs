using System;
using System.Data;
using System.IO;
using FastReport;

namespace LormeVan.BusinesLogic
{
    public static partial class Reporting
    {
        /// <summary>
        /// Loads the report template (Reports\&lt;name&gt;.frx, as ShowReport) into rpt and registers the data
        /// as "dsGlobalData", for the caller to show the report in its own window.
        /// Returns false (after logging) when the template cannot be loaded.
        /// </summary>
        public static bool ShowReport(string path, DataSet ds, Report rpt, bool IsDesigner = false)
        {
            try
            {
                rpt.Load(@".\Reports\" + System.IO.Path.GetFileNameWithoutExtension(path) + ".frx");
                rpt.RegisterData(ds, "dsGlobalData", true);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не удается сформировать отчёт. Пожалуйста обратитесь к специалисту.", ELogStatus.Critical, true);
                return false;
            }
        }

        /// <summary>
        /// Prints (or, with IsPrint false, previews) the label NameLabel for each good of printData,
        /// with the given attribute, as the BindingSource overload does for the current row.
        /// </summary>
        public static void PrintCurrentLabel(PrintData printData, string NameLabel, bool IsPrint, int AttributeID)
        {
            try
            {
                LabelManager.Labels labels = new LabelManager.Labels();
                labels.dsGlobalData = CurrentSettings_v2.dsGlobalData;
                Organization_v2.GetOrganizations(labels.dsGlobalData);
                FileInfo file = new FileInfo(GetPathDefaultLabel(NameLabel, AttributeID));
                if (!file.Exists)
                {
                    AppLogs.MessageLog("Не найден шаблон для печати по следующему пути:\n" + file.FullName + "\nВозможно шаблон был удалён, задать шаблон по умолчанию можно в модуле \"Печати этикеток\".", ELogStatus.Warning, true);
                    return;
                }
                foreach (Good_v3 good in printData.Goods)
                {
                    using (Report rpt = new Report())
                    {
                        rpt.Load(file.FullName);
                        rpt.RegisterData(labels.GetData(good.ID, AttributeID), "dsGlobalData", true);
                        rpt.PrintSettings.ShowDialog = false;
                        if (IsPrint)
                        {
                            if (!CurrentSettings_v2.DefaultLabelPrinter.Contains("#Принтер в Windows по умолчанию"))
                                rpt.PrintSettings.Printer = CurrentSettings_v2.DefaultLabelPrinter;
                            rpt.Print();
                        }
                        else
                            rpt.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Печать этикетки не возможно завершить успешно. Обратитесь пожалуйста к специалисту.", ELogStatus.Critical, true);
            }
        }
    }
}
