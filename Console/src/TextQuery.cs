/*
 * Builds T-SQL script text for backing up, restoring, attaching and repairing a SQL Server
 * database, and returns it as a string without running it. Header comment lines are in Russian or
 * Bulgarian, chosen by ConsoleOptions.isLanguageBg. Values placed inside quoted literals go
 * through Quote, and names placed inside square brackets go through Bracket. The backup and
 * restore scripts declare variables such as @Path and @DbName and leave them empty, to be edited
 * before the script is run.
 */
using System;
using System.Text;

namespace Console
{
    public class TextQuery
    {
        /// <summary>
        /// Doubling single quotes keeps the value inside its T-SQL literal, so O'Brien becomes
        /// O''Brien. A null input returns null, which interpolates as nothing.
        /// </summary>
        private static string Quote(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Inside a bracketed identifier ']' must be doubled, so a]b becomes a]]b.
        /// </summary>
        private static string Bracket(string value)
        {
            return value?.Replace("]", "]]");
        }

        public string TxtBackupDB()
        {
            var txt = new StringBuilder();

            txt.AppendLine($"Declare @Path nvarchar(max)");
            txt.AppendLine(!ConsoleOptions.isLanguageBg ? "--------------Путь до существующей папки с бекапами. Можно не вводить. Копия будет создана в папку с бекапами SQL по умолчанию" : "-------------- Път до съществуваща папка с бекапи. Ако не въведено, копието ще бъде създадено в папката с бекапи SQL по подразбиране");
            txt.AppendLine("Set @Path = N''");
            txt.AppendLine($"Declare @File nvarchar(max)");
            txt.AppendLine(!ConsoleOptions.isLanguageBg ? "--------------Желаемое имя файла бекапа" : "--------------Желано име на бекап файл");
            txt.AppendLine($"Set @File = '{Quote(ConsoleOptions.DataBaseName)}.bak'");
            txt.AppendLine("Declare @PF nvarchar(max)");
            txt.AppendLine("Set @PF = @Path + @File");
            // Both variants append to existing media (NOINIT) and report progress every 10
            // percent. Only the Russian variant adds a suffix to the backup set NAME.
            var sqlScript = !ConsoleOptions.isLanguageBg ? $"BACKUP DATABASE [{Bracket(ConsoleOptions.DataBaseName)}] TO  DISK = @PF WITH NOFORMAT, NOINIT,  NAME = N'{Quote(ConsoleOptions.DataBaseName)}-Полная База данных Резервное копирование', SKIP, NOREWIND, NOUNLOAD,  STATS = 10"
                                                     : $"BACKUP DATABASE [{Bracket(ConsoleOptions.DataBaseName)}] TO  DISK = @PF WITH NOFORMAT, NOINIT,  NAME = N'{Quote(ConsoleOptions.DataBaseName)}', SKIP, NOREWIND, NOUNLOAD,  STATS = 10";
            txt.AppendLine(sqlScript);
            return txt.ToString();
        }
        public string TxtRestoreDB(string path, string fileName, string logicalName_Log, string logicalName, int filePosition)
        {
            var txt = new StringBuilder();
            txt.AppendLine(!ConsoleOptions.isLanguageBg ? "--------------Путь до существующего bak файла базы данных" : "-------------- Път до съществуваща база данни bak файл");
            txt.AppendLine($"Declare @BackUpFile nvarchar(max)");
            txt.AppendLine($"Set @BackUpFile = N'{Quote(fileName)}'");
            txt.AppendLine("");
            txt.AppendLine(!ConsoleOptions.isLanguageBg ? "--------------Желаемое имя файла базы данных" : "--------------Желано име на файл на база данни");
            txt.AppendLine("Declare @DbName nvarchar(max)");
            // While @DbName stays empty, the file names come out as "\.mdf" and "\_log.ldf" under
            // the chosen folder.
            txt.AppendLine($"Set @DbName = ''");
            txt.AppendLine("");
            txt.AppendLine(!ConsoleOptions.isLanguageBg ? "--------------Папка по умолчанию для mdf файлов" : "--------------Папка по подразбиране за MDF файлове");
            txt.AppendLine("Declare @mdfPath nvarchar(max)");
            txt.AppendLine($"Set @mdfPath = N'{Quote(path)}'");
            txt.AppendLine("");
            txt.AppendLine(!ConsoleOptions.isLanguageBg ? "--------------Папка по умолчанию для ldf файлов" : "--------------Папка по подразбиране за LDF файлове");
            txt.AppendLine("Declare @ldfPath nvarchar(max)");
            txt.AppendLine($"Set @ldfPath = N'{Quote(path)}'");
            txt.AppendLine("");
            txt.AppendLine("Declare @mdf nvarchar(max)");
            // The C# escape '\\' emits one backslash into the SQL. With the path D:\Data and the
            // name Sales, @mdf becomes D:\Data\Sales.mdf and @ldf becomes D:\Data\Sales_log.ldf.
            txt.AppendLine($"Set @mdf = @mdfPath + '\\' + @DbName + '.mdf'");
            txt.AppendLine("Declare @ldf nvarchar(max)");
            txt.AppendLine($"Set @ldf = @ldfPath + '\\' + @DbName + '_log.ldf'");
            txt.AppendLine("");
            txt.AppendLine($"USE [master]");
            txt.AppendLine($"RESTORE DATABASE @DbName FROM  DISK = N'{Quote(fileName)}' WITH  FILE = {filePosition},  MOVE N'{Quote(logicalName)}' TO @mdf,  MOVE N'{Quote(logicalName_Log)}' TO @ldf, NOUNLOAD,  STATS = 5");
            return txt.ToString();
        }

        /// <summary>
        /// Attaches an existing data file and log file under newName by running CREATE DATABASE …
        /// FOR ATTACH from master.
        /// </summary>
        public string TxtAttachDB(string newName, string mdf, string ldf)
        {
            var txt = new StringBuilder();
            txt.AppendLine("");
            txt.AppendLine($"USE [master]");
            txt.AppendLine($"CREATE DATABASE [{Bracket(newName)}] ON");
            txt.AppendLine($"(FILENAME = N'{Quote(mdf)}'),");
            txt.AppendLine($"(FILENAME = N'{Quote(ldf)}')");
            txt.AppendLine($" FOR ATTACH");
            return txt.ToString();
        }

        /// <summary>
        /// The statements go in order: reset the suspect status, enter EMERGENCY mode, check the
        /// database, switch to SINGLE_USER with ROLLBACK IMMEDIATE, which disconnects other
        /// sessions, repair with REPAIR_ALLOW_DATA_LOSS, then switch back to MULTI_USER. The repair
        /// step requires single-user mode, so that step must come before it.
        /// </summary>
        public string RepairDB()
        {
            var txt = new StringBuilder();
            txt.AppendLine(!ConsoleOptions.isLanguageBg ? $"-----------------Выполняйте данные запросы ТОЛЬКО построчно!" : $"--------------Заявките се изпълняват последователно, а не всички заедно!");
            txt.AppendLine($"sp_resetstatus 'db_name';");
            txt.AppendLine($"ALTER DATABASE  db_name SET EMERGENCY;");
            txt.AppendLine($"DBCC CHECKDB( 'db_name' ) ;");
            txt.AppendLine($"ALTER DATABASE  db_name SET SINGLE_USER WITH ROLLBACK IMMEDIATE;");
            txt.AppendLine($"DBCC CHECKDB( 'db_name' , REPAIR_ALLOW_DATA_LOSS);");
            txt.AppendLine($"ALTER DATABASE  db_name SET MULTI_USER;");
            return txt.ToString();
        }
    }

}
