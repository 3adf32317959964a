using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Export;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.ImportConfiguration;
using Xunit;

namespace ConfigTools.Tests
{
    [Collection("Backup service")]
    public class ConfigurationTests
    {
        private readonly BackupServiceFixture _service;

        public ConfigurationTests(BackupServiceFixture service)
        {
            _service = service;
            _service.EnsureRunning();
        }

        private static EndImportRoutedEventArgs Run(IImporter importer)
        {
            EndImportRoutedEventArgs end = null;
            importer.EndImport += (sender, e) => end = e;
            importer.Import(false);
            return end;
        }

        private static string SalesJob => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Sales.jobx");

        [Fact]
        public void Configuration_is_exported_and_imported_back()
        {
            var exportedJob = LegacyImportTests.Import(SalesJob).JobId.Value;
            var zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");

            var exported = Run(new ExportConfiguration(zip));

            Assert.True(exported.IsSuccess, exported.ErrorMessage);
            using (var archive = ZipFile.OpenRead(zip))
            {
                Assert.Contains(archive.Entries, entry => entry.FullName == "cfg.info");
                Assert.Contains(archive.Entries, entry => entry.FullName == "Jobs/" + exportedJob + ".xml");
            }

            // A job saved after the export is gone once the export is imported back.
            var laterJob = LegacyImportTests.Import(SalesJob).JobId.Value;

            var imported = Run(new ImprterConfiguration(zip));

            Assert.True(imported.IsSuccess, imported.ErrorMessage);
            Assert.Equal(0, Environment.ExitCode);
            var jobs = Directory.GetFiles(_service.JobsPath).Select(Path.GetFileNameWithoutExtension).ToArray();
            Assert.Contains(exportedJob.ToString(), jobs);
            Assert.DoesNotContain(laterJob.ToString(), jobs);
            Assert.Equal("Sales.jobx", _service.ReadJob(exportedJob).Meta.Name);
        }

        [Fact]
        public void Failed_export_starts_the_service_again()
        {
            var zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "missing-folder", "configuration.zip");

            var end = Run(new ExportConfiguration(zip));

            Assert.False(end.IsSuccess);
            Assert.False(string.IsNullOrEmpty(end.ErrorMessage));
            Assert.True(Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service.ServiceHandler.PingService());
        }

        [Fact]
        public void Broken_configuration_file_ends_the_import_with_its_error()
        {
            var zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            File.WriteAllText(zip, "not a zip archive");
            try
            {
                var importer = new ImprterConfiguration(zip);
                EndImportRoutedEventArgs end = null;
                importer.EndImport += (sender, e) => end = e;

                // The failure is reported, then told to the service, which the import left stopped: that call fails too.
                Assert.ThrowsAny<Exception>(() => importer.Import(false));
                Assert.False(end.IsSuccess);
                Assert.False(string.IsNullOrEmpty(end.ErrorMessage));
                Assert.Equal(-1, Environment.ExitCode);
            }
            finally
            {
                // The import leaves the service stopped; the other tests need it.
                Environment.ExitCode = 0;
                _service.EnsureRunning();
            }
        }
    }
}
