/*
 * Works out the folder paths the application stores its data in, and makes sure each folder exists
 * on disk. A root data folder is chosen per user or for the whole machine, depending on
 * CurrentSettings_v2.IsStartRDP, and most properties add a subfolder to that root. The default
 * template folder sits under the executable's base directory instead, and the offline folder under
 * AppSettings.PathApp. Each getter creates its folder when it is missing; if that fails it logs
 * the exception and still returns the path, so callers cannot count on the folder existing.
 * Nothing is cached: every read rebuilds the path from the current settings and checks the disk
 * again.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace LormeVan.BusinesLogic
{
    public static partial class Paths
    {

        /// <summary>
        /// Root of most data folders. It ends in a backslash so callers can append subfolder names
        /// directly. When CurrentSettings_v2.IsStartRDP is true the root is under the current
        /// user's roaming ApplicationData, otherwise under CommonApplicationData, which all users
        /// of the machine share. It is recomputed on every read, so changing that setting moves
        /// every folder built from it. This property itself never creates the folder.
        /// </summary>
        public static string PathDataApp
        {
            get
            {
                if (CurrentSettings_v2.IsStartRDP)
                    return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\MiDays\LormeVan\";
                else
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\MiDays\LormeVan\";
                }
            }
        }

        public static string GetPathTemplateDefault
        {
            get { 
                // Unlike the other folders, this one sits under the executable's base directory
                // rather than PathDataApp, so it does not depend on IsStartRDP.
                string path = AppDomain.CurrentDomain.BaseDirectory + "TemplateDefault\\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    // DirectoryInfo.Create also creates any missing parent folders, so the first
                    // read of a property can build the whole chain down from the root.
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    // A failure to create the folder is only logged and the path is returned
                    // anyway, so the caller may receive a folder that does not exist.
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathDeferReceipt
        {
            get
            {
                string path = PathDataApp + @"DeferReceipt\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathMedia
        {
            get
            {
                string path = PathDataApp + @"Media\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathTemplateLabel
        {
            get
            {
                string path = PathDataApp + @"TemplateLabel\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathScreenshots
        {
            get
            {
                // The folder is nested two levels deep, so both Logs and Screenshots are created
                // under the root if they are missing.
                string path = PathDataApp + @"Logs\Screenshots\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathTemplateReceipt
        {
            get
            {
                string path = PathDataApp + @"TemplateReceipt\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathAlkoDeclaration
        {
            get
            {
                string path = PathDataApp + @"AlkoDeclaration\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPath1CRenridex
        {
            get
            {
                string path = PathDataApp + @"1CRenridex\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathTelraTix
        {
            get
            {
                string path = PathDataApp + @"TelraTix\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathSerialization
        {
            get
            {
                // Gives a separate folder per database and per user. With DatabaseName Shop and
                // ActiveUserID 5 the path is PathDataApp + Serialization\Shop\5\. Both values are
                // read at call time, so the folder follows whichever database and user are active
                // then.
                string path = string.Format(@"{0}Serialization\{1}\{2}\", PathDataApp, CurrentSettings_v2.DatabaseName, CurrentSettings_v2.ActiveUserID);
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathCommonSerialization
        {
            get
            {
                // Parent of the per-user folders from GetPathSerialization: one folder per
                // database, shared by all its users, for example Serialization\Shop\.
                string path = string.Format(@"{0}Serialization\{1}\", PathDataApp, CurrentSettings_v2.DatabaseName);
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }

        public static string GetPathOffline
        {
            get
            {
                // Built on AppSettings.PathApp rather than PathDataApp, so it does not follow
                // IsStartRDP. The name is appended with no separator, so PathApp is expected to
                // end with a backslash.
                string path = AppSettings.PathApp + "Offline\\";
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists) { dirInfo.Create(); }
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
                return path;
            }
        }
    }
}
