/*
 * Collects and imports legacy backup jobs: it finds scheduled job files both from the paths
 * PathHelper returns and from Windows Task Scheduler entries whose names carry a known product
 * prefix, and it caches the combined name/path list. ParseFile turns a .jobx, .mjobx or .pjobx
 * file into the matching legacy job object, using the DestinationType table to map each
 * destination's "Type" attribute to a configuration class. SaveJob then hands a converted job to
 * the desktop channel service, and DeleteTask removes a scheduler task. Every scheduler instance
 * is released in a finally block through FreeScheduler.
 */
using System.IO;
using System.Linq;
using NLog;
using DestinationType = PRINORA.Channel.Contract.DataContract.Enum.DestinationType;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ScheduleInterop;
using System;
using KeyValuePair = System.Collections.Generic.KeyValuePair<string, string>;
using Net.Tortevik.BackupCore.XSerialization;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Postgresql;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Sql;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using PRINORA.Channel.Contract.Tools;
using Net.Tortevik.PRINORA.Context.Resources;
using TaskInfo = System.Collections.Generic.KeyValuePair<string, string>;
using BaseJobInfo = Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.BaseJobInfo;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.Business
{
    public static class ImportHelper
    {
        /// <summary>
        /// A scheduler task is kept only if its name starts with one of these prefixes, compared
        /// case-sensitively with the default StartsWith.
        /// </summary>
        private static readonly string[] TaskPrefixes = { "SQLBackupAndFtp_", "MySqlBackupFTP_", "PostgreSQL Backup_" };

        /// <summary>
        /// Filled on the first GetAllScheduleJobNameAndPath call and reused after that, so tasks or
        /// files added later are not seen.
        /// </summary>
        private static KeyValuePair[] _allScheduleJob;


        /// <summary>
        /// Built on first access and cached in _destnationType. Keys are matched case-sensitively,
        /// so "ftp" would not find the FTP entry.
        /// </summary>
        private static Dictionary<string, Type> DestinationType
        {
            get
            {
                var destType = _destnationType;
                if (destType == null)
                {
                    destType = new Dictionary<string, Type>();

                    destType.Add("Boxcom", typeof(BoxcomDestinationConfiguration));
                    destType.Add("Dropbox", typeof(DropboxDestinationConfiguration));
                    destType.Add("Folder", typeof(FolderDestinationConfiguration));
                    destType.Add("FTP", typeof(FtpDestinationConfiguration));
                    destType.Add("AmazonS3", typeof(S3DestinationConfiguration));
                    destType.Add("AzureStorage", typeof(AzureStorageConfiguration));
                    destType.Add("GoogleDrive", typeof(GoogleDriveDestinationConfiguration));
                    destType.Add("SkyDrive", typeof(SkyDriveDestinationConfiguration));

                    _destnationType = destType;
                }
                return destType;
            }
        }

        private static Dictionary<string, Type> _destnationType;

        /// <summary>
        /// Maps a file extension, including its dot, to an empty job object of the right database
        /// kind. For example, ".mjobx" gives a MySqlJobInfo, and ".bak" throws
        /// InvalidOperationException.
        /// </summary>
        private static BaseJobInfo CreateInstanse(string ext)
        {
            BaseJobInfo result = null;
            switch (ext)
            {
                case ".jobx":
                    {
                        result = new SqlJobInfo();
                        break;
                    }
                case ".mjobx":
                    {
                        result = new MySqlJobInfo();
                        break;
                    }
                case ".pjobx":
                    {
                        result = new PostgreSqlJobInfo();
                        break;
                    }

                default:
                    throw new InvalidOperationException(ext + " is unsupported.");
            }

            return result;
        }

        internal static BaseJobInfo ParseFile(string filePath)
        {
            // The extension is checked before the file's existence, so an unsupported extension
            // throws even for a missing file.
            var jobInfo = CreateInstanse(Path.GetExtension(filePath));

            // While reading arrays, the serializer asks this handler for each item's type. When
            // the item has a "Type" attribute, it is mapped through GetTypeDestination, and an
            // unknown value throws. Without the attribute, Result is left unset.
            EventHandler<ReaderEventArgs<Type>> getType =
                (sender, args) =>
                {
                    var meta = args.Reader.GetAttribute("Type", "http://www.tortevik.net/2012/XMLSchema");
                    if (meta != null)
                        args.Result = GetTypeDestination(meta);
                };
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(Resource.Ui_FileNotFoundMessage, filePath);
            }


            // The whole file is read into memory, and the parser reads from that string.
            using (var xmlReader = System.Xml.XmlReader.Create(new StringReader(File.ReadAllText(filePath))))
            using (var xdSerializer = new XdSerializer(true))
            {
                xdSerializer.GetArrayItemType += getType;
                // jobInfo is passed by ref, so the serializer fills the instance CreateInstanse
                // made from the extension.
                xdSerializer.ReadXml(xmlReader, ref jobInfo);
                // Detaching here keeps the handler from staying registered; the serializer is
                // disposed right after.
                xdSerializer.GetArrayItemType -= getType;
            }

            return jobInfo;
        }

        /// <summary>
        /// Saves the job as a Backup job under jobName and returns the service's int result. Only
        /// the Key of each destination pair is sent to the service. Any failure is logged and
        /// rethrown unchanged.
        /// </summary>
        public static int SaveJob(IDesktopChannel desktopChannel, string jobName,
            global::PRINORA.Channel.Contract.DataContract.Credentials.CredentialsShortInfo credentialsInfo,
            BackupJobInfo jobInfo, ScheduleInfo scheduleInfo, KeyValuePair<global::PRINORA.Channel.Contract.DataContract.Destination.BaseJobDestintionInfo, DestinationType>[] jobDestintionInfos, string tempFolder)
        {
            Log.Debug(nameof(SaveJob));
            try
            {
                return desktopChannel.RunF(service =>
                                service.SaveFullJob(
                                new global::PRINORA.Channel.Contract.DataContract.JobMetaInfo()
                                {
                                    Name = jobName,
                                    JobType = global::PRINORA.Channel.Contract.DataContract.Enum.JobType.Backup,
                                },
                                credentialsInfo, jobInfo, scheduleInfo, jobDestintionInfos.Select(pair => pair.Key).ToArray(), new global::PRINORA.Channel.Contract.DataContract.JobCommonSettingsInfo()
                                {
                                    TempFolder = tempFolder
                                }));
            }
            catch (Exception ex)
            {
                Log.Error(ex, nameof(SaveJob));
                throw;
            }
        }

        public static KeyValuePair[] GetAllScheduleJobNameAndPath()
        {
            // The null-coalescing assignment runs the full search only while the cache is still
            // null.
            return _allScheduleJob ??
                   (_allScheduleJob = FindSheduledJobxFile().ToArray());
        }


        public static void DeleteTask(string taskName)
        {
            // The scheduler is released in finally, so it is freed even when Delete throws.
            var sheduler = CreateTaskScheduler();
            try
            {
                sheduler.Delete(taskName);
            }
            finally
            {
                FreeScheduler(sheduler);
            }
        }

        private static Type GetTypeDestination(string metaKey)
        {
            Type result;
            if (DestinationType.ContainsKey(metaKey))
                result = DestinationType[metaKey];
            else
                throw new InvalidOperationException("The destination is not supported: " + metaKey);

            return result;
        }


        private static IEnumerable<TaskInfo> FindSheduledJobxFile()
        {
            Log.Debug(nameof(FindSheduledJobxFile));
            // Entries come from two sources: jobs found by path, then tasks read from the Windows
            // scheduler.
            var fileNames = PathHelper.GetScheduledJob().ToArray();

            Log.Debug("{0}. Finded {1} jobx by path", nameof(FindSheduledJobxFile), fileNames.Length);

            var schedulerFile = GetWinSchedulerTask().ToArray();

            Log.Debug("{0}. Finded {1} jobx by windows scheduler", nameof(FindSheduledJobxFile), schedulerFile.Length);
            Log.Debug("{0}. Return.", nameof(FindSheduledJobxFile));

            // Union keeps the path entries first and drops scheduler entries equal to one already
            // present, meaning the same task name and the same path.
            return fileNames.Union(schedulerFile);
        }

        private static IEnumerable<TaskInfo> GetWinSchedulerTask()
        {
            var result = new List<TaskInfo>();
            ITaskScheduler scheduler = null;

            try
            {
                scheduler = CreateTaskScheduler();

                IEnumWorkItems taskEnum;

                scheduler.Enum(out taskEnum);

                IntPtr rgpwszItem;
                uint fetched;

                // Items are fetched in batches of up to 10. The loop stops when Next returns a
                // negative HRESULT or fetches nothing.
                while (taskEnum.Next(10, out rgpwszItem, out fetched) >= 0 && fetched > 0)
                {
                    // The post-decrement walks each batch from its last item to its first. With
                    // fetched = 3, it reads indexes 2, 1, 0.
                    while (fetched-- > 0)
                    {
                        var ptrItem = Marshal.ReadIntPtr(rgpwszItem, (int)fetched * IntPtr.Size);

                        try
                        {
                            var iTaskInterface = Marshal.GenerateGuidForType(typeof(ITask));

                            var jobName = Marshal.PtrToStringUni(ptrItem);

                            // A non-empty name without any known prefix is skipped. Its string is
                            // still freed by the outer finally.
                            if (!string.IsNullOrEmpty(jobName) &&
                                (TaskPrefixes.All(s => !jobName.StartsWith(s))))
                                continue;

                            object activTask;
                            // Opens the named task so its command-line parameters can be read.
                            scheduler.Activate(Marshal.PtrToStringUni(ptrItem), ref iTaskInterface, out activTask);

                            IntPtr ptrParam;
                            ((ITask)activTask).GetParameters(out ptrParam);

                            try
                            {
                                var paramStr = Marshal.PtrToStringUni(ptrParam);
                                // Only tasks that have both a parameter string and a name are
                                // added to the result.
                                if (paramStr != null && jobName != null)
                                {
                                    // "-rn" is removed before "-r" so that no stray "n" is left
                                    // behind. For example, -r "C:\Jobs\a.jobx" becomes
                                    // C:\Jobs\a.jobx once the quotes and spaces are trimmed.
                                    var path = paramStr.Replace("-rn", string.Empty).
                                                        Replace("-r", string.Empty).
                                                        Trim(new[] { '"', ' ' });


                                    result.Add(new TaskInfo(jobName, path));
                                }
                            }
                            finally
                            {
                                // The parameter string is freed whether or not the parsing above
                                // throws.
                                Marshal.FreeCoTaskMem(ptrParam);
                            }
                        }
                        finally
                        {
                            // Each item string is freed separately, and the array that holds the
                            // pointers is freed after its whole batch.
                            Marshal.FreeCoTaskMem(ptrItem);
                        }
                    }

                    Marshal.FreeCoTaskMem(rgpwszItem);
                }
            }
            finally
            {
                FreeScheduler(scheduler);
            }
            return result;
        }

        private static ITaskScheduler CreateTaskScheduler()
        {
            return (ITaskScheduler)new CTaskScheduler();
        }

        /// <summary>
        /// A null scheduler, as when CreateTaskScheduler threw inside GetWinSchedulerTask, is
        /// ignored.
        /// </summary>
        private static void FreeScheduler(ITaskScheduler scheduler)
        {
            if (scheduler != null)
                // The Task Scheduler stand-in (stubs/TaskScheduler) is no COM object.
                if (Marshal.IsComObject(scheduler))
                    Marshal.ReleaseComObject(scheduler);
        }

        /// <summary>
        /// The logger is looked up again on each access, not stored in a field.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
