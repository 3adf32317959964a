/*
 * Executes SQL scripts placed as JSON files in the user scripts folder, each file giving a name, a
 * start time, the query text and a recurring flag. CheckScripts deserializes each file and calls
 * Run, which skips empty queries and ones whose start time has not arrived, executes the query
 * through RunBase and logs the outcome. A non-recurring script that succeeds is moved to the
 * finished folder so later checks no longer see it; recurring scripts stay and run on every check.
 * UserLog is a separate plain record of a dated log line and machine name.
 */
using Dapper;
using System;
using System.IO;
using System.Data.SqlClient;
using System.Runtime.Serialization.Json;
using System.Windows;

namespace LormeVan.BusinesLogic
{
    public class UserScript
    {
        public string Name { get; set; }
        public DateTime Start { get; set; }
        public string Query { get; set; }
        public bool IsRecurring { get; set; }

        public static void CheckScripts()
        {
            try
            {
                string[] files = Directory.GetFiles(Paths.GetPathUserScripts, "*.json");
                if (files.Length == 0)
                    return;
                
                AppLogs.Info("Имеются пользовательские скрипты в [{0}] для выполнения.", Paths.GetPathUserScripts);

                foreach (string file in files)
                {
                    // A file that deserializes to null is skipped; an exception while reading or
                    // deserializing goes to the outer catch and ends the pass for the remaining
                    // files.
                    UserScript script = Serializing_v2.ToDeSerializeJson<UserScript>(File.ReadAllText(file));
                    if (script == null)
                        continue;

                    script.Run(file);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [UserScript.CheckScripts]", ELogStatus.Information,
                    false, true);
            }
        }

        void Run(string filePath)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(Query))
                    return;

                AppLogs.Info("Начато выполнение скрипта [" + Name + "] (" + filePath + ").");

                // Example: with Start one day ahead of DateTime.Now, the script is only logged and
                // its file stays put until a later check.
                if (DateTime.Now < Start)
                {
                    AppLogs.Info($"Скрипт [{Name}] пропущен. Дата старта запуска скрипта [{Start}] " +
                        $"больше, чем текущая дата [{DateTime.Now:yyyy-MM-dd HH:mm:ss}].");
                    return;
                }

                // A failed query returns here, leaving the file in the scripts folder so the next
                // CheckScripts call tries it again.
                if (!RunBase())
                    return;

                string message = $"Выполнен пользовательский скрипт: [{Name}]({filePath}).";
                AppLogs.Info(message);
                AppLogs.Info("SQL:" + Query);
                ApplicationLog.Add(message);

                if (IsRecurring)
                    return;

                string newFilePath = Path.Combine(Paths.GetPathUserScriptsFinish, Path.GetFileName(filePath));
                // An older file of the same name in the finished folder is deleted first, since
                // File.Move fails when the destination exists.
                if (File.Exists(newFilePath))
                    File.Delete(newFilePath);
                File.Move(filePath, newFilePath);
            }
            catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [UserScript.Run]", ELogStatus.Information,
                    false, true);
            }
        }
        bool RunBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    using (SqlCommand cmd = new SqlCommand(Query, connection))
                    {
                        // The whole Query text goes out as one command and its affected-row count
                        // is ignored; success means only that no exception was raised.
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [UserScript.RunBase]", ELogStatus.Information,
                    false, true);
                return false;
            }
        }
    }

    public class UserLog
    {
        public DateTime Date { get; set; }
        public string Log { get; set; }
        public string MachineName { get; set; }

        public UserLog() { }
    }
}
