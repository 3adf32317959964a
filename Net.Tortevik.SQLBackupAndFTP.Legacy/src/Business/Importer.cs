/*
 * Imports one legacy job file into the desktop channel and reports its progress and outcome
 * through two events. Import parses the file at PathOfFile, converts it into credentials, job
 * info, a schedule and a list of destinations, saves them with ImportHelper.SaveJob, and can then
 * remove the old scheduled task. Each step runs through TryExecution, which raises a progress
 * event with the step's status and percentage before the step runs. Any step that throws jumps to
 * Import's catch, which turns the failure into an EndImport event instead of rethrowing. The two
 * static helpers copy the old product folders and list scheduled job paths without needing an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NLog;
using Net.Tortevik.PRINORA.Context.Legacy;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events;
using Net.Tortevik.SQLBackupAndFTP.Legacy.Business.Ext;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType;
using PRINORA.Channel.Contract.DataContract.Credentials;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using PRINORA.Channel.Contract.Tools;
using BaseJobInfo = Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.BaseJobInfo;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.Business
{
    public class Importer : IImporter
    {
        /// <summary>
        /// Raised before each import step, with a percentage from 0 to 100 and the status of the
        /// step about to run.
        /// </summary>
        public event EventHandler<ProgressImportRoutedEventArgs> ProgressImport;

        void RaiseProgressImport(ProgressImportRoutedEventArgs e)
        {
            ProgressImport?.Invoke(this, e);
        }

        void OnProgressImport(double percentOfProgress, ImportStatus status)
        {
            RaiseProgressImport(new ProgressImportRoutedEventArgs(percentOfProgress, status));
        }

        public event EventHandler<EndImportRoutedEventArgs> EndImport;

        void RaiseEndImport(EndImportRoutedEventArgs e)
        {
            EndImport?.Invoke(this, e);
        }

        void OnEndImport(bool isSuccess, string errorMessage, int? jobId)
        {
            RaiseEndImport(new EndImportRoutedEventArgs(isSuccess, errorMessage, jobId));
        }

        /// <summary>
        /// Progress is raised before the action runs, so a failing step has already been announced.
        /// An exception from the action is not caught here; it propagates to Import's catch.
        /// Whenever this method returns, it returns null.
        /// </summary>
        private Exception TryExecution(ImportStatus importStatus, int percentOfProgress, Action action)
        {
            OnProgressImport(percentOfProgress, importStatus);
            action.Invoke();
            return null;
        }

        /// <summary>
        /// Copies the old product's schedule and external-destination folders through
        /// PathHelper.CopyOldPrinoraFolder. Any exception is logged and swallowed, so the caller
        /// cannot tell whether the copy succeeded.
        /// </summary>
        public static void SaveDestinationAndSheduleFile(string programDataPath)
        {
            var logger = Log;
            logger.Debug("{0}. ProgramDataPath: \"{1}\"", nameof(SaveDestinationAndSheduleFile), programDataPath);
            try
            {
                PathHelper.CopyOldPrinoraFolder(programDataPath);
            }
            catch (Exception ex)
            {
                logger.Error(ex, nameof(SaveDestinationAndSheduleFile));
            }
            logger.Debug("{0}. Return", nameof(SaveDestinationAndSheduleFile));
        }

        public static string[] GetAllScheduleJob()
        {
            // Keeps only the Value of each pair, which is the path compared with PathOfFile during
            // Import; the keys are dropped.
            return ImportHelper.GetAllScheduleJobNameAndPath().Select(pair => pair.Value).ToArray();
        }

        public void Import(bool unscheduleAndDeleteJob = true)
        {
            // Declared outside the try so the catch can still report the id when saving succeeded
            // and a later step failed.
            int? jobId = null;
            var logger = Log;
            logger.Debug("{0}. Start import", nameof(Import));
            try
            {
                BaseJobInfo oldJobInfo = null;
                CredentialsShortInfo credentialsInfo = null;
                BackupJobInfo jobInfo = null;
                ScheduleInfo scheduleInfo = null;
                List<KeyValuePair<BaseJobDestintionInfo, DestinationType>> pairsDestination = new List<KeyValuePair<BaseJobDestintionInfo, DestinationType>>();
                var ex = TryExecution(ImportStatus.ParseXml, 0, () =>
                {
                    oldJobInfo = ImportHelper.ParseFile(PathOfFile);
                });
                if (ex != null) throw ex;
                TryExecution(ImportStatus.ParseCredentialsInfo, 30, () =>
                {
                    credentialsInfo = oldJobInfo.ToCredentials();
                });
                TryExecution(ImportStatus.ParseJobInfo, 35, () =>
                {
                    jobInfo = oldJobInfo.ToJobInfo();
                });
                TryExecution(ImportStatus.ParseSchedule, 40, () =>
                {
                    scheduleInfo = oldJobInfo.Run.ToScheduleInfo();
                });
                // A null or empty Destinations list gives size 0, so the loop is skipped and the
                // progress formula below never divides by zero.
                var size = oldJobInfo.Destinations?.Count ?? 0;
                for (var i = 0; i < size; i++)
                {
                    var destination = oldJobInfo.Destinations[i];
                    var destinationType = destination.ToPrinoraDestinationType();
                    // The progress value uses integer division. With 3 destinations, 40 / 3 = 13,
                    // so the steps report 40, 53 and 66. With more than 40 destinations, 40 / size
                    // is 0 and every step reports 40.
                    TryExecution(ImportStatus.ParseDestination, 40 + 40 / size * i, () =>
                    {
                        // Each converted destination gets the job id as a string and the run's
                        // diff-log keep months and days. The pair keeps the type computed above,
                        // and the list keeps the file's order.
                        pairsDestination.Add(new KeyValuePair<BaseJobDestintionInfo, DestinationType>(
                            destination.ToPrinoraDestination(
                                DesktopChannel,
                                oldJobInfo.JobId.ToString(),
                                oldJobInfo.Run.OldDiffLogKeepMonths,
                                oldJobInfo.Run.OldDiffLogKeepDays),
                            destinationType));
                    });
                }
                TryExecution(ImportStatus.SaveJobToPsa, 80, () =>
                {
                    // This is the only place jobId is assigned. Only the file name of PathOfFile
                    // is passed, not its full path.
                    jobId = ImportHelper.SaveJob(DesktopChannel, Path.GetFileName(PathOfFile),
                        credentialsInfo, jobInfo, scheduleInfo,
                        pairsDestination.ToArray(), oldJobInfo.TempFolder);
                });
                // When the flag is false, the old task and its schedule data stay in place.
                if (unscheduleAndDeleteJob)
                    TryExecution(ImportStatus.DeleteTaskAndJobFile, 90, () =>
                    {
                        var scheduledTasks = ImportHelper.GetAllScheduleJobNameAndPath();
                        // Matches by exact string equality on the full path. If nothing matches,
                        // FirstOrDefault returns a default pair whose Key is null.
                        var keyValuePair = scheduledTasks.FirstOrDefault(pair => pair.Value.Equals(PathOfFile));
                        // With no task name found, the job's folder under the legacy schedule
                        // folder is deleted instead.
                        if (string.IsNullOrEmpty(keyValuePair.Key))
                        {
                            // If legacy PRINORA
                            PathHelper.ClearScheduleInfo(oldJobInfo.JobId.ToString());
                            return;
                        }
                        // Else
                        ImportHelper.DeleteTask(keyValuePair.Key);
                    });
                // The final 100% event reuses the SaveJobToPsa status.
                OnProgressImport(100, ImportStatus.SaveJobToPsa);
                logger.Debug("{0}. End import", nameof(Import));
                OnEndImport(true, string.Empty, jobId);
            }
            catch (Exception ex)
            {
                // A failure in any step lands here. The message goes to EndImport together with
                // jobId, which is non-null only if SaveJob already ran.
                logger.Error(ex, nameof(Import));
                OnEndImport(false, ex.Message, jobId);
            }
        }

        public Importer(IDesktopChannel desktopChannel, string pathOfFile, string programmDataPath)
        {
            DesktopChannel = desktopChannel;
            PathOfFile = pathOfFile;
            ProgramDataPath = programmDataPath;
        }

        private IDesktopChannel DesktopChannel { get; }

        public string PathOfFile { get; }

        private string ProgramDataPath { get; }
        /// <summary>
        /// Resolves the logger on every access.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();

    }
}
