/*
 * Static helpers that revoke reserve sale documents, look up bitmaps in the resource class by
 * reflection, launch an external program from a configured path and start update checks. Each
 * helper reads its inputs from CurrentSettings_v2, and the two update methods set the static
 * AutoUpdater.Mandatory flag before starting.
 */
using LormeVan.BusinesLogic;
using LormeVan.Properties;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AutoUpdaterDotNET;

namespace LormeVan
{
    public class CommonMain
    {
        public static void RevokeReserveSale()
        {
            // When ShippedWork equals EShippedWork.Нет, nothing is revoked and nothing is logged.
            if (CurrentSettings_v2.ShippedWork == (int)EShippedWork.Нет)
                return;

            // A false result from GetReserveSales also skips the log entry below.
            if (!Operations.GetReserveSales(out List<OperationData> documents))
                return;

            foreach (var doc in documents)
            {
                // Copies the number, object ID, operation type, machine name and prefix from each
                // record into a new Document.
                Document document = new Document
                {
                    DocNumber = doc.CurrentDoc,
                    ObjectID = doc.Object.ID,
                    OperType = doc.OperType,
                    MachineName = doc.MachineName,
                    DocPrefix = doc.DocPrefix
                };

                document.RevokeRestoreDoc(EDocStatusType.Revoked);
            }

            // Written once after the loop, even when the returned list was empty.
            ApplicationLog.Add(Lang.ВыполненоАвтоматическоеАннулированиеНеОтгруженныхДокументовСИстёкшимСрокомОтгрузки);
        }

        public static Image GetImageResources(string imageName)
        {
            try
            {
                // Public and non-public static properties are both searched.
                foreach (PropertyInfo info in typeof(Properties.Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (info.PropertyType == typeof(Bitmap))
                    {
                        // Accepts the exact name or the name plus "32". For example, "Save"
                        // matches a Save or Save32 bitmap, whichever reflection lists first.
                        if (info.Name == imageName || info.Name == imageName + "32")
                            return (Image)info.GetValue(null);
                    }
                }
                // Fallback when no bitmap property matches. The catch block returns it too, after
                // logging.
                return GlobalResources.TeltaRex;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [GetImageResources]");
                return GlobalResources.TeltaRex;
            }
        }

        public static void OpenHelpMe()
        {
            if (string.IsNullOrWhiteSpace(CurrentSettings_v2.HelpMePath))
            {
                AppLogs.ShowWarning(Lang.НеЗаданаПрограммаУдалённогоДоступа);
                return;
            }

            if (!new FileInfo(CurrentSettings_v2.HelpMePath).Exists)
            {
                AppLogs.ShowWarning(Lang.ПрограммаУдалённогоДоступаНеДоступнаПоУказанномуПутиПроверьтеПутьВНастройкахПрограммы);
                return;
            }

            // The check above means this only runs for a path that existed at check time.
            System.Diagnostics.Process.Start(CurrentSettings_v2.HelpMePath);

            AppLogs.ShowInfo(Lang.ДождитесьПожалуйстаЗапускаПриложенияУдаленногоДоступаИПослеПредоставьтеДанныеНеобходимыеДляПодключенияНапримерIDИПароль);
        }

        public static void AutoUpdateFIX()
        {
            AppLogs.Info($"Пользователь [{CurrentSettings_v2.ActiveUser.PrintName}] запустил проверку на наличие новой FIX версии программы.");

            // Both update methods differ only in the logged text and the settings URL passed to
            // Start.
            AutoUpdater.Mandatory = true;
            AutoUpdater.Start(CurrentSettings_v2.UrlUpdateSoftwareFixVersion);
        }

        public static void AutoUpdate()
        {
            AppLogs.Info($"Пользователь [{CurrentSettings_v2.ActiveUser.PrintName}] запустил проверку на наличие последней версии программы.");

            AutoUpdater.Mandatory = true;
            AutoUpdater.Start(CurrentSettings_v2.UrlUpdateSoftwareLastVersion);
        }
    }
}
