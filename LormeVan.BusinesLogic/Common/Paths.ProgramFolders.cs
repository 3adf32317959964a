using System;
using System.IO;

namespace LormeVan.BusinesLogic
{
    public static partial class Paths
    {
        /// <summary>
        /// Папка программы (без завершающего разделителя)
        /// </summary>
        public static string Program => AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        /// <summary>
        /// Папка плагинов рядом с программой
        /// </summary>
        public static string GetPathPlugins => CreateFolder(AppDomain.CurrentDomain.BaseDirectory + @"Plugins\");

        /// <summary>
        /// Пользовательские скрипты, ожидающие выполнения
        /// </summary>
        public static string GetPathUserScripts => CreateFolder(PathDataApp + @"UserScripts\");

        /// <summary>
        /// Выполненные пользовательские скрипты
        /// </summary>
        public static string GetPathUserScriptsFinish => CreateFolder(PathDataApp + @"UserScripts\Finish\");

        private static string CreateFolder(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
            }
            return path;
        }
    }
}
