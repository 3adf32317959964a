using System;
using System.IO;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events;
using Net.Tortevik.SQLBackupAndFTP.Legacy.Business;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Destination.Folder;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.MySql;
using PRINORA.Channel.Contract.DataContract.JobInfo.Email;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using Tortevik.SqlServerMeta;
using Xunit;

namespace ConfigTools.Tests
{
    [Collection("Backup service")]
    public class LegacyImportTests
    {
        private readonly BackupServiceFixture _service;

        public LegacyImportTests(BackupServiceFixture service)
        {
            _service = service;
            _service.EnsureRunning();
        }

        internal static EndImportRoutedEventArgs Import(string path)
        {
            // As 022 runs it: over the program's channel, with the old scheduled task removed afterwards.
            var importer = new Importer(AppModel.Instance.AppController.ChannelHandler, path, null);
            EndImportRoutedEventArgs end = null;
            importer.EndImport += (sender, e) => end = e;
            importer.Import(true);
            return end;
        }

        private static string WriteJobFile(string extension, string content)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void Legacy_job_file_is_saved_to_the_service_in_the_current_form()
        {
            var end = Import(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Sales.jobx"));

            Assert.True(end.IsSuccess, end.ErrorMessage);
            var job = _service.ReadJob(end.JobId.Value);
            Assert.Equal("Sales.jobx", job.Meta.Name);
            Assert.Equal(@"C:\Temp", job.CommonSettings.TempFolder);
            Assert.Equal(ServerType.LocalSqlServer, job.Credentials.ServerType);
            Assert.Equal(EmailType.GMail, job.Job.EmailInfo.EmailAdvancedSettingsInfo.EmailType);
            Assert.Equal("DBCC CHECKDB", job.Job.ScriptsInfo.Before.Single().Text);

            var destination = Assert.IsType<JobDestinationFolderInfo>(job.Destinations.Single());
            Assert.Equal(@"D:\Backups\Sales", destination.FolderDestinationSettingsInfo.Path);
            Assert.Equal(7, destination.JobDestinationSettings.KeepInfo.Days);
            Assert.Equal(14, destination.JobDestinationSettings.IncKeepInfo.Days);

            // The old full backup was off: it is switched on with the job's general interval.
            Assert.True(job.Schedule.FullBackup.Enabled);
            Assert.Equal(1440, job.Schedule.FullBackup.Interval);
            Assert.Equal(ScheduleType.Occurs, job.Schedule.FullBackup.ScheduleType);
            Assert.Equal(360, job.Schedule.DiffBackup.Interval);
            Assert.True(job.Schedule.BusinessDays.Monday && job.Schedule.BusinessDays.Friday);
            Assert.False(job.Schedule.BusinessDays.Tuesday);
        }

        [Fact]
        public void MySql_job_keeps_its_delayed_inserts_option_apart_from_drop_database()
        {
            var content = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Sales.jobx"))
                .Replace("<SqlServer Server=\".\\SQLEXPRESS\" IntegratedSecurity=\"True\" />",
                    "<MySqlServer SqlServerType=\"MySQLTcpIpServer\"><SQLExportOptions SqlDelayed=\"True\" SqlDropDatabase=\"False\" />" +
                    "<TcpIpServerOptions Server=\"localhost\" Port=\"3306\" User=\"root\" /></MySqlServer>")
                .Replace("SqlJobInfo", "MySqlJobInfo");

            var end = Import(WriteJobFile(".mjobx", content));

            Assert.True(end.IsSuccess, end.ErrorMessage);
            var options = Assert.IsType<MySqlBackupOptionsInfo>(_service.ReadJob(end.JobId.Value).Job.BackupOptionsInfo);
            Assert.True(options.SqlDelayed);
            Assert.False(options.SqlDropDatabase);
        }

        [Fact]
        public void Broken_legacy_job_file_ends_the_import_with_its_error_and_saves_nothing()
        {
            var jobsBefore = Directory.GetFiles(_service.JobsPath).Length;

            var end = Import(WriteJobFile(".jobx", "<SqlJobInfo JobID=\"3f2504e0-4f89-11d3-9a0c-0305e82c3301\"><SqlServer"));

            Assert.False(end.IsSuccess);
            Assert.False(string.IsNullOrEmpty(end.ErrorMessage));
            Assert.Null(end.JobId);
            Assert.Equal(jobsBefore, Directory.GetFiles(_service.JobsPath).Length);
        }

        [Fact]
        public void File_of_another_kind_is_refused_by_its_extension()
        {
            var end = Import(WriteJobFile(".xml", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Sales.jobx"))));

            Assert.False(end.IsSuccess);
            Assert.Contains(".xml is unsupported", end.ErrorMessage);
        }

        [Fact]
        public void Destination_of_an_unknown_kind_stops_the_whole_file()
        {
            var content = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Sales.jobx"))
                .Replace("tortevik:Type=\"Folder\"", "tortevik:Type=\"Tape\"");

            var end = Import(WriteJobFile(".jobx", content));

            Assert.False(end.IsSuccess);
            Assert.Contains("The destination is not supported: Tape", end.ErrorMessage);
        }

        [Fact]
        public void Scheduled_job_listing_ends_empty_without_a_task_scheduler()
        {
            Assert.Empty(Importer.GetAllScheduleJob());
        }
    }
}
