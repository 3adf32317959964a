using System;
using System.IO;

namespace LormeVan.TeltaRex.Settings
{
    /// <summary>
    /// Named label template files and application folders; each path getter creates its folder on
    /// first access.
    /// </summary>
    public static class CurrentSettings
    {
        /// <summary>
        /// Этикетка за один элемент 35 х 22 мм
        /// </summary>
        public const string LabelDefault = "LabelDefault.frx";
        /// <summary>
        /// Этикетка под принтер атрибутов
        /// </summary>
        public const string AttributeLabelDefault = "AttributeLabelDefault.frx";
        /// <summary>
        /// Этикетка МегаХенд 56 х 100
        /// </summary>
        public const string TelraTixLabelDefault = "TelraTixLabelDefault.frx";

        /// <summary>
        /// Получить путь к данным эдо по текущей программе
        /// </summary>
        public static string GetPathEdo
        {
            // Every getter builds a new path and checks the disk on each read, so callers reading
            // it in a loop touch the file system each time.
            get
            {
                //Получаем путь к локальным файлам программы
                string path = BusinesLogic.Paths.PathDataApp + "Edo" + @"\";

                // If the folder cannot be created, the error is only logged and the path is still
                // returned, so callers must expect a missing folder.
                try
                {
                    // Проверяем является ли каталог 
                    DirectoryInfo dir = new DirectoryInfo(path);
                    if (!dir.Exists)
                    {
                        // Каталог отсутствует, создаем новый в этом месте
                        dir.Create();
                    }
                }
                catch (Exception ex)
                {
                    BusinesLogic.AppLogs.MessageLog(ex, "", BusinesLogic.ELogStatus.Debug, false, true);
                }

                // The path always ends with a backslash, so callers can append a file name
                // directly.
                return path;
            }
        }

        /// <summary>
        /// Получить путь к быстрым отчетам, в корне папки с программой
        /// </summary>
        public static string GetPathQuickReports
        {
            // Sits under the program's base directory, so writing here depends on the install
            // folder being writable.
            get
            {
                //Получаем путь к локальным файлам программы
                string path = $"{AppDomain.CurrentDomain.BaseDirectory}QuickReports" + @"\";

                try
                {
                    // Проверяем является ли каталог 
                    DirectoryInfo dir = new DirectoryInfo(path);
                    if (!dir.Exists)
                    {
                        // Каталог отсутствует, создаем новый в этом месте
                        dir.Create();
                    }
                }
                catch (Exception ex)
                {
                    BusinesLogic.AppLogs.MessageLog(ex, "", BusinesLogic.ELogStatus.Debug, false, true);
                }

                return path;
            }
        }

        /// <summary>
        /// Получить путь к документам, в корне папки с программой
        /// </summary>
        public static string GetPathDocuments
        {
            // Same base directory as quick reports; the trailing backslash lets file names be
            // appended directly.
            get
            {
                //Получаем путь к локальным файлам программы
                string path = $"{AppDomain.CurrentDomain.BaseDirectory}Documents" + @"\";

                try
                {
                    // Проверяем является ли каталог 
                    DirectoryInfo dir = new DirectoryInfo(path);
                    if (!dir.Exists)
                    {
                        // Каталог отсутствует, создаем новый в этом месте
                        dir.Create();
                    }
                }
                catch (Exception ex)
                {
                    BusinesLogic.AppLogs.MessageLog(ex, "", BusinesLogic.ELogStatus.Debug, false, true);
                }

                return path;
            }
        }
        
        /// <summary>
        /// Получить путь к бекапу отложенных чеков  этот путь на уровне ниже тех данных что мы храним в отложках, внутри папки Backup 
        /// </summary>
        public static string GetPathBackupDeferReceipt
        {
            // Nested inside the deferred receipts folder, one level below the data kept there;
            // creating it also creates the parent if missing.
            get
            {
                //Получаем путь к локальным файлам программы
                string path = $"{BusinesLogic.Paths.GetPathDeferReceipt}Backup" + @"\";

                try
                {
                    // Проверяем является ли каталог 
                    DirectoryInfo dir = new DirectoryInfo(path);
                    if (!dir.Exists)
                    {
                        // Каталог отсутствует, создаем новый в этом месте
                        dir.Create();
                    }
                }
                catch (Exception ex)
                {
                    BusinesLogic.AppLogs.MessageLog(ex, "", BusinesLogic.ELogStatus.Debug, false, true);
                }

                return path;
            }
        }

        /// <summary>
        /// Получить путь к данным программы
        /// </summary>
        public static string GetPathApp
        {
            // Shared settings live in the machine-wide application data folder, common to all
            // Windows users, not in the per-user profile.
            get
            {
                //Получаем пусть по по умолчания для общих данных настроек
                string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\MiDays\LormeVan\";

                try
                {
                    // Проверяем является ли каталог 
                    DirectoryInfo dir = new DirectoryInfo(path);
                    if (!dir.Exists)
                    {
                        // Каталог отсутствует, создаем новый в этом месте
                        dir.Create();
                    }
                }
                catch (Exception ex)
                {
                    BusinesLogic.AppLogs.MessageLog(ex, "", BusinesLogic.ELogStatus.Debug, false, true);
                }

                return path;
            }
        }
    }
}
