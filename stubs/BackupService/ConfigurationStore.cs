// Stand-in for the backup service's configuration: the settings folder, one file per saved job under Jobs\.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace BackupService
{
    public class ConfigurationStore
    {
        /// <summary>The marker file that an export writes into the settings folder.</summary>
        public const string MarkerFileName = "cfg.info";
        private const string JobsFolder = "Jobs";
        private readonly object _syncRoot = new object();

        public ConfigurationStore(string settingsPath)
        {
            SettingsPath = settingsPath;
            Directory.CreateDirectory(Path.Combine(SettingsPath, JobsFolder));
        }

        public string SettingsPath { get; }

        public int SaveJob(SavedJob job)
        {
            lock (_syncRoot)
            {
                var folder = Path.Combine(SettingsPath, JobsFolder);
                var id = Directory.GetFiles(folder, "*.xml")
                    .Select(file => int.TryParse(Path.GetFileNameWithoutExtension(file), out var n) ? n : 0)
                    .DefaultIfEmpty(0).Max() + 1;
                job.JobId = id;
                WriteJob(job);
                return id;
            }
        }

        /// <summary>Writes a job that already has its id.</summary>
        public void WriteJob(SavedJob job)
        {
            lock (_syncRoot)
            {
                using (var stream = File.Create(Path.Combine(SettingsPath, JobsFolder, job.JobId + ".xml")))
                {
                    new DataContractSerializer(typeof(SavedJob)).WriteObject(stream, job);
                }
            }
        }

        /// <summary>The job with this id, or null.</summary>
        public SavedJob ReadJob(int jobId)
        {
            lock (_syncRoot)
            {
                var path = Path.Combine(SettingsPath, JobsFolder, jobId + ".xml");
                if (!File.Exists(path))
                {
                    return null;
                }

                using (var stream = File.OpenRead(path))
                {
                    return (SavedJob)new DataContractSerializer(typeof(SavedJob)).ReadObject(stream);
                }
            }
        }

        public SavedJob[] ReadJobs()
        {
            lock (_syncRoot)
            {
                return Directory.GetFiles(Path.Combine(SettingsPath, JobsFolder), "*.xml")
                    .Select(file => int.TryParse(Path.GetFileNameWithoutExtension(file), out var n) ? ReadJob(n) : null)
                    .Where(job => job != null)
                    .OrderBy(job => job.JobId)
                    .ToArray();
            }
        }

        /// <summary>A settings file of the service (a data contract), or null when there is none yet.</summary>
        public T Read<T>(string fileName) where T : class
        {
            lock (_syncRoot)
            {
                var path = Path.Combine(SettingsPath, fileName);
                if (!File.Exists(path))
                {
                    return null;
                }

                using (var stream = File.OpenRead(path))
                {
                    return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
                }
            }
        }

        public bool Write<T>(string fileName, T value)
        {
            lock (_syncRoot)
            {
                using (var stream = File.Create(Path.Combine(SettingsPath, fileName)))
                {
                    new DataContractSerializer(typeof(T)).WriteObject(stream, value);
                }

                return true;
            }
        }

        public bool DeleteJob(int jobId)
        {
            lock (_syncRoot)
            {
                var path = Path.Combine(SettingsPath, JobsFolder, jobId + ".xml");
                var exists = File.Exists(path);
                File.Delete(path);
                return exists;
            }
        }

        /// <summary>
        /// The key this installation runs jobs under: made once and kept in Client\ClientKey of the settings
        /// folder; an imported configuration brings none (006 drops it), so a new one is made.
        /// </summary>
        public string GetApplicationKey()
        {
            lock (_syncRoot)
            {
                var path = Path.Combine(SettingsPath, "Client", "ClientKey");
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                }

                return File.ReadAllText(path).Trim();
            }
        }

        /// <summary>
        /// Takes the unpacked configuration in <paramref name="folder"/> in place of the current one. A folder
        /// without the export's marker file is not a configuration and is refused.
        /// </summary>
        public InoutConfigurationInfo Import(string folder)
        {
            var result = new InoutConfigurationInfo { OperationType = ConfigurationOperationType.Import, PathOfFile = folder };
            try
            {
                if (!File.Exists(Path.Combine(folder, MarkerFileName)))
                {
                    throw new InvalidDataException("The folder holds no exported configuration: " + folder);
                }

                lock (_syncRoot)
                {
                    Directory.Delete(SettingsPath, true);
                    CopyFolder(folder, SettingsPath);
                    Directory.CreateDirectory(Path.Combine(SettingsPath, JobsFolder));
                }

                result.IsSuccess = true;
            }
            catch (Exception e)
            {
                result.ErrorMessage = e.Message;
            }

            return result;
        }

        private static void CopyFolder(string source, string destination)
        {
            Directory.CreateDirectory(destination);
            foreach (var file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), true);
            }

            foreach (var folder in Directory.GetDirectories(source))
            {
                CopyFolder(folder, Path.Combine(destination, Path.GetFileName(folder)));
            }
        }
    }
}
