/*
 * Builds paths under the common application data folder for legacy job data, reads scheduled job
 * paths and stored destination values back from plain files, and copies an old product's folders
 * into the new layout. All paths derive from GetPrinoraFolder. Schedule data sits in
 * ScheduledTasks\<jobId>\JobPath, and per-destination values sit in
 * Destinations\External\<jobId>\<destinationId>\<key>. CopyOldPrinoraFolder fills the Legacy
 * folder from an old product path, and the other methods read or delete what is there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NLog;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.Business
{
    public static class PathHelper
    {
        /// <summary>
        /// Contains a backslash and is appended as raw text, so the paths built from it are
        /// Windows-style.
        /// </summary>
        private const string ExternalDestinationSubPath = @"Destinations\External";
        private const string VendorName = "WelroDor";
        private const string ProductName = "SQLBackupAndFTP";
        private const string ScheduleFolder = "ScheduledTasks";
        private const string JobPathFileName = "JobPath";
        private const string LegacyFolder = "Legacy";

        /// <summary>
        /// Получить путь к папке сбф
        /// </summary>
        private static string GetPrinoraFolder(Environment.SpecialFolder specialFolder, string vendorName = "", string productName = "", bool legacy = true)
        {
            // Null or empty names fall back to the constants. With defaults and legacy true the
            // result is <CommonApplicationData>\WelroDor\SQLBackupAndFTP\Legacy. With legacy
            // false the last part is dropped.
            if (string.IsNullOrEmpty(productName))
                productName = ProductName;
            if (string.IsNullOrEmpty(vendorName))
                vendorName = VendorName;
            if (!legacy)
                return Path.Combine(Environment.GetFolderPath(specialFolder), $@"{vendorName}\{productName}");
            return Path.Combine(Environment.GetFolderPath(specialFolder), $@"{vendorName}\{productName}", LegacyFolder);
        }

        /// <summary>
        ///     Имя файла с OldPrinora.
        /// Этот файл содержит путь к откуда была запущена задача.
        ///  </summary>
        public static IEnumerable<KeyValuePair<string, string>> GetScheduledJob()
        {
            var scheduleFolder = GetScheduleFolder();
            if (!Directory.Exists(scheduleFolder))
            {
                return new Dictionary<string, string>();
            }
            // GetDirectories runs at once, but the File.Exists checks and file reads run only when
            // the result is enumerated. Each subfolder that holds a JobPath file yields one pair
            // with an empty key and the file's text as its value.
            return Directory.GetDirectories(scheduleFolder)
                .Select(directory => Path.Combine(directory, JobPathFileName))
                .Where(File.Exists)
                .Select(fileName => new KeyValuePair<string, string>(string.Empty, File.ReadAllText(fileName)));
        }

        /// <summary>
        /// Recursively deletes ScheduledTasks\&lt;jobId&gt;; for example, jobId "7" removes
        /// ...\Legacy\ScheduledTasks\7 with all its contents. Nothing happens if that folder is
        /// absent.
        /// </summary>
        public static void ClearScheduleInfo(string jobId)
        {
            var scheduleFolder = GetScheduleFolder();
            if (Directory.Exists(Path.Combine(scheduleFolder, jobId)))
            {
                Directory.Delete(Path.Combine(scheduleFolder, jobId), true);
            }
        }

        private static string GetScheduleFolder()
        {
            return Path.Combine(GetPrinoraFolder(Environment.SpecialFolder.CommonApplicationData), ScheduleFolder);
        }

        private static string GetExternalDestinationPath(string jobId)
        {
            // The path is built by string concatenation, and Path.Combine over a single element
            // returns it unchanged. For jobId 7 the result is <legacy
            // folder>\Destinations\External\7.
            return Path.Combine(new[] {GetPrinoraFolder(Environment.SpecialFolder.CommonApplicationData) + $@"\{ExternalDestinationSubPath}" +
                                       $@"\{jobId}"});
        }

        /// <summary>
        /// Reads the whole file at
        /// &lt;external&gt;\&lt;jobId&gt;\&lt;destinationId&gt;\&lt;key&gt;. A missing file returns
        /// defValue. Any exception is logged and rethrown. Only the lengths of the values are
        /// logged, never their contents.
        /// </summary>
        public static string LoadExternalCommonData(string destinationId, string jobId, string key, string defValue)
        {
            var logger = Log;
            logger.Debug("{0}. Loading data... Key: \"{1}\"; DefValueLength: \"{2}\"",
                nameof(LoadExternalCommonData), key, defValue?.Length ?? 0);
            try
            {
                var destFilePath = Path.Combine(Path.Combine(GetExternalDestinationPath(jobId), destinationId), key);
                logger.Debug("{0}. FilePath: \"{1}\"", nameof(LoadExternalCommonData), destFilePath);
                logger.Debug("{0}. UserName: \"{1}\"; UserDomainName: \"{2}\"", nameof(LoadExternalCommonData),
                    Environment.UserName, Environment.UserDomainName);
                //если файл не существует
                if (!File.Exists(destFilePath))
                {
                    logger.Debug("{0}. File not found. Returning the default value...", nameof(LoadExternalCommonData));
                    return defValue;
                }
                logger.Debug("{0}. Loading data from file...", nameof(LoadExternalCommonData));
                var result = File.ReadAllText(destFilePath);
                logger.Debug("{0}. Data loaded. ResultLength: \"{1}\"", nameof(LoadExternalCommonData), result?.Length);
                return result;
            }
            catch (Exception ex)
            {
                logger.Error(ex, nameof(LoadExternalCommonData));
                throw;
            }
        }

        private static void CreateIfNoExistFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Recursively copies a directory tree and creates each destination folder, including empty
        /// ones. A file is copied only when the destination has no file of that name, so existing
        /// files are kept even though the overwrite flag is true.
        /// </summary>
        static void CopyFolder(string source, string destination)
        {
            if (!Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }

            DirectoryInfo dir = new DirectoryInfo(source);
            foreach (var file in dir.GetFiles())
            {
                if(!File.Exists(Path.Combine(destination,file.Name)))
                file.CopyTo(Path.Combine(destination, file.Name), true);
            }

            foreach (var folder in dir.GetDirectories())
                CopyFolder(Path.Combine(source, folder.Name), Path.Combine(destination, folder.Name));
        }

        /// <summary>
        /// The destination root comes from the product info's producer and product names, not from
        /// the class constants. Legacy is appended explicitly because GetPrinoraFolder is called
        /// with legacy false. Each source folder is copied only if it exists in oldProductPath. The
        /// read methods in this class build their paths from the constants instead, so they find
        /// the copied data only when the product info names equal those constants.
        /// </summary>
        public static void CopyOldPrinoraFolder(string oldProductPath)
        {
            var companyName = SqlBak.Provider.Context.ProductInfo.ProductProvider.ProductInfo.ProducerName;
            var productName = SqlBak.Provider.Context.ProductInfo.ProductProvider.ProductInfo.ProductName;

            var pathLegacyDst = Path.Combine(GetPrinoraFolder(Environment.SpecialFolder.CommonApplicationData, companyName,
                productName, false));
            var pathLegacyScheduleScr = Path.Combine(oldProductPath, ScheduleFolder);
            var pathLegacyDestinationExternalScr = Path.Combine(oldProductPath, ExternalDestinationSubPath);
            var pathLegacyFolderDst = Path.Combine(pathLegacyDst, LegacyFolder);
            var pathLegacyScheduleDst = Path.Combine(pathLegacyFolderDst, ScheduleFolder);
            var pathLegacyDestinationExternalDst = Path.Combine(pathLegacyFolderDst, ExternalDestinationSubPath);
            if (Directory.Exists(pathLegacyScheduleScr))
            {
                CopyFolder(pathLegacyScheduleScr, pathLegacyScheduleDst);
            }

            if (Directory.Exists(pathLegacyDestinationExternalScr))
            {
                CopyFolder(pathLegacyDestinationExternalScr, pathLegacyDestinationExternalDst);
            }
        }

        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
