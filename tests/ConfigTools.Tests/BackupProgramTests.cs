using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.Controllers;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog.JobLog;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Enum;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Dbms;
using PRINORA.Channel.Contract.DataContract.License;
using Xunit;
using JobType = Net.Tortevik.PRINORA.Context.Model.Job.JobType;
using DestinationType = Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType;
using BackupType = Tortevik.SqlServerMeta.BackupType;

namespace ConfigTools.Tests
{
    /// <summary>
    /// The backup program's jobs (001) through PRINORA.Context, in the order its windows call it, against the
    /// backup-service stand-in.
    /// </summary>
    [Collection("Backup service")]
    public class BackupProgramTests
    {
        private readonly BackupServiceFixture _service;

        public BackupProgramTests(BackupServiceFixture service)
        {
            _service = service;
            _service.EnsureRunning();
        }

        private static JobItemsModel JobItems => AppModel.Instance.JobItems;

        /// <summary>As the job editor makes a job: CreateJobCommand, then CheckAndSaveJobInfo saves every part of the new job.</summary>
        private static BackupJobSettingsModel CreateJob(string name, string folder)
        {
            JobItems.CreateJobCommand.Execute(JobType.Backup);
            var job = Assert.IsType<BackupJobSettingsModel>(JobItems.OpenedJob);
            job.JobName = name;
            job.SaveJobMetaInfoCommand.Execute();
            // As the database dialog's choice is taken (no database server here to list them).
            var databases = job.JobInfo.DatabaseItems.Clone(x => x);
            databases.Databases.Add(new DatabaseModel("Sales", false, true, ElementStatus.Ok, "Sales"));
            job.JobInfo.DatabaseItems = databases;
            job.JobInfo.SaveJobInfoCommand.Execute();
            job.ScheduleInfo.IsEnabled = true;
            job.ScheduleInfo.StartAt = new DateTime(2027, 1, 4, 2, 30, 0);
            job.ScheduleInfo.BackupInfos.BackupInfos.First(x => x.BackupType.Value == BackupType.Full).Interval = 720;
            job.ScheduleInfo.SaveScheduleCommand.Execute();
            if (folder != null)
            {
                // As JobDestinationsControl and DestinationSettingsWindow add a folder destination.
                var destination = (FolderDestinationInfoModel)BaseJobDestinationInfoModel.CreateJobDestinationInfoModel(
                    DestinationType.Folder, job.JobId.Value, null, 0, job, null);
                destination.LoadDestinationSettingCommand.Execute(null);
                destination.FolderPath = folder;
                destination.JobDestinationSettings.Path = "sales";
                destination.SaveDestinationSettingCommand.Execute(null);
                job.DestinationItems.JobDestinationItems.Add(new JobDestinationItemModel(destination.Ord, destination.DestinationItem.DestinationType,
                    destination.DestinationItem.DestinationId, destination.GetConfigurationName(), destination.JobDestinationSettings.Path, false));
            }

            return job;
        }

        private static string NewFolder() => Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void Job_list_is_loaded_from_the_service()
        {
            var imported = LegacyImportTests.Import(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Sales.jobx")).JobId.Value;

            JobItems.LoadJobItemsCommand.Execute(JobItems);

            var item = JobItems.Jobs.Single(x => x.JobId == imported);
            Assert.Equal("Sales.jobx", item.JobName);
            Assert.Equal(JobType.DataBaseBackup, item.JobType.Value);
        }

        [Fact]
        public void Job_with_a_destination_and_a_schedule_is_saved_and_read_back()
        {
            var folder = NewFolder();
            var jobId = CreateJob("Nightly sales", folder).JobId.Value;

            JobItems.LoadJobItemsCommand.Execute(JobItems);
            JobItems.LoadJobSettingsCommand.Execute(JobItems.Jobs.Single(x => x.JobId == jobId));

            var job = Assert.IsType<BackupJobSettingsModel>(JobItems.OpenedJob);
            Assert.Equal("Nightly sales", job.JobName);
            Assert.True(job.ScheduleInfo.IsEnabled);
            Assert.Equal(new DateTime(2027, 1, 4, 2, 30, 0), job.ScheduleInfo.StartAt);
            Assert.Equal(720, job.ScheduleInfo.BackupInfos.BackupInfos.First(x => x.BackupType.Value == BackupType.Full).Interval);
            var destination = job.DestinationItems.JobDestinationItems.Single();
            Assert.Equal(DestinationType.Folder, destination.Destination.DestinationType.Value);
            Assert.Equal("Folder: " + folder + " / sales", destination.Caption);

            // The destination window opened on it reads the saved settings back.
            var settings = (FolderDestinationInfoModel)BaseJobDestinationInfoModel.CreateJobDestinationInfoModel(
                DestinationType.Folder, jobId, destination.DestionationId, destination.Ord, job, null);
            settings.LoadDestinationSettingCommand.Execute(null);
            Assert.Equal(folder, settings.FolderPath);
            Assert.Equal("sales", settings.JobDestinationSettings.Path);
        }

        [Fact]
        public void Run_now_starts_the_job_and_reports_it()
        {
            var folder = NewFolder();
            var job = CreateJob("Run now", folder);
            JobItems.LoadJobItemsCommand.Execute(JobItems);
            AppModel.Instance.LicenseState.UpdateLicenseCommand.Execute(null);
            var started = new ManualResetEventSlim();
            BackupRoutedEventArgs start = null;
            EventHandler<BackupRoutedEventArgs> handler = (sender, e) => { start = e; started.Set(); };
            AppModel.Instance.AppController.JobsController.JobRunningThatUserClicked += handler;
            try
            {
                // As JobHeaderControl.RunJobOnClick runs it.
                var item = job.JobItems.Jobs.First(model => model.JobId == job.JobId);
                item.RunJobCommand.Execute(item.JobId);

                Assert.True(started.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal(JobStartManuallyResultState.RunningJob, start.StartState);
                Assert.Equal(job.JobId, start.JobId);
                Assert.Single(Directory.GetFiles(Path.Combine(folder, "sales")));
                JobItems.LoadJobItemsCommand.Execute(JobItems);
                Assert.Equal(JobRunStatus.Success, item.JobRunStatus);

                // The run's log, as the main window opens it after the start.
                var log = JobLogDetailsBaseModel.CreateInstanse(start.JobId, start.BackupId);
                log.LoadJobDetailLogCommand.Execute(null);
                log.PaginationItems.LoadPagesCommand.Execute(null);
                log.PaginationItems.FirstPageCommand.Execute(null);
                Assert.Equal("Run now", log.JobName);
                Assert.Equal(JobRunStatus.Success, log.JobStatus.Value);
                Assert.Contains(log.PaginationItems.Items, x => x.Message.Contains("Sales"));
            }
            finally
            {
                AppModel.Instance.AppController.JobsController.JobRunningThatUserClicked -= handler;
            }
        }

        [Fact]
        public void Run_now_without_a_destination_is_refused_with_the_reason()
        {
            var job = CreateJob("No destination", null);
            AppModel.Instance.LicenseState.UpdateLicenseCommand.Execute(null);
            var started = new ManualResetEventSlim();
            BackupRoutedEventArgs start = null;
            EventHandler<BackupRoutedEventArgs> handler = (sender, e) => { start = e; started.Set(); };
            AppModel.Instance.AppController.JobsController.JobRunningThatUserClicked += handler;
            try
            {
                var item = job.JobItems.Jobs.First(model => model.JobId == job.JobId);
                item.RunJobCommand.Execute(item.JobId);

                Assert.True(started.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal(JobStartManuallyResultState.DestinationListEmpty, start.StartState);
            }
            finally
            {
                AppModel.Instance.AppController.JobsController.JobRunningThatUserClicked -= handler;
            }
        }

        [Fact]
        public void Destination_is_tested_and_a_bad_folder_fails_the_test()
        {
            var job = CreateJob("Tested destination", null);
            var destination = (FolderDestinationInfoModel)BaseJobDestinationInfoModel.CreateJobDestinationInfoModel(
                DestinationType.Folder, job.JobId.Value, null, 0, job, null);
            destination.LoadDestinationSettingCommand.Execute(null);
            destination.FolderPath = NewFolder();

            // As DestinationSettingsWindow's Test button runs it.
            var args = new TestArgsModel { IsSucces = null };
            destination.TestDestination.Execute(args);
            Assert.True(args.IsSucces);

            var file = Path.GetTempFileName();
            destination.FolderPath = Path.Combine(file, "below-a-file");
            var failed = new TestArgsModel { IsSucces = null };
            Assert.ThrowsAny<Exception>(() => destination.TestDestination.Execute(failed));
            Assert.False(failed.IsSucces);
            Assert.False(string.IsNullOrEmpty(failed.ErrorMessage));
        }

        [Fact]
        public void Licence_state_is_the_services_and_no_key_is_activated_here()
        {
            var licence = AppModel.Instance.LicenseState;

            licence.UpdateLicenseCommand.Execute(null);

            Assert.Equal(LicenseType.Free, licence.LicenseType);
            Assert.False(string.IsNullOrEmpty(licence.ApplicationKey));

            // As LicenseWindow activates a key: the service refuses it and the licence stays Free.
            Assert.ThrowsAny<Exception>(() => licence.ActivateLicenseKeyCommand.Execute(new TestArgsModel("PRO-0000-0000-0000")));
            Assert.Equal(LicenseType.Free, licence.LicenseType);

            // As JobDestinationsControl offers destinations: the Free licence keeps the Professional ones closed.
            var kinds = new DestinationTypesModel().DestinationTypes.ToDictionary(x => x.Destination.DestinationType.Value, x => x.Destination.Feature);
            Assert.True(kinds[DestinationType.Folder].IsAvailable);
            Assert.False(kinds[DestinationType.AmazonS3].IsAvailable);
        }

        [Fact]
        public void Product_name_is_found_from_the_programs_output_folder()
        {
            // As the program reads it (MainWindow, the job delete confirmation), with the assemblies of PRINORA.Application.exe's folder.
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "Net.Tortevik.SQLBackupAndFTP", "bin", "Debug", "net48");
            var start = new ProcessStartInfo("csharp", "-r:\"" + Path.GetFullPath(Path.Combine(folder, "Net.Tortevik.SqlBak.Provider.dll")) + "\" -e " +
                "\"print(Net.Tortevik.SqlBak.Provider.Context.ProductInfo.ProductProvider.ProductInfo.ProductName);\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var program = Process.Start(start))
            {
                var output = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
                Assert.EndsWith("PRINORA", output.Trim());
            }
        }
    }
}
