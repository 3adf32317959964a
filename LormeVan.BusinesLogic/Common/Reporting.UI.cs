using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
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

        /// <summary>
        /// Loads the chosen print templates (PrintManager.xml entries) one after another into rpt with the
        /// data of printData, and prepares their pages together (as PreviewDocumens with several rows),
        /// for the caller to show rpt in its own preview or designer window.
        /// </summary>
        public static void PreviewDocumens_v3(List<PrintManager_v2> listPrint, PrintData printData, Report rpt)
        {
            try
            {
                var env = new FastReport.EnvironmentSettings();
                env.PreviewSettings.ShowInTaskbar = true;
                env.UseRibbonUI = true;
                env.EmailSettings.AllowUI = true;
                env.EmailSettings.Host = CurrentSettings_v2.SmtpHost;
                env.EmailSettings.Port = CurrentSettings_v2.SmtpPort;
                env.EmailSettings.UserName = CurrentSettings_v2.SmtpLogin;
                env.EmailSettings.Password = CurrentSettings_v2.SmtpPassword;
                env.EmailSettings.EnableSSL = CurrentSettings_v2.SmtpEnableSSL;
                env.EmailSettings.Address = CurrentSettings_v2.SmtpLogin;
                foreach (var doc in listPrint)
                {
                    string dir = doc.DocFilePath;
                    if (!printData.IsExistServiceGoods && dir.Contains("ActService.frx"))
                        continue;
                    dir = dir.Replace(".\\Documents\\", AppDomain.CurrentDomain.BaseDirectory + "Documents\\");
                    if (!new FileInfo(dir).Exists)
                    {
                        AppLogs.MessageLog("Не найден шаблон " + dir + " для печати документа.", ELogStatus.Warning, false);
                        continue;
                    }
                    rpt.Load(dir);
                    rpt.SetParameterValue("InventoryPrice", CurrentSettings_v2.InventoryPrice);
                    rpt.RegisterData(printData.dsTemp, "dsReport", true);
                    rpt.RegisterData(printData.Objects, "Objects_v2");
                    rpt.RegisterData(printData.ObjectsTransferIn, "ObjectsTransferIn");
                    rpt.RegisterData(printData.ObjectsTransferOut, "ObjectsTransferOut");
                    rpt.RegisterData(printData.Users, "Users_v2");
                    rpt.RegisterData(printData.Organizations, "Organizations_v2");
                    rpt.RegisterData(printData.Partners, "Partners_v2");
                    rpt.RegisterData(printData.Goods, "Goods_v2");
                    rpt.RegisterData(printData.Operations, "Operations");
                    rpt.RegisterData(printData.PriceGroups, "PriceGroups");
                    rpt.RegisterData(printData.opData, "opData");
                    PrintData.PreparingFastReport(rpt);
                    rpt.EmailSettings.Recipients = printData.Email?.Split(',');
                    rpt.EmailSettings.Subject = "Отправка документа";
                    rpt.EmailSettings.Message = "Здравствуйте.\nФайл во вложении.";
                    if (!printData.IsDesign)
                        rpt.Prepare(true);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка при передаче в FastReport", ELogStatus.Critical, false, false);
            }
        }

        /// <summary>
        /// PreviewReports for the tables of ds, with the page orientation of the report window: the pages
        /// are set to isLandScape and the orientation left at closing is handed back.
        /// </summary>
        public static void PreviewReports(DataSet ds, string Text, string objName)
        {
            bool isLandScape = false;
            PreviewReports(ds, Text, ref isLandScape, objName);
        }

        public static void PreviewReports(DataSet ds, string Text, ref bool isLandScape, string objName)
        {
            try
            {
                var env = new FastReport.EnvironmentSettings();
                env.PreviewSettings.ShowInTaskbar = true;
                env.UseRibbonUI = true;
                using (Report rpt = new Report())
                {
                    env.EmailSettings.AllowUI = true;
                    env.EmailSettings.Host = CurrentSettings_v2.SmtpHost;
                    env.EmailSettings.Port = CurrentSettings_v2.SmtpPort;
                    env.EmailSettings.UserName = CurrentSettings_v2.SmtpLogin;
                    env.EmailSettings.Password = CurrentSettings_v2.SmtpPassword;
                    env.EmailSettings.EnableSSL = CurrentSettings_v2.SmtpEnableSSL;
                    env.EmailSettings.Address = CurrentSettings_v2.SmtpLogin;
                    var stream2 = Assembly.GetExecutingAssembly().GetManifestResourceStream("ZalvaLio.PrintForm.ReportPrint.frx");
                    rpt.Load(stream2);
                    rpt.SetParameterValue("Parametr", Text);
                    rpt.SetParameterValue("InventoryPrice", CurrentSettings_v2.InventoryPrice);
                    rpt.RegisterData(ds, "dsGlobalData", true);
                    // Landscape: paper wider than high (width and height swapped for the other orientation).
                    foreach (var page in rpt.Pages)
                        if (page is ReportPage reportPage && (reportPage.PaperWidth > reportPage.PaperHeight) != isLandScape)
                        {
                            var width = reportPage.PaperWidth;
                            reportPage.PaperWidth = reportPage.PaperHeight;
                            reportPage.PaperHeight = width;
                        }
                    rpt.Show();
                    if (rpt.Pages.Count > 0 && rpt.Pages[0] is ReportPage first)
                        isLandScape = first.PaperWidth > first.PaperHeight;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка при передаче в FastReport", ELogStatus.Critical, false, true);
            }
        }
    }
}
