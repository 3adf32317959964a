using System;
using System.Data.SqlClient;
using System.IO;
using LormeVan.BusinesLogic;
using LormeVan.Database;
using LormeVan.Modules.ObleVia;
using Xunit;

// The program keeps its state in statics (connection string, active user, settings): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LormeVan.Tests
{
    /// <summary>
    /// A new shop database as the database wizard makes it, set as the program's current connection.
    /// </summary>
    internal static class ModuleDatabase
    {
        public static string Create(SqlServerFixture sql)
        {
            string name = "Shop" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var manager = new DatabaseManager();
            Assert.True(manager.CreateDataBase(sql.ConnectionString("master"), name));
            DatabaseManager.GetConnectionString(out string cs, false, false, "sa", sql.Password, sql.Server, name);
            Assert.True(manager.CreateTables(cs, name));
            Assert.True(manager.VerifyingObjectsDB(cs));
            CurrentSettings_v2.ConnectionString = cs;
            return cs;
        }

        /// <summary>Runs one of the scripts embedded in the program (LormeVan.Database.Query.NAME.sql).</summary>
        public static void RunScript(string cs, string name)
        {
            string script;
            using (var stream = typeof(MethodsContracts).Assembly.GetManifestResourceStream($"LormeVan.Database.Query.{name}.sql"))
            using (var reader = new StreamReader(stream))
                script = reader.ReadToEnd();
            Execute(cs, script);
        }

        public static void Execute(string cs, string query, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(cs))
            {
                connection.Open();
                var command = new SqlCommand(query, connection);
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }
    }
}
