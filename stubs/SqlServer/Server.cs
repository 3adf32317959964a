// Stands in for Microsoft SQL Server: the server-wide state (logins, the list of databases and their
// SQLite files in the data folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class Server
    {
        public const string ProductVersion = "15.0.2000.5";
        public const string Version = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) \n\tSQLite stand-in \n\tDeveloper Edition (64-bit) on Linux";

        public string DataFolder { get; }
        private readonly Dictionary<string, string> logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly object sync = new object();

        public Server(string dataFolder, string saPassword, string usersFile)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            if (saPassword != null)
                logins["sa"] = saPassword;
            if (usersFile != null)
            {
                // One login a line: name:password
                foreach (string line in File.ReadAllLines(usersFile))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                        logins[line.Substring(0, colon).Trim()] = line.Substring(colon + 1);
                }
            }
            using (var master = Open("master"))
            {
                Exec(master, "CREATE TABLE IF NOT EXISTS __databases(database_id INTEGER PRIMARY KEY, name TEXT NOT NULL UNIQUE COLLATE NOCASE, create_date TEXT NOT NULL)");
                Exec(master, "INSERT OR IGNORE INTO __databases(database_id, name, create_date) VALUES (1, 'master', strftime('%Y-%m-%d %H:%M:%f','now','localtime'))");
            }
        }

        /// <summary>With no login configured every login is let in; otherwise name and password must match.</summary>
        public bool CheckLogin(string user, string password)
        {
            if (logins.Count == 0)
                return true;
            return user != null && logins.TryGetValue(user, out string expected) && expected == password;
        }

        public string FileOf(string database) => Path.Combine(DataFolder, database + ".sqlite");

        public List<(long Id, string Name, string Created)> Databases()
        {
            lock (sync)
            {
                var result = new List<(long, string, string)>();
                using (var master = Open("master"))
                using (var cmd = master.CreateCommand())
                {
                    cmd.CommandText = "SELECT database_id, name, create_date FROM __databases ORDER BY database_id";
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                            result.Add((r.GetInt64(0), r.GetString(1), r.GetString(2)));
                }
                return result;
            }
        }

        public string CanonicalName(string database)
        {
            return Databases().Where(d => string.Equals(d.Name, database, StringComparison.OrdinalIgnoreCase)).Select(d => d.Name).FirstOrDefault();
        }

        public void CreateDatabase(string name)
        {
            lock (sync)
            {
                if (CanonicalName(name) != null)
                    throw new TSqlException(1801, $"Database '{name}' already exists. Choose a different database name.", 16);
                using (var master = Open("master"))
                using (var cmd = master.CreateCommand())
                {
                    cmd.CommandText = "INSERT INTO __databases(database_id, name, create_date) VALUES ((SELECT MAX(MAX(database_id) + 1, 5) FROM __databases), @name, strftime('%Y-%m-%d %H:%M:%f','now','localtime'))";
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.ExecuteNonQuery();
                }
                if (File.Exists(FileOf(name)))
                    File.Delete(FileOf(name));
                Open(name).Dispose();
            }
        }

        public void DropDatabase(string name)
        {
            lock (sync)
            {
                string canonical = CanonicalName(name);
                if (canonical == null || canonical == "master")
                    throw new TSqlException(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.", 11);
                using (var master = Open("master"))
                using (var cmd = master.CreateCommand())
                {
                    cmd.CommandText = "DELETE FROM __databases WHERE name = @name";
                    cmd.Parameters.AddWithValue("@name", canonical);
                    cmd.ExecuteNonQuery();
                }
                SqliteConnection.ClearAllPools();
                foreach (string f in new[] { "", "-wal", "-shm", "-journal" })
                    if (File.Exists(FileOf(canonical) + f))
                        File.Delete(FileOf(canonical) + f);
            }
        }

        /// <summary>Opens the SQLite file of a database, with the tables that keep its procedures and statistics.</summary>
        public SqliteConnection Open(string database)
        {
            var conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FileOf(database), Pooling = false, DefaultTimeout = 30 }.ToString());
            conn.Open();
            conn.CreateCollation("NOCASE", Functions.CompareNoCase);
            Exec(conn, "PRAGMA busy_timeout = 30000");
            Exec(conn, "PRAGMA journal_mode = WAL");
            Exec(conn, "CREATE TABLE IF NOT EXISTS __procedures(name TEXT PRIMARY KEY COLLATE NOCASE, definition TEXT NOT NULL, create_date TEXT NOT NULL)");
            Exec(conn, "CREATE TABLE IF NOT EXISTS __statistics(name TEXT NOT NULL COLLATE NOCASE, table_name TEXT NOT NULL COLLATE NOCASE, columns TEXT)");
            return conn;
        }

        public static void Exec(SqliteConnection conn, string sql)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }
    }

    public class TSqlException : Exception
    {
        public int Number { get; }
        public byte Class { get; }
        public TSqlException(int number, string message, byte @class = 16) : base(message)
        {
            Number = number;
            Class = @class;
        }
    }
}
