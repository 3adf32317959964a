/*
 * Creates, checks and upgrades the SQL Server database the application runs on. TestConnection
 * opens a connection, rejects servers older than 2008 R2 and warns when an Express database nears
 * its size limit. For a local server it can launch a helper to start the service and then retry
 * once. CreateTables builds a fresh schema, procedures, indexes and seed rows inside one
 * transaction, mixing inline SQL with embedded scripts that GetQuery reads. VerifyingObjectsDB
 * reads the stored version from Configuration and, when that version is older or missing, runs a
 * fixed sequence of embedded scripts through ExecuteQuery, using CheckObjectDB to decide which
 * procedures to create or alter, before it writes the new version. CurrentVersionDB carries the
 * version that was read to the alter conditions later in that same method.
 */
using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LormeVan.Database
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Selects which embedded script GetQuery loads and how its name is built.
        /// </summary>
        private enum TypesObjects
        {
            CreateTable,
            AddColumn,
            CreateStatistics,
            CreateProcedure,
            AlterProcedure,
            InsertData,
            /// <summary>
            /// Other uses the caller's Name as the whole script name, as CreateTables does with
            /// INSERT_INTO_OperationsTypes.
            /// </summary>
            Other
        }

        /// <summary>
        /// Release numbers in yymmdd form. Each one marks the last database version that still
        /// needs a given procedure rewritten.
        /// </summary>
        private enum EOldVersionsDB
        {
            /// <summary>
            /// This is the lowest value listed, and VerifyingObjectsDB compares with &lt;=. A
            /// database stored at exactly 191022 therefore still gets the sp_GetGoodsAttributes and
            /// sp_InsertPayment rewrites, while one at 191229 does not.
            /// </summary>
            DB191022 = 191022,
            DB191229 = 191229,
            DB200123 = 200123,
            DB200226 = 200226,
            DB200326 = 200326,
            DB200429 = 200429,
            DB200531 = 200531,
            DB200630 = 200630,
            DB200711 = 200711,
            DB200829 = 200829,
            DB200914 = 200914,
            DB201030 = 201030,
            DB201130 = 201130,
            DB201206 = 201206,
            DB210119 = 210119,
            /// <summary>
            /// This is the newest value listed. A database stored anywhere from 210225 to 210316
            /// alters no procedure, but it still runs every create, column, statistics and data
            /// step, because it is below SupportVersionDB.
            /// </summary>
            DB210224 = 210224,
        }

        /// <summary>
        /// This stays 0 until a stored version is read, and 0 is below every old version.
        /// </summary>
        private int CurrentVersionDB { get; set; }

        /// <summary>
        /// SQL Server error number for a failed login.
        /// </summary>
        private const int ErrorLoginPassword = 18456;
        /// <summary>
        /// SQL Server error number for DDL rejected on a replication subscriber.
        /// </summary>
        private const int ErrorDDL = 21531;

        /// <summary>
        /// Plain connection check with no size warning, allowing one local service start.
        /// </summary>
        public static bool TestConnection(string connectionString)
        {
            // The static entry point builds a throwaway instance because the retry path needs the
            // instance method StartMSSQLService.
            DatabaseManager dbManager = new DatabaseManager();
            // false skips the Express size check, and true allows the single service start. The
            // result is whatever the instance overload returns.
            return dbManager.TestConnection(connectionString, false, true);
        }

        /// <summary>
        /// Проверка подключения к MSSQL, для заданной строки подключения
        /// </summary>
        /// <param name="connectionString">Стока подключения для проверки</param>
        /// <returns></returns>
        public bool TestConnection(string connectionString, bool IsCheckSizeDB = false, bool NotRestart = true)
        {
            // This is not in a using block, and the finally below is what closes it.
            SqlConnection sqlConn = new SqlConnection(connectionString);

            // Only SqlException is caught below, so any other exception leaves the method after
            // the finally has closed the connection.
            try
            {
                // VersionSQL holds the productversion text first and the full @@VERSION banner
                // afterwards. No check reads the two values together.
                string VersionSQL = String.Empty;
                // Open is where an unreachable server, a stopped service or a bad login raises the
                // SqlException that the catch below inspects.
                sqlConn.Open();


                // SERVERPROPERTY returns sql_variant, which ExecuteScalar hands back as an object
                // and which is read here through ToString.
                SqlCommand command = new SqlCommand("SELECT SERVERPROPERTY('productversion')", sqlConn);
                VersionSQL = command.ExecuteScalar().ToString();

                // productversion is a "major.minor.build" string. SQL Server 2008 reports 10.0.x
                // and is rejected, while 2008 R2 reports 10.50.x and passes.
                if (VersionSQL.Contains("10.0.") || VersionSQL.Contains("9.0.") || VersionSQL.Contains("8.0."))
                {
                    // A server that is too old counts as a failed connection. Callers get the same
                    // false as for an unreachable server.
                    AppLogs.MessageLog("Текущая версия MSSQL не совместима с программой. Допустимая версия для использования MSSQL 2008 R2 и выше.", ELogStatus.Warning, true);
                    return false;
                }

                //Express
                command = new SqlCommand("SELECT @@VERSION", sqlConn);
                VersionSQL = command.ExecuteScalar().ToString();

                // Express is detected from the edition text in @@VERSION, since productversion
                // does not carry the edition.
                bool IsExpress = VersionSQL.Contains("Express");
                // When IsCheckSizeDB is false, as it is from the static overload and on the retry,
                // Express servers pass without any size query.
                if (IsExpress && IsCheckSizeDB)
                {
                    // size is counted in 8 KB pages, so dividing by 128 gives MB, and Type 0 keeps
                    // data files only, without the log. For example, 1,228,800 pages / 128 = 9600
                    // MB, which hits the 9500 "critical" branch. This reads the database the
                    // connection string opens.
                    command = new SqlCommand("SELECT SUM(CAST([size] / 128.0 AS DECIMAL(17,2))) AS [SizeDB] FROM sys.database_files WHERE [Type] = 0", sqlConn);
                    // If parsing fails, SizeDB stays 0 and no warning is shown.
                    _ = decimal.TryParse(command.ExecuteScalar().ToString(), out decimal SizeDB);
                    // The thresholds are checked from highest down, so only the most severe
                    // message is shown. All three sit under the 10 GB Express limit that the
                    // messages refer to.
                    if (SizeDB >= 9800)
                        AppLogs.MessageLog($"Достигнут максимально возможный размер базы данных [{SizeDB}Mb] для вашей версии MSSQL. Дальнейшая корректная работа не гарантируется.", ELogStatus.Warning, true);
                    else if (SizeDB >= 9500)
                        AppLogs.MessageLog($"Критический размер базы данных [{SizeDB}Mb]. Срочно проведите обслуживание базы данных.", ELogStatus.Warning, true);
                    else if (SizeDB >= 9000)
                        AppLogs.MessageLog($"Размер базы данных [{SizeDB}Mb] скоро достигнет максимального значения в 10Gb. Требуется провести обслуживание базы данных для избежания остановки работы.", ELogStatus.Warning, true);
                }

                // Reaching here means the server answered both version queries and is 2008 R2 or
                // newer. Size warnings are only logged and never turn the result into false.
                return true;
            }
            catch (SqlException e)
            {
                // A login failure means the server answered, so no service start is attempted.
                if (e.Number == ErrorLoginPassword)
                {
                    // A login failure falls through to return false with no retry, whatever
                    // NotRestart holds.
                    AppLogs.MessageLog("Не удаётся установить соединение с SQL Server. Указан не верный логин или пароль, или учетная запись пользователя заблокирована.", ELogStatus.Warning, false);
                }
                else
                {
                    // Every other SQL error, such as an unreachable server or a stopped service,
                    // is logged at Information level before the local-server test.
                    AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
                    // Starting the service is tried only for a local server, since
                    // ControlService.exe can only act on this machine.
                    if (connectionString.Contains("localhost") ||
                        connectionString.Contains("127.0.0.1"))
                    {
                        // NotRestart is true on the first call and false on the retry. When it is
                        // false, a failure goes straight to return false.
                        if (NotRestart)
                        {
                            // If the helper cannot be launched, StartMSSQLService returns false,
                            // and this call returns false without a second attempt.
                            if (StartMSSQLService())
                            {
                                // The retry passes NotRestart = false, so at most one service
                                // start is tried per call. The size check is skipped on the retry.
                                return TestConnection(connectionString, false, false);
                            }
                        }
                    }
                }
                // Every SQL failure path that does not retry ends here. This includes a remote
                // server, whose service is never touched.
                return false;
            }
            finally
            {
                // This runs on every return path, including the early version rejection and the
                // recursive retry.
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Запускает службу MSSQL если та была остановлена
        /// </summary>
        /// <returns></returns>
        private bool StartMSSQLService()
        {
            // Any exception from launching or polling, for example a missing helper executable, is
            // caught below and reported as false.
            try
            {
                // This returns true once the launched helper process has exited, whether or not
                // the service came up. The retried connection in TestConnection is what tells the
                // two apart.
                Process.Start("ControlService.exe");

                // isNotStart starts true so that the polling loop runs at least once after the
                // pause.
                var isNotStart = true;
                // The 5 s pause gives the helper time to appear before the loop polls for its
                // exit.
                System.Threading.Thread.Sleep(5000);
                // The loop repeats the process lookup until no process named ControlService
                // remains. If the helper finished during the pause, the loop ends on its first
                // pass.
                while (isNotStart)
                {
                    // GetProcessesByName takes the process name without the .exe extension, which
                    // matches the file launched above.
                    isNotStart = Process.GetProcessesByName("ControlService").Any();
                }
                return true;
            }
            catch (Exception e)
            {
                // A failed start is logged as a warning, and returning false makes TestConnection
                // give up without retrying the connection.
                AppLogs.MessageLog(e, "Попытка запуска службы MSSQL завершилась не успешно.", ELogStatus.Warning, false, true);
                return false;
            }
        }

        /// <summary>
        /// Читает встроенный в исполняемый файл скрипт.
        /// </summary>
        /// <param name="Name">Имя объекта БД</param>
        /// <param name="typesObjects">Тип объекта БД</param>
        /// <returns></returns>
        private string GetQuery(string Name, TypesObjects typesObjects)
        {
            // AddColumn, CreateStatistics and InsertData each map to a single fixed script, so the
            // Name passed for them only appears in log messages. CreateProcedure and
            // AlterProcedure share one script per procedure.
            switch (typesObjects)
            {
                case TypesObjects.CreateTable:
                    // For example, Name Goods gives the resource ending in
                    // Query.CREATE_TABLE_Goods.sql.
                    Name = $"LormeVan.Database.Query.CREATE_TABLE_{Name}.sql";
                    break;
                case TypesObjects.AddColumn:
                    Name = "LormeVan.Database.Query.ALTER_TABLE_ADD_COLUMN.sql";
                    break;
                case TypesObjects.CreateStatistics:
                    Name = "LormeVan.Database.Query.CREATE_STATISTICS.sql";
                    break;
                case TypesObjects.CreateProcedure:
                case TypesObjects.AlterProcedure:
                    // For example, sp_GetUsers gives the resource ending in
                    // Query.CREATE_PROCEDURE_sp_GetUsers.sql, whether the call creates the
                    // procedure or alters it.
                    Name = $"LormeVan.Database.Query.CREATE_PROCEDURE_{Name}.sql";
                    break;
                case TypesObjects.InsertData:
                    // The [UPDATE INFORMATION] label that VerifyingObjectsDB passes is replaced
                    // here by this one fixed script name.
                    Name = $"LormeVan.Database.Query.INSERT_DATA.sql";
                    break;
                case TypesObjects.Other:
                    // For example, INSERT_INTO_OperationsTypes from CreateTables gives the
                    // resource ending in Query.INSERT_INTO_OperationsTypes.sql.
                    Name = $"LormeVan.Database.Query.{Name}.sql";
                    break;
            }

            string Result = string.Empty;
            // GetExecutingAssembly is the assembly that holds this class, so the scripts must be
            // embedded in this project and not in the one that calls it.
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            // The resource name must match the embedded file's namespace path exactly. A missing
            // resource gives a null stream, and the reader constructor then throws.
            using (System.IO.Stream myStream = myAssembly.GetManifestResourceStream(Name))
            {
                // StreamReader follows a byte-order mark when one is present and otherwise reads
                // UTF-8. Scripts that hold Cyrillic literals have to be saved in an encoding that
                // matches this.
                using (System.IO.StreamReader reader = new System.IO.StreamReader(myStream))
                {
                    // The whole file becomes one string, and ExecuteQuery and CreateTables send it
                    // to the server as a single command text.
                    Result = reader.ReadToEnd();
                }
            }

            // The match is case-sensitive and textual, so a script meant for ALTER must spell
            // "CREATE PROCEDURE" exactly this way. Every occurrence is replaced.
            if (typesObjects == TypesObjects.AlterProcedure)
                Result = Result.Replace("CREATE PROCEDURE", "ALTER PROCEDURE");

            // The script text is returned unchanged for every type except AlterProcedure.
            return Result;
        }

        /// <summary>
        /// Если запрос выполнился не успешно, то запись его в лог
        /// </summary>
        /// <param name="Name">Имя объекта БД</param>
        /// <param name="typesObjects">Тип объекта БД</param>
        /// <param name="connectionString">Строка подключения</param>
        /// <returns></returns>
        private bool ExecuteQuery(string Name, TypesObjects typesObjects, string connectionString)
        {
            try
            {
                // Each script gets its own connection, which is opened and disposed here. This
                // method starts no transaction, so a script that fails partway keeps whatever it
                // had already changed unless the script itself handles that.
                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    sqlConn.Open();
                    SqlCommand command = sqlConn.CreateCommand();
                    // GetQuery runs inside the try, so a missing resource ends in the general
                    // catch below instead of escaping to VerifyingObjectsDB.
                    command.CommandText = GetQuery(Name, typesObjects);
                    // A timeout of 0 means no limit, since upgrade scripts on large tables can run
                    // long.
                    command.CommandTimeout = 0;
                    // The whole script goes to the server as one batch, and the affected-row count
                    // is ignored.
                    command.ExecuteNonQuery();
                }
                // The log shows the label the caller passed, such as [Column] or the table name,
                // and not the resource name.
                AppLogs.MessageLog($"Успешное выполнение команды {Name} к базе данных.", ELogStatus.Information, false);
                return true;
            }
            catch (SqlException e)
            {
                // 21531 is raised when DDL runs on a replication subscriber. Schema changes there
                // have to be made on the publisher.
                if (e.Number == ErrorDDL)
                {
                    // The replication error still returns false below, so VerifyingObjectsDB stops
                    // its sequence at this step just as it does for any other failure.
                    AppLogs.MessageLog($"База находится в репликации обновление структуры базы на подписчике не возможно.", ELogStatus.Warning, true);
                }
                else
                {
                    AppLogs.MessageLog(e, $"Проверка на существование объекта {Name} базы данных, завершилась не успешно. Рекомендуем обратиться к специалисту", ELogStatus.Warning, true, true);
                }
                return false;
            }
            catch (Exception e)
            {
                // Non-SQL errors, including a missing embedded script, get the same message and
                // the same false as SQL errors.
                AppLogs.MessageLog(e, $"Проверка на существование объекта {Name} базы данных, завершилась не успешно. Рекомендуем обратиться к специалисту", ELogStatus.Warning, true, true);
                return false;
            }
        }

        /// <summary>
        /// Versions are yymmdd numbers compared as integers, so this value must stay greater than
        /// every EOldVersionsDB member.
        /// </summary>
        const int SupportVersionDB = 210317;

        /// <summary>
        /// Проверка объектов БД по очереди
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public bool VerifyingObjectsDB(string connectionString)
        {
            try
            {
                object Result;
                // This first connection serves only to read or seed the version row, and it is
                // disposed before any upgrade step opens its own connection.
                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    sqlConn.Open();
                    SqlCommand command = sqlConn.CreateCommand();
                    // ExecuteScalar returns the first column of the first row, or null when no row
                    // matches. If SupportVersionDB appears more than once, the value from the
                    // first row returned is the one used.
                    command.CommandText = "SELECT [KeyValue] FROM [Configuration] WHERE [KeyName] = 'SupportVersionDB'";
                    Result = command.ExecuteScalar();
                    // With no version row, the current version is inserted and CurrentVersionDB
                    // stays 0. Control then falls through to the upgrade steps, and every "<= old
                    // version" condition below holds, so all listed procedures that exist get
                    // altered.
                    if (Result == null)
                    {
                        command.CommandText = "INSERT INTO [dbo].[Configuration] ([KeyName], [KeyValue], [UserID], [AppName]) VALUES (@KeyName, @KeyValue, @UserID, @AppName)";
                        command.Parameters.AddWithValue("@KeyName", "SupportVersionDB");
                        // KeyValue is an nvarchar(50) column, so the int version is stored as its
                        // text, and Convert.ToInt32 reads that text back on later starts.
                        command.Parameters.AddWithValue("@KeyValue", SupportVersionDB);
                        command.Parameters.AddWithValue("@UserID", 0);
                        command.Parameters.AddWithValue("@AppName", "LormeVan");
                        command.ExecuteNonQuery();
                        AppLogs.MessageLog("Успешно добавлена запись о номере версии базы данных.", ELogStatus.Information, false);
                    }
                    else
                    {
                        // KeyValue is nvarchar, so a non-numeric value throws here. The outer
                        // catch then logs it and returns false.
                        CurrentVersionDB = Convert.ToInt32(Result);
                        // For example, a stored 210224 is below 210317, so this branch is taken
                        // and the upgrade steps follow.
                        if (CurrentVersionDB < SupportVersionDB)
                        {
                            //Проверка наличия одного из полей из обновленной версии, для определения реплицированной базы
                            if (CheckObjectDB(connectionString, "Goods", "rowguid"))
                            {
                                // если выбрали НЕТ выйти из программы
                                if (MessageBox.Show(AppLogs.MessageLog($"Текущая версия [{CurrentVersionDB}] базы данных меньше поддерживаемой программой версии [{SupportVersionDB}].\nБаза находится в репликации, обновление структуры требуется выполнить на сервере издетеле.\n Желаете продолжить выполнение обновления структуры базы данных?", ELogStatus.Warning, false), "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                {
                                    AppLogs.MessageLog("Пользователь отказался от выполнения обновления структуры базы данных", ELogStatus.Information, false);
                                    // Exit ends the process, so the return after it only satisfies
                                    // the compiler.
                                    Environment.Exit(0);
                                    return true;
                                }
                            }
                            else
                            {
                                // A database that is not replicated is upgraded without asking.
                                // The message only informs the user.
                                AppLogs.MessageLog($"Текущая версия [{CurrentVersionDB}] базы данных меньше поддерживаемой программой версии [{SupportVersionDB}].\nБудет выполнено обновление структуры базы.", ELogStatus.Information, true);
                            }
                        }
                        else if (CurrentVersionDB > SupportVersionDB)
                        {
                            // A database newer than this build is left untouched and still counts
                            // as success, so startup goes on with a warning.
                            AppLogs.MessageLog($"Текущая версия [{CurrentVersionDB}] базы данных старше поддерживаемой программой версии [{SupportVersionDB}].\nДальнейшая корректная работа не гарантируется.\n Совместимую версию с вашей базой смотрите на нашем сайте.", ELogStatus.Warning, true);
                            return true;
                        }
                        else
                        {
                            // Versions match, so there is nothing to upgrade.
                            return true;
                        }
                    }
                }

                // Every upgrade step returns true on failure, so the app keeps starting while the
                // stored version stays old. The whole list then runs again on the next start, so
                // each embedded script must tolerate objects that already exist.
                if (!ExecuteQuery("EGAISExcise", TypesObjects.CreateTable, connectionString)) return true;
                // The first failing script stops the sequence, so later tables, columns,
                // procedures and data are not tried again until the next start.
                if (!ExecuteQuery("EGAISTickets", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("EGAISHistoryDoc", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("EGAISOperations", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("EDODocs", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("EDOFiles", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("PricesRules", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("PartnersContacts", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("AlcoDeclObjects", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("AlcoDeclPartners", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("GoodsQuantityControl", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("Recipes", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("RecipesInfo", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("OperationsTypes", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("Scheduler", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("Currencies", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("DocumentsFiles", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("CashBook", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("CashTypes", TypesObjects.CreateTable, connectionString)) return true;

                if (!ExecuteQuery("Equipment", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("Rates", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("GoodsModifiers", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("GoodsAnalogs", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("GoodsAlcohol", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("MenuGoods", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("GoodsStopList", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("Sets", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("SetComponents", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("Orders", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("Notifications", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("Menu", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("OrdersDetails", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("Tables", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("TablesGroups", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("EquipmentGroups", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("BeerTapsGroups", TypesObjects.CreateTable, connectionString)) return true;
                if (!ExecuteQuery("DocumentsTypes", TypesObjects.CreateTable, connectionString)) return true;
                // Documents is the last table step. Because the column and statistics scripts run
                // only after every table script above has succeeded, they can count on these
                // tables being there.
                if (!ExecuteQuery("Documents", TypesObjects.CreateTable, connectionString)) return true;

                //========================================ДАЛЬШЕ ИДЕТ ВЫЗОВ НЕПОСРЕДСТВЕННО РЕЗУЛЬТАТОВ ВАЛИДАЦИИ И ОБНОВЛЕНИЙ=================================//

                if (!ExecuteQuery("[Column]", TypesObjects.AddColumn, connectionString)) return true;

                // A single script creates all missing statistics.
                if (!ExecuteQuery("[Statistics]", TypesObjects.CreateStatistics, connectionString)) return true;

                // These procedures are created only when absent. They are never altered here.
                if (!CheckObjectDB(connectionString, "sp_GetQuantity"))
                {
                    // CheckObjectDB returns false both when the procedure is absent and when the
                    // lookup fails. A failed lookup therefore leads to a create attempt, and if
                    // the procedure does exist that create fails and ends the sequence.
                    if (!ExecuteQuery("sp_GetQuantity", TypesObjects.CreateProcedure, connectionString)) return true;
                }
                if (!CheckObjectDB(connectionString, "sp_GetQuantityOnDate"))
                {
                    if (!ExecuteQuery("sp_GetQuantityOnDate", TypesObjects.CreateProcedure, connectionString)) return true;
                }
                if (!CheckObjectDB(connectionString, "sp_GetSecondNumberOrder"))
                {
                    if (!ExecuteQuery("sp_GetSecondNumberOrder", TypesObjects.CreateProcedure, connectionString)) return true;
                }

                // A procedure is altered only if it already exists and the database predates the
                // release that changed it. For example, a database at 200531 gets the organization
                // procedures (<= 200630) but not the partner ones (<= 200429).
                if (CheckObjectDB(connectionString, "sp_GetGoodsAttributes") && CurrentVersionDB <= (int)EOldVersionsDB.DB191022)
                {
                    // AlterProcedure sends the same script that CreateTables uses, rewritten to
                    // ALTER PROCEDURE, so the existing procedure takes the new body and keeps its
                    // permissions.
                    if (!ExecuteQuery("sp_GetGoodsAttributes", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                // sp_InsertPayment shares the 191022 threshold with sp_GetGoodsAttributes, so the
                // two are always rewritten together.
                if (CheckObjectDB(connectionString, "sp_InsertPayment") && CurrentVersionDB <= (int)EOldVersionsDB.DB191022)
                {
                    if (!ExecuteQuery("sp_InsertPayment", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                // The three organization procedures share the 200630 threshold. A database at
                // 200630 gets them, and one at 200711 does not.
                if (CheckObjectDB(connectionString, "sp_AddNewOrganization") && CurrentVersionDB <= (int)EOldVersionsDB.DB200630)
                {
                    if (!ExecuteQuery("sp_AddNewOrganization", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                if (CheckObjectDB(connectionString, "sp_GetOrganizations") && CurrentVersionDB <= (int)EOldVersionsDB.DB200630)
                {
                    if (!ExecuteQuery("sp_GetOrganizations", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                if (CheckObjectDB(connectionString, "sp_UpdateOrganization") && CurrentVersionDB <= (int)EOldVersionsDB.DB200630)
                {
                    if (!ExecuteQuery("sp_UpdateOrganization", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                // The partner procedures stop at 200429. For example, a database at 200326 gets
                // both the partner and the organization rewrites.
                if (CheckObjectDB(connectionString, "sp_AddNewPartner") && CurrentVersionDB <= (int)EOldVersionsDB.DB200429)
                {
                    if (!ExecuteQuery("sp_AddNewPartner", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                if (CheckObjectDB(connectionString, "sp_GetPartners") && CurrentVersionDB <= (int)EOldVersionsDB.DB200429)
                {
                    if (!ExecuteQuery("sp_GetPartners", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                if (CheckObjectDB(connectionString, "sp_UpdatePartner") && CurrentVersionDB <= (int)EOldVersionsDB.DB200429)
                {
                    if (!ExecuteQuery("sp_UpdatePartner", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                // The user procedures go up to 210119. A database at 210119 gets them, while one
                // at 210224 skips them.
                if (CheckObjectDB(connectionString, "sp_AddNewUser") && CurrentVersionDB <= (int)EOldVersionsDB.DB210119)
                {
                    if (!ExecuteQuery("sp_AddNewUser", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                if (CheckObjectDB(connectionString, "sp_GetUsers") && CurrentVersionDB <= (int)EOldVersionsDB.DB210119)
                {
                    if (!ExecuteQuery("sp_GetUsers", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                if (CheckObjectDB(connectionString, "sp_SetUsers") && CurrentVersionDB <= (int)EOldVersionsDB.DB210119)
                {
                    if (!ExecuteQuery("sp_SetUsers", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                // At 210224 only these three goods procedures are altered, because every other
                // threshold above is lower.
                if (CheckObjectDB(connectionString, "sp_AddNewGood") && CurrentVersionDB <= (int)EOldVersionsDB.DB210224)
                {
                    if (!ExecuteQuery("sp_AddNewGood", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                if (CheckObjectDB(connectionString, "sp_GetGoods") && CurrentVersionDB <= (int)EOldVersionsDB.DB210224)
                {
                    if (!ExecuteQuery("sp_GetGoods", TypesObjects.AlterProcedure, connectionString)) return true;
                }

                if (CheckObjectDB(connectionString, "sp_UpdateGood") && CurrentVersionDB <= (int)EOldVersionsDB.DB210224)
                {
                    if (!ExecuteQuery("sp_UpdateGood", TypesObjects.AlterProcedure, connectionString)) return true;
                }



                // Seed or update data runs last, after all tables and columns exist.
                if (!ExecuteQuery("[UPDATE INFORMATION]", TypesObjects.InsertData, connectionString)) return true;

                // The stored version is raised only after every step above has succeeded. If this
                // update fails, it is logged as critical, but the method still returns true and
                // the upgrade repeats on the next start.
                try
                {
                    // A new connection is opened here, since the first one was disposed before the
                    // upgrade steps ran.
                    using (SqlConnection sqlConn = new SqlConnection(connectionString))
                    {
                        sqlConn.Open();
                        SqlCommand command = sqlConn.CreateCommand();
                        // Only an UPDATE is needed, because the row exists either from the read
                        // above or from the insert on the missing-row path.
                        command.CommandText = "UPDATE [Configuration] SET [KeyValue] = @KeyValue WHERE [KeyName] = 'SupportVersionDB'";
                        command.Parameters.AddWithValue("@KeyValue", SupportVersionDB);
                        command.ExecuteNonQuery();
                        // MessageLog returns the message text, which is then also written to
                        // ApplicationLog under a fixed source label.
                        string TestMSG = AppLogs.MessageLog($"Успешно обновлена запись о номере версии [{SupportVersionDB}] базы данных.", ELogStatus.Information, false);
                        ApplicationLog.AddRecord(TestMSG, ELogStatus.Information, "TeltaRex Commerce");
                    }
                }
                catch (Exception e)
                {
                    AppLogs.MessageLog(e, "Обновление номера версии базы данных завершилось не успешно. Рекомендуем обратиться к специалисту", ELogStatus.Critical, true, true);
                }



            }
            catch (Exception ex)
            {
                // Only failures in reading or writing the version row reach here. Step failures
                // return true above.
                AppLogs.MessageLog(ex, "Проверка на версию базы данных завершилась не успешно. Рекомендуем обратиться к специалисту", ELogStatus.Critical, true, true);
                // A false here tells the caller that reading or seeding the version row failed.
                // This is different from a failed upgrade step, which returns true.
                return false;
            }
            // Reaching here covers a completed upgrade, including a run where only the final
            // version update failed and was logged.
            return true;
        }

        /// <summary>
        /// Возвращает список существующих баз в SQL
        /// </summary>
        /// <param name="ConnectionString"></param>
        /// <returns></returns>
        public static DataTable GetDatabases(string ConnectionString)
        {
            try
            {
                // The table is named Databases and takes its database_id and name columns from the
                // query below.
                DataTable Result = new DataTable("Databases");
                using (SqlConnection sqlConn = new SqlConnection(ConnectionString))
                {
                    sqlConn.Open();
                    // System databases and any database that is not ONLINE are left out. Null is
                    // returned on any error, not an empty table.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [database_id], [name] FROM [sys].[databases] WHERE [name] NOT IN ('master', 'tempdb', 'model', 'msdb') AND [state_desc] = 'ONLINE'", sqlConn);
                    // Fill leaves an already open connection open, and the using block closes it.
                    da.Fill(Result);
                    // Returning from inside the using block still disposes the connection.
                    return Result;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
                // Callers have to test for null, since a failure gives no table at all.
                return null;
            }
        }

        /// <summary>
        /// Проверка конкретного объекта БД TABLE или STATISTIC
        /// </summary>
        /// <param name="connectionString">Строка подключения</param>
        /// <param name="TableName">Имя таблицы</param>
        /// <param name="ObjectName">Имя объекта</param>
        /// <returns></returns>
        public bool CheckObjectDB(string connectionString, string TableName, string ObjectName = "")
        {
            try
            {
                int Result;
                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    sqlConn.Open();
                    SqlCommand command = sqlConn.CreateCommand();
                    // With no ObjectName, the check is whether TableName resolves to any object
                    // (table, procedure or view). OBJECT_ID is NULL when it does not, and ISNULL
                    // turns that into 0.
                    if (ObjectName == string.Empty)
                    {
                        command.CommandText = "SELECT ISNULL(OBJECT_ID(@TableName), 0)";
                    }
                    else
                    {
                        // Names containing STAT_ are looked up in sysindexes, where statistics are
                        // listed, without regard to table. Anything else is a column of TableName.
                        if (ObjectName.Contains("STAT_"))
                        {
                            command.CommandText = "SELECT COUNT(name) FROM sysindexes WHERE name=@ObjectName";
                        }
                        else
                        {
                            // INFORMATION_SCHEMA.columns is filtered by table name only, with no
                            // schema. For example, Goods and rowguid count 1 or more when any
                            // Goods table has that column.
                            command.CommandText = "SELECT COUNT(column_name) FROM INFORMATION_SCHEMA.columns WHERE table_name = @TableName and column_name = @ObjectName";
                        }
                    }
                    // Both parameters are always added even when the query uses only one. SQL
                    // Server ignores an unused parameter.
                    command.Parameters.AddWithValue("@TableName", (object)TableName ?? DBNull.Value);
                    command.Parameters.AddWithValue("@ObjectName", (object)ObjectName ?? DBNull.Value);
                    // COUNT and OBJECT_ID both return int, so the unboxing cast is exact.
                    Result = (int)command.ExecuteScalar();
                }
                // Any count above zero, or any non-zero object id, counts as present.
                if (Result == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception e)
            {
                // Errors are logged at Information level and read as absent, so a caller cannot
                // tell a missing object from a check that failed.
                AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Создаёт базу данных если её нет в SQL
        /// </summary>
        /// <param name="connectionString">Строка подключения</param>
        /// <param name="DBName">Имя БД для создания</param>
        /// <returns></returns>
        public bool CreateDataBase(string connectionString, string DBName)
        {
            try
            {
                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    SqlCommand command = new SqlCommand("SELECT DB_ID(@DBName)", sqlConn);
                    // The existence lookup passes the name as a parameter, so no text is spliced
                    // into this query.
                    command.Parameters.AddWithValue("@DBName", DBName);
                    sqlConn.Open();
                    // DB_ID returns NULL for an unknown name, and ExecuteScalar hands back DBNull,
                    // whose ToString is an empty string. Any other text is an existing database
                    // id.
                    string Result = command.ExecuteScalar().ToString();
                    if (Result != "")
                    {
                        // An existing name returns false without creating anything.
                        AppLogs.MessageLog($"База данных {DBName} уже существует. Укажите другое имя.", ELogStatus.Warning, true);
                        return false;
                    }
                    // DB_ID is checked again inside the batch because the earlier lookup and this
                    // CREATE are separate round trips. The name is spliced in as an identifier, so
                    // each ] is doubled to keep it inside the brackets. For example, a]b becomes
                    // [a]]b].
                    command = new SqlCommand($"USE master IF DB_ID(@DBName) IS NULL CREATE DATABASE [{DBName?.Replace("]", "]]")}]", sqlConn);
                    // The same @DBName value feeds the DB_ID guard inside the batch, while only
                    // the CREATE DATABASE name itself is spliced in.
                    command.Parameters.AddWithValue("@DBName", DBName);
                    // If another session created the database between the two round trips, the
                    // guard makes this batch do nothing, and the method still returns true.
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (SqlException e)
            {
                // Only SqlException is caught here, so any other exception passes to the caller.
                AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
                return false;

            }
        }

        /// <summary>
        /// Создаёт необходимые таблицы для БД
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public bool CreateTables(string connectionString, string DBName)
        {
            try
            {
                // The name is bracketed once here with ] doubled, and every {DBName} below uses it
                // as a ready identifier.
                DBName = "[" + DBName?.Replace("]", "]]") + "]";
                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    sqlConn.Open();
                    // All DDL and seed data run in one transaction, so a failed statement throws
                    // before Commit. Disposing the connection then rolls everything back, leaving
                    // no half-built schema.
                    SqlTransaction sqlTran = sqlConn.BeginTransaction();
                    SqlCommand command = sqlConn.CreateCommand();
                    // SqlClient rejects a command on a connection that has a pending local
                    // transaction unless the command's Transaction is set. This is why one
                    // command, bound once to the transaction, is reused for every statement.
                    command.Transaction = sqlTran;
                    //=========================================================================ПОРЯДОК СОЗДАНИЯ ТАБЛИЦ ИМЕЕТ ЗНАЧЕНИЕ ДЛЯ УКАЗАНИЯ СВЯЗЕЙ, БУДЬТЕ ВНИМАТЕЛЬНЫ==========================================================================================//

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[ApplicationLog]([ID][int] IDENTITY(1, 1) NOT NULL, [MessageSource][nvarchar](255) NOT NULL, [Message][nvarchar](max) NOT NULL, [UserID][int] NOT NULL, [MachineName][nchar](50) NOT NULL, [UserRealTime][datetime] NOT NULL, [Status][int] NOT NULL) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // Bonuses comes from an embedded script, as do the other GetQuery tables here.
                    // VerifyingObjectsDB reruns only some of these scripts, such as
                    // PartnersContacts, Recipes and CashBook, and not Bonuses, Users, Partners,
                    // Goods or GoodsGroups.
                    command.CommandText = GetQuery("Bonuses", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    // VerifyingObjectsDB stores and reads the SupportVersionDB number through the
                    // nvarchar KeyValue column.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[Configuration]([ID][int] IDENTITY(1, 1) NOT NULL, [KeyName][nvarchar](50) NOT NULL, [KeyValue][nvarchar](50) NOT NULL, [UserID][int] NOT NULL, [AppName][nvarchar](50) NOT NULL) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // VerifyingObjectsDB also runs an EGAISExcise create script. On a new database
                    // that script meets a table that already exists, and the same holds for
                    // EGAISTickets, EGAISHistoryDoc, EGAISOperations and EDODocs.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[EGAISExcise]([ID][int] IDENTITY(1, 1) NOT NULL, [ObjectID][int] NOT NULL, [GoodID][int] NOT NULL, [Quantity][float] NULL, [FormA][nvarchar](50) NOT NULL, [FormB][nvarchar](50) NOT NULL, [Excise][nvarchar](255) NOT NULL, [EditedDateTime][datetime] NOT NULL, [Status][tinyint] NOT NULL, [TTNUTMID][int] NOT NULL, [Note][nvarchar](MAX) NOT NULL, CONSTRAINT[PK_EGAISExcise] PRIMARY KEY CLUSTERED([ID] ASC) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // ID is not an identity column, so the five role IDs are set explicitly in the
                    // seed insert further down.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[RolesUsers]([ID][int] NOT NULL, [RoleName][nvarchar](50) NOT NULL) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("Users", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[UsersGroups]([ID][int] IDENTITY(1, 1) NOT NULL, [Name][nvarchar](255) NOT NULL, [ParentID][int] NOT NULL, CONSTRAINT[PK_UsersGroups] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // Objects links to organizations, groups and price groups only through plain
                    // int columns with no declared foreign key. For that reason the seed rows for
                    // these tables can be inserted in any order inside the transaction.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[Objects]([ID][int] IDENTITY(1, 1) NOT NULL, [Code][nvarchar](50) NOT NULL, [DisplayName][nvarchar](255) NOT NULL, [PrintName][nvarchar](255) NOT NULL, [Address][nvarchar](255) NOT NULL, [TaxNumber][nvarchar](50) NOT NULL, [UniqueCode][nvarchar](50) NOT NULL, [DocPrefix][nvarchar](3) NOT NULL, [Note][nvarchar](255) NOT NULL, [OrganizationID][int] NOT NULL, [GroupID][int] NOT NULL, [PriceGroupID][int] NOT NULL, [Status][int] NOT NULL, CONSTRAINT[PK_Objects] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[ObjectsGroups]([ID][int] IDENTITY(1, 1) NOT NULL, [Name][nvarchar](255) NOT NULL, [ParentID][int] NOT NULL, CONSTRAINT[PK_ObjectsGroups] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[Organizations]([ID][int] IDENTITY(1, 1) NOT NULL, [Code][nvarchar](50) NOT NULL, [DisplayName][nvarchar](255) NOT NULL, [PrintName][nvarchar](255) NOT NULL, [Address][nvarchar](255) NOT NULL, [AddressBusiness][nvarchar](255) NOT NULL, [IdentityNumber][nvarchar](50) NOT NULL, [TaxNumber][nvarchar](50) NOT NULL, [RegistrationNumber][nvarchar](50) NOT NULL, [UniqueCode][nvarchar](50) NOT NULL, [DirectorID][int] NOT NULL, [AccountantID][int] NOT NULL, [Phone][nvarchar](50) NOT NULL, [Email][nvarchar](50) NOT NULL, [BankName][nvarchar](255) NOT NULL, [BankCode][nvarchar](50) NOT NULL, [BankSWIFT][nvarchar](50) NOT NULL, [BankAccount][nvarchar](50) NOT NULL, [BankAccount2][nvarchar](50) NOT NULL, [ClassifierCode][nvarchar](50) NOT NULL, [PublicCode][nvarchar](50) NOT NULL, [VatGroupID][int] NOT NULL, [TaxSystemID][int] NOT NULL, [Note][nvarchar](255) NOT NULL, [GroupID][int] NOT NULL, [Status][int] NOT NULL, CONSTRAINT[PK_Organizations] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[OrganizationsGroups]([ID][int] IDENTITY(1, 1) NOT NULL, [Name][nvarchar](255) NOT NULL, [ParentID][int] NOT NULL, CONSTRAINT[PK_OrganizationsGroups] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[PartnersGroups]([ID][int] IDENTITY(1, 1) NOT NULL, [Name][nvarchar](255) NOT NULL, [ParentID][int] NOT NULL, CONSTRAINT[PK_PartnersGroups] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // Partners must exist before the PartnersProperties foreign key further down
                    // can refer to it.
                    command.CommandText = GetQuery("Partners", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    // This is the same script that VerifyingObjectsDB reruns, so new and upgraded
                    // databases share one definition of PartnersContacts.
                    command.CommandText = GetQuery("PartnersContacts", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[PricesGroups]([ID][int] IDENTITY(1, 1) NOT NULL, [Name][nvarchar](255) NOT NULL , CONSTRAINT[PK_PricesGroups] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[PropertiesTypes]([ID][int] NOT NULL, [Name][nvarchar](50) NOT NULL) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[GoodsMeasure]([ID][int] IDENTITY(1, 1) NOT NULL, [Code][smallint] NOT NULL, [CodeWorld][nvarchar](50) NOT NULL, [Name][nvarchar](50) NOT NULL, [ShortName][nvarchar](50) NOT NULL, CONSTRAINT[PK_GoodsMeasure] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // Goods has to exist before the foreign keys from GoodsPrices, GoodsImages,
                    // GoodsAttributes, GoodsBarcodes and GoodsProperties, and before the
                    // VatGroupID index further down.
                    command.CommandText = GetQuery("Goods", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    // Rows here tie a good to a price group, and the two seeded groups are ID 1
                    // for the purchase price and ID 2 for the retail price.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[GoodsPrices]([ID][int] IDENTITY(1, 1) NOT NULL, [GoodID][int] NOT NULL, [Price][float] NOT NULL, [PriceGroupID][int] NOT NULL, CONSTRAINT[PK_GoodsPrices] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // The FK to Goods needs Goods to exist already, which is why the creation
                    // order above matters.
                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsPrices] WITH CHECK ADD CONSTRAINT [FK_GoodsPrices_Goods] FOREIGN KEY([GoodID]) REFERENCES [dbo].[Goods]([ID]) ON DELETE CASCADE";
                    command.ExecuteNonQuery();

                    // CHECK CONSTRAINT marks the key as trusted. On an empty new table it
                    // validates nothing.
                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsPrices] CHECK CONSTRAINT [FK_GoodsPrices_Goods]";
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("GoodsGroups", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[VatsGroups]([ID][int] IDENTITY(1, 1) NOT NULL, [Code][int] NOT NULL, [DisplayName][nvarchar](50) NOT NULL, [VatValue][float] NOT NULL, CONSTRAINT[PK_VatsGroups] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // This script is also in the VerifyingObjectsDB table list, as are the Recipes
                    // and RecipesInfo scripts that follow.
                    command.CommandText = GetQuery("GoodsQuantityControl", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("Recipes", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("RecipesInfo", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    // varbinary(max) data is stored in the filegroup that TEXTIMAGE_ON names,
                    // which here is PRIMARY like the rest of the table.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[GoodsImages]([ID][int] IDENTITY(1, 1) NOT NULL, [GoodID][int] NOT NULL, [AttributeID][int] NOT NULL, [FileName][nvarchar](50) NOT NULL, [ImageData][varbinary](max) NOT NULL, CONSTRAINT[PK_GoodsImages] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // With ON DELETE CASCADE, deleting a good also deletes its images. Attributes,
                    // barcodes and properties below follow the same rule.
                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsImages] WITH CHECK ADD CONSTRAINT [FK_GoodsImages_Goods] FOREIGN KEY([GoodID]) REFERENCES {DBName}.[dbo].[Goods] ([ID])ON DELETE CASCADE";
                    command.ExecuteNonQuery();

                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsImages] CHECK CONSTRAINT [FK_GoodsImages_Goods]";
                    command.ExecuteNonQuery();

                    // A non-zero Price here overrides the price group price in
                    // sp_GetGoodsAttributes, and Grouping is the only nullable column.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[GoodsAttributes]([ID][int] IDENTITY(1, 1) NOT NULL, [GoodID][int] NOT NULL, [Value][nvarchar](255) NOT NULL, [Barcode][nvarchar](255) NOT NULL, [Price][float] NOT NULL, [TypeID][int] NOT NULL, [Grouping][nvarchar](255) NULL, CONSTRAINT[PK_GoodsAttributes] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsAttributes] WITH CHECK ADD CONSTRAINT [FK_GoodsAttributes_Goods] FOREIGN KEY([GoodID]) REFERENCES {DBName}.[dbo].[Goods] ([ID]) ON DELETE CASCADE";
                    command.ExecuteNonQuery();

                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsAttributes] CHECK CONSTRAINT [FK_GoodsAttributes_Goods]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[GoodsBarcodes]([ID] [int] IDENTITY(1,1) NOT NULL, [GoodID][int] NOT NULL, [Barcode][nvarchar](255) NOT NULL, CONSTRAINT[PK_GoodsBarcodes] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsBarcodes] WITH CHECK ADD CONSTRAINT [FK_GoodsBarcodes_Goods] FOREIGN KEY([GoodID]) REFERENCES {DBName}.[dbo].[Goods] ([ID]) ON DELETE CASCADE";
                    command.ExecuteNonQuery();

                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsBarcodes] CHECK CONSTRAINT [FK_GoodsBarcodes_Goods]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[GoodsProperties]([ID][int] IDENTITY(1, 1) NOT NULL, [GoodID][int] NOT NULL, [Value][nvarchar](255) NOT NULL, [TypeID][int] NOT NULL, CONSTRAINT[PK_GoodsTypes] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsProperties] WITH CHECK ADD CONSTRAINT [FK_GoodsProperties_Goods] FOREIGN KEY([GoodID]) REFERENCES {DBName}.[dbo].[Goods] ([ID]) ON DELETE CASCADE";
                    command.ExecuteNonQuery();

                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[GoodsProperties] CHECK CONSTRAINT [FK_GoodsProperties_Goods]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[PartnersProperties]([ID][int] IDENTITY(1,1) NOT NULL, [Code][nvarchar](50) NOT NULL, [Name][nvarchar](255) NOT NULL, [PartnerID][int] NOT NULL, [TypeID][int] NOT NULL, CONSTRAINT[PK_PartnersProperties] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // With cascade, deleting a partner also deletes its properties.
                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[PartnersProperties] WITH CHECK ADD CONSTRAINT [FK_PartnersProperties_Partners] FOREIGN KEY([PartnerID]) REFERENCES {DBName}.[dbo].[Partners]([ID]) ON DELETE CASCADE";
                    command.ExecuteNonQuery();

                    command.CommandText = $"ALTER TABLE {DBName}.[dbo].[PartnersProperties] CHECK CONSTRAINT [FK_PartnersProperties_Partners]";
                    command.ExecuteNonQuery();

                    // The schema-bound Store view created below reads GoodID, AttributeID,
                    // ObjectID, Quantity, Sign and Status. SQL Server refuses to alter or drop
                    // those columns while that view exists.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[Operations]([ID][int] IDENTITY(1, 1) NOT NULL, [OperType][int] NOT NULL, [ParentDoc][nvarchar](255) NULL, [DocPrefix][nvarchar](3) NOT NULL, [DocNumber][int] NOT NULL, [PartnerID][int] NOT NULL, [GoodID][int] NOT NULL, [AttributeID][int] NOT NULL, [ObjectID][int] NOT NULL, [Quantity][float] NOT NULL, [Sign][int] NOT NULL, [PriceIn][float] NOT NULL, [PriceOut][float] NOT NULL, [PriceOutNotEdit][float] NOT NULL, [Discount][float] NOT NULL, [VatIn][float] NOT NULL, [VatOut][float] NOT NULL, [RoundSum][float] NOT NULL, [CurrencyID][int] NOT NULL, [CurrencyValue][float] NOT NULL, [CreatedUserID][int] NOT NULL, [CreatedDateTime][datetime] NOT NULL, [EditedUserID][int] NOT NULL, [EditedDateTime][datetime] NOT NULL, [EmployeeID][int] NOT NULL, [DocInNote][nvarchar](50) NOT NULL, [DocInDate][date] NOT NULL, [Note][nvarchar](255) NOT NULL, [MachineName][nvarchar](50) NOT NULL, [Status][int] NOT NULL, CONSTRAINT[PK_Operations] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    // New payments go through sp_InsertPayment, which returns the new ID through
                    // SCOPE_IDENTITY.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[Payments]([ID][int] IDENTITY(1, 1) NOT NULL, [OperType][int] NOT NULL, [DocPrefix][nvarchar](3) NULL, [DocNumber][int] NOT NULL, [PartnerID][int] NOT NULL, [ObjectID][int] NOT NULL, [PaySum][float] NOT NULL, [PayType][int] NOT NULL, [Sign][int] NOT NULL, [CreatedDate][datetime] NOT NULL, [CreatedUserID][int] NOT NULL, [EditedDate][datetime] NOT NULL, [EditedUserID][int] NOT NULL, [PayTransaction][nvarchar](255) NOT NULL, [Note][nvarchar](255) NOT NULL, [MachineName][nvarchar](50) NOT NULL, CONSTRAINT[PK_Payments] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[PaymentsTypes]([ID][int] IDENTITY(1, 1) NOT NULL, [Name][nvarchar](50) NOT NULL) ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[Receipts]([ID][int] IDENTITY(1, 1) NOT NULL, [OperType][smallint] NOT NULL, [DocNumber][int] NOT NULL, [ReceiptNumber][int] NOT NULL, [ReceiptType][tinyint] NOT NULL, [ECR][nvarchar](50) NOT NULL, [TotalSum][float] NOT NULL, [CreatedDateTime][datetime] NOT NULL, [CreatedUserID][int] NOT NULL, [Note][nvarchar](255) NOT NULL, [MachineName][nvarchar](50) NOT NULL, CONSTRAINT[PK_Receipts] PRIMARY KEY CLUSTERED([ID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    // SCHEMABINDING, two-part dbo names and COUNT_BIG(*) are what let the unique
                    // clustered index further down turn Store into an indexed view. Only
                    // operations with Status = 1 are summed, each quantity signed by [Sign].
                    command.CommandText = $"CREATE VIEW [dbo].[Store] WITH SCHEMABINDING AS SELECT COUNT_BIG(*) AS [COUNT_BIG], Op.GoodID AS [GoodID], Op.AttributeID AS [AttributeID], Op.ObjectID AS [ObjectID], SUM(Op.Quantity * Op.Sign) AS [Quantity] FROM dbo.[Operations] Op WHERE Op.Status = 1 GROUP BY Op.GoodID, Op.AttributeID, Op.ObjectID ";
                    command.ExecuteNonQuery();

                    // The XML payload columns are varbinary(max), so the documents are kept as
                    // bytes and not as text.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[EGAISUTMDoc]([ID][int] IDENTITY(1, 1) NOT NULL,[WaybillXML][varbinary](max) NOT NULL,[Form2RegInfoXML][varbinary](max) NOT NULL,[OtherXML][varbinary](max) NOT NULL, [Type][int] NOT NULL,[DocSendID][int] NOT NULL,[DateXML] [datetime] NOT NULL,[Note][nvarchar](max) NOT NULL, [ObjectID] [int] NULL) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[EGAISEditDoc]([ID] [int] IDENTITY(1,1) NOT NULL,[TTNUTMID] [int] NOT NULL,[EditDoc] [varbinary](max) NOT NULL,[Type] [int] NOT NULL,[DateTimeStartEdit] [datetime] NOT NULL,[DateTimeEndEdit] [datetime] NOT NULL,[Note] [nvarchar](max) NOT NULL,[ShipperID] [int] NOT NULL,[TTNNumber] [nvarchar](50) NOT NULL,[TTNRegID] [nvarchar](50) NOT NULL,[TTNDate] [datetime] NOT NULL,[Identity] [nvarchar](100) NOT NULL, [DocSumConfirm] [float] NOT NULL, [DocSum] [float] NOT NULL,[ObjectID] [int] NOT NULL) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[EGAISSendUTM]([ID][int] IDENTITY(1, 1) NOT NULL,[DocEditID][int] NOT NULL,[Type][int] NOT NULL,[SendXML][nvarchar](max) NOT NULL,[Signatura][nvarchar](40) NOT NULL,[SendStatus][int] NOT NULL,[ObjectID] [int] NOT NULL) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[EGAISHistoryDoc]([ID] [int] IDENTITY(1, 1) NOT NULL, [DocEditID] [int] NOT NULL, [Type] [int] NOT NULL, [Note] [nvarchar](max) NOT NULL, [Status] [int] NOT NULL, [DateTimeEdit] [datetime] NOT NULL) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[EGAISTickets] ([ID] [int] IDENTITY(1, 1) NOT NULL, [DocSendID] [int] NOT NULL, [TicketXML] [varbinary](max) NOT NULL, [Note] [nvarchar](max) NULL ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[EgaisOperations]([ID][int] IDENTITY(1, 1) NOT NULL,[OperNumber][int] NOT NULL,[TTNUTMID][int] NOT NULL,[GoodID][int] NOT NULL,[FormA][nvarchar](50) NOT NULL,[FormB][nvarchar](50) NOT NULL) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    // This inline definition is the one a new database gets. The EDODocs script in
                    // VerifyingObjectsDB then finds the table already present.
                    command.CommandText = $"CREATE TABLE {DBName}.[dbo].[EDODocs]([ID][int] IDENTITY(1, 1) NOT NULL,[DocID][int] NOT NULL, [OperNumber][int] NOT NULL, [ObjectID][int] NOT NULL, [StatusInt][int] NOT NULL ) ON[PRIMARY]";
                    command.ExecuteNonQuery();

                    //=====================================================================ДАЛЬШЕ ИДЁТ ЧЕРЕДА НОВЫХ ТАБЛИЦ ИЗ ОБНОВЛЕНИЙ ====================================================================================//
                    command.CommandText = GetQuery("AlcoDeclPartners", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("AlcoDeclObjects", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("CashBook", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("CashTypes", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("PricesRules", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("OperationsTypes", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("Scheduler", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("Currencies", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("DocumentsFiles", TypesObjects.CreateTable);
                    command.ExecuteNonQuery();

                    // The columns the readers need that the tables above lack (the wizard reads them before the first verification).
                    command.CommandText = GetQuery("[Column]", TypesObjects.AddColumn);
                    command.ExecuteNonQuery();


                    // CREATE VIEW and CREATE PROCEDURE carry no database prefix, so they land in
                    // the database the connection string opens. That database must be the one
                    // named by DBName. Each must also be its own batch, which one ExecuteNonQuery
                    // per statement gives.
                    command.CommandText = $"CREATE PROCEDURE sp_AddAppLog @MessageSource AS NVARCHAR(50), @Message AS NVARCHAR(MAX), @UserID AS INT , @Status AS INT AS BEGIN INSERT INTO [dbo].[ApplicationLog] ([MessageSource], [Message], [UserID], [MachineName], [UserRealTime], [Status]) VALUES (@MessageSource, @Message, @UserID, HOST_NAME(), GETDATE(), @Status) END";
                    command.ExecuteNonQuery();

                    // A new database has no SupportVersionDB row, so its first VerifyingObjectsDB
                    // call alters this procedure, and every other procedure in that list, again
                    // from the same scripts, which leaves their bodies as they are.
                    command.CommandText = GetQuery("sp_AddNewUser", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_GetUsers", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_SetUsers", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    // The new object's ID comes back as a one-row result from SCOPE_IDENTITY,
                    // which SQL Server returns as numeric and not int.
                    command.CommandText = $"CREATE PROCEDURE [dbo].[sp_AddNewObject] @Code AS NVARCHAR(50), @DisplayName AS NVARCHAR(255), @PrintName AS NVARCHAR(255), @Address AS NVARCHAR(255), @TaxNumber AS NVARCHAR(50), @UniqueCode AS NVARCHAR(50), @DocPrefix AS NVARCHAR(3), @Note AS NVARCHAR(255), @OrganizationID AS INT, @GroupID AS INT, @PriceGroupID AS INT, @Status AS INT AS BEGIN INSERT INTO [dbo].[Objects]([Code], [DisplayName], [PrintName], [Address], [TaxNumber], [UniqueCode],  [DocPrefix], [Note], [OrganizationID], [GroupID], [PriceGroupID], [Status]) VALUES(@Code, @DisplayName, @PrintName, @Address, @TaxNumber, @UniqueCode, @DocPrefix, @Note, @OrganizationID, @GroupID, @PriceGroupID, @Status) SELECT SCOPE_IDENTITY() END";
                    command.ExecuteNonQuery();

                    // The organization and price group names come from correlated subqueries, so
                    // an object whose OrganizationID or PriceGroupID matches no row gets NULL for
                    // that name.
                    command.CommandText = $"CREATE PROCEDURE [dbo].[sp_GetObjects] AS BEGIN SELECT [ID], [Code], [DisplayName], [PrintName], [Address], [TaxNumber], [UniqueCode], [DocPrefix], [Note], [OrganizationID], (SELECT [DisplayName] FROM Organizations WHERE ID = [Objects].[OrganizationID]) AS [OrganizationName], [GroupID], [PriceGroupID], (SELECT [Name] FROM [PricesGroups] WHERE [ID] = [Objects].[PriceGroupID]) AS [PriceGroupName], [Status] FROM [dbo].[Objects] END";
                    command.ExecuteNonQuery();

                    // Every column is overwritten for the row with @ID. An unknown ID updates
                    // nothing and raises no error.
                    command.CommandText = $"CREATE PROCEDURE [dbo].[sp_UpdateObject] @ID AS INT, @Code AS NVARCHAR(50), @DisplayName AS NVARCHAR(255), @PrintName AS NVARCHAR(255), @Address AS NVARCHAR(255), @TaxNumber AS NVARCHAR(50), @UniqueCode AS NVARCHAR(50), @DocPrefix AS NVARCHAR(3), @Note AS NVARCHAR(255), @OrganizationID AS INT, @GroupID AS INT, @PriceGroupID AS INT, @Status AS INT AS BEGIN UPDATE [dbo].[Objects] SET [Code] = @Code, [DisplayName] = @DisplayName, [PrintName] = @PrintName, [Address] = @Address, [TaxNumber] = @TaxNumber, [UniqueCode] = @UniqueCode, [DocPrefix] = @DocPrefix, [Note] = @Note, [OrganizationID] = @OrganizationID, [GroupID] = @GroupID, [PriceGroupID] = @PriceGroupID, [Status] = @Status WHERE [ID] = @ID END";
                    command.ExecuteNonQuery();

                    // These organization procedures and the partner, user and goods ones below
                    // come from the scripts that VerifyingObjectsDB alters by version.
                    command.CommandText = GetQuery("sp_AddNewOrganization", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_GetOrganizations", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_UpdateOrganization", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_AddNewPartner", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_GetPartners", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_UpdatePartner", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_AddNewGood", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_GetGoods", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    command.CommandText = GetQuery("sp_UpdateGood", TypesObjects.CreateProcedure);
                    command.ExecuteNonQuery();

                    // PriceGroupID 1 is taken as the purchase price, the first row seeded into
                    // PricesGroups. A non-zero attribute Price overrides the group price.
                    command.CommandText = "CREATE PROCEDURE [dbo].[sp_GetGoodsAttributes] @PriceGroupID AS INT AS BEGIN SELECT [ID] AS [AttributeID], [GoodID], (SELECT [DisplayName] FROM [Goods] WHERE[Goods].[ID] = [GoodsAttributes].[GoodID]) AS [DisplayName], [Value], (SELECT [TypeID] FROM [Goods] WHERE[Goods].[ID] = [GoodsAttributes].[GoodID]) AS [TypeID], [Barcode], ISNULL((SELECT [Price] FROM [GoodsPrices] WHERE [GoodsPrices].[GoodID] = [GoodsAttributes].GoodID AND PriceGroupID = 1), 0) AS [PriceIn], ISNULL((CASE [Price] WHEN 0 THEN ISNULL((SELECT [Price] FROM [GoodsPrices] WHERE [GoodsPrices].[GoodID] = [GoodsAttributes].[GoodID] AND PriceGroupID = @PriceGroupID), 0) ELSE [Price] END), 0) AS [PriceOut] FROM [GoodsAttributes] END";
                    command.ExecuteNonQuery();

                    // ObjectID 0 means all objects. Every good is crossed with every object, and
                    // goods without attributes come out with AttributeID 0, so zero stock rows
                    // appear too.
                    command.CommandText = "CREATE PROCEDURE [dbo].[sp_GetQuantity] @ObjectID AS INT AS BEGIN IF (@ObjectID = 0) SELECT AllGoods.ObjectID, AllGoods.GoodID, ISNULL(GA.ID, 0) AS[AttributeID], ISNULL(S.Quantity, 0) AS [Quantity] FROM (SELECT G.ID AS [GoodID], Ob.ID AS [ObjectID] FROM Goods G, Objects Ob) AS AllGoods LEFT JOIN GoodsAttributes GA ON GA.GoodID = AllGoods.GoodID LEFT JOIN Store S ON S.GoodID = AllGoods.GoodID AND S.AttributeID = ISNULL(GA.ID, 0) AND S.ObjectID = AllGoods.ObjectID ORDER BY 2, 3 ELSE SELECT AllGoods.ObjectID, AllGoods.GoodID, ISNULL(GA.ID, 0) AS [AttributeID], ISNULL(S.Quantity, 0) AS [Quantity] FROM (SELECT G.ID AS[GoodID], Ob.ID AS[ObjectID] FROM Goods G, Objects Ob) AS AllGoods LEFT JOIN GoodsAttributes GA ON GA.GoodID = AllGoods.GoodID LEFT JOIN Store S ON S.GoodID = AllGoods.GoodID AND S.AttributeID = ISNULL(GA.ID, 0) AND S.ObjectID = AllGoods.ObjectID WHERE AllGoods.ObjectID = @ObjectID ORDER BY 2, 3 END";
                    command.ExecuteNonQuery();

                    // The balance is summed straight from Operations up to @Before, so this does
                    // not read the Store view.
                    command.CommandText = "CREATE PROCEDURE [dbo].[sp_GetQuantityOnDate] @ObjectID AS INT, @Before AS DateTime AS BEGIN IF (@ObjectID = 0) SELECT AllGoods.ObjectID, AllGoods.GoodID, ISNULL(GA.ID, 0) AS [AttributeID], ISNULL(S.Quantity, 0) AS [Quantity] FROM (SELECT G.ID AS [GoodID], Ob.ID AS [ObjectID] FROM Goods G, Objects Ob) AS AllGoods LEFT JOIN GoodsAttributes GA ON GA.GoodID = AllGoods.GoodID LEFT JOIN (SELECT [GoodID], [AttributeID], [ObjectID], SUM([Quantity] * [Sign]) AS [Quantity] FROM [Operations] WHERE CreatedDateTime<= @Before GROUP BY [GoodID], [AttributeID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.AttributeID = ISNULL(GA.ID, 0) AND S.ObjectID = AllGoods.ObjectID ORDER BY 2, 3 ELSE SELECT AllGoods.ObjectID, AllGoods.GoodID, ISNULL(GA.ID, 0) AS [AttributeID], ISNULL(S.Quantity, 0) AS [Quantity] FROM (SELECT G.ID AS[GoodID], Ob.ID AS[ObjectID] FROM Goods G, Objects Ob) AS AllGoods LEFT JOIN GoodsAttributes GA ON GA.GoodID = AllGoods.GoodID LEFT JOIN (SELECT[GoodID], [AttributeID], [ObjectID], SUM([Quantity] * [Sign]) AS [Quantity] FROM [Operations] WHERE CreatedDateTime<= @Before GROUP BY [GoodID], [AttributeID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.AttributeID = ISNULL(GA.ID, 0) AND S.ObjectID = AllGoods.ObjectID WHERE AllGoods.ObjectID = @ObjectID ORDER BY 2, 3 END";
                    command.ExecuteNonQuery();

                    command.CommandText = "CREATE PROCEDURE [dbo].[sp_InsertPayment] @OperType AS INT, @DocPrefix AS NVARCHAR(3), @DocNumber AS INT, @PartnerID AS INT, @ObjectID AS INT, @PaySum AS FLOAT, @PayType AS INT, @Sign AS INT, @CreatedDate AS DateTime, @CreatedUserID AS INT, @EditedDate AS DateTime, @EditedUserID AS INT, @PayTransaction AS NVARCHAR(255), @Note AS NVARCHAR(255), @MachineName AS NVARCHAR(50) AS BEGIN INSERT INTO [dbo].[Payments]([OperType], [DocPrefix], [DocNumber], [PartnerID], [ObjectID], [PaySum], [PayType], [Sign], [CreatedDate], [CreatedUserID], [EditedDate], [EditedUserID], [PayTransaction], [Note], [MachineName]) VALUES(@OperType, @DocPrefix, @DocNumber, @PartnerID, @ObjectID, @PaySum, @PayType, @Sign, @CreatedDate, @CreatedUserID, @EditedDate, @EditedUserID, @PayTransaction, @Note, @MachineName) SELECT SCOPE_IDENTITY() END";
                    command.ExecuteNonQuery();

                    // Only payment amount, type, dates, editor, transaction text, note and machine
                    // change here. OperType, document number, partner, object, Sign and creator
                    // stay as they were inserted.
                    command.CommandText = "CREATE PROCEDURE [dbo].[sp_UpdatePayment] @ID AS INT, @PaySum AS FLOAT, @PayType AS INT, @CreatedDate AS DateTime, @EditedDate AS DateTime, @EditedUserID AS INT, @PayTransaction AS NVARCHAR(255), @Note AS NVARCHAR(255), @MachineName AS NVARCHAR(50) AS BEGIN UPDATE [dbo].[Payments] SET [PaySum] = @PaySum, PayType = @PayType, CreatedDate = @CreatedDate, EditedDate = @EditedDate, EditedUserID = @EditedUserID, PayTransaction = @PayTransaction, Note = @Note, MachineName = @MachineName WHERE ID = @ID END";
                    command.ExecuteNonQuery();

                    //======================================================СОЗДАНИЕ ИНДЕКСОВ====================================================//
                    command.CommandText = $"CREATE UNIQUE CLUSTERED INDEX [UCIX-GoodID_AttributeID_ObjectID] ON [dbo].[Store]([GoodID] ASC, [AttributeID] ASC, [ObjectID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    // VatGroupID is defined by the Goods script, so that script must keep this
                    // column for the index to be created.
                    command.CommandText = $"CREATE NONCLUSTERED INDEX [NCIX-VatGroupID] ON [dbo].[Goods]([VatGroupID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE NONCLUSTERED INDEX [NCIX-GoodID] ON [dbo].[GoodsAttributes]([GoodID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    // Being unique on GoodID and TypeID, this index allows a good at most one
                    // property of each type, and a second insert for the same pair fails.
                    command.CommandText = $"CREATE UNIQUE NONCLUSTERED INDEX [NCIX-GoodID_TypeID] ON [dbo].[GoodsProperties]([GoodID] ASC, [TypeID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    // This index covers the same three columns that the Store view groups by and
                    // that both stock procedures join on.
                    command.CommandText = $"CREATE NONCLUSTERED INDEX [NCIX-Store] ON [dbo].[Operations]([GoodID] ASC, [AttributeID] ASC, [ObjectID] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    command.ExecuteNonQuery();

                    // The STAT_ prefix is what CheckObjectDB looks for when it searches sysindexes
                    // for statistics by name.
                    command.CommandText = $"CREATE STATISTICS [STAT_GoodID] ON [dbo].[Operations]([GoodID])";
                    command.ExecuteNonQuery();

                    command.CommandText = $"CREATE STATISTICS [STAT_AttributeID] ON [dbo].[Operations]([AttributeID])";
                    command.ExecuteNonQuery();

                    // As the first row, this group gets identity 1, which is the GroupID that the
                    // superuser insert below uses.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[UsersGroups] ([Name], [ParentID]) VALUES (N'Пользователи', 0)";
                    command.ExecuteNonQuery();

                    //"Супер пользователь" 1 включить
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[Users] ([Code], [DisplayName], [PrintName], [Position], [Passport], [Address], [UniqueCode], [Phone], [Email], [CardNumber], [Note], [Password], [RoleID], [GroupID], [OrganizationID], [ObjectID], [Birthday], [Status]) VALUES ('1', 'Супер пользователь', 'Супер пользователь', 'Супер пользователь', '', '', '', '', '', 'iwlAKwfp77+uFI8duYBb1g==', 'Супер пользователь', 'rRt54Iu+zD+k19p91RuPwg==' , 1, 1, 1, 1, '1900-01-01', 1)";
                    // RoleID, GroupID, OrganizationID and ObjectID are all 1, which matches the
                    // first row each seed insert in this method creates.
                    command.ExecuteNonQuery();

                    // AppName comes from Application.ProductName, so the seeded rows carry
                    // whatever product name the running assembly reports.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[Configuration] ([KeyName], [KeyValue], [UserID], [AppName]) VALUES ('DefaultClient', '1', 0, '{Application.ProductName}'), ('DialogQuestionPartner', 'True', '1', '{Application.ProductName}'), ('DialogQuestionGood', 'True', '1', '{Application.ProductName}'), ('DialogQuestionCreatePartner', 'False', '1', '{Application.ProductName}'), ('DialogQuestionCreateGood', 'False', '1', '{Application.ProductName}'), ('ChangePrice', 'True', '1', '{Application.ProductName}'), ('HideRealQuantity', 'False', '1', '{Application.ProductName}'), ('HideGoodPriceIn', 'False', '1', '{Application.ProductName}'), ('UserMaxDiscount', '100', '1', '{Application.ProductName}'), ('EnterWithPC', '', '1', '{Application.ProductName}'), ('ChangeGood', 'True', '1', '{Application.ProductName}'), ('NotClose', 'False', '1', '{Application.ProductName}'), ('MaxPayBonuse', '100', 0, '{Application.ProductName}'), ('PercentBonusGood', '1', 0, '{Application.ProductName}'), ('RoundBonuses', 'False', 0, '{Application.ProductName}'), ('MethodBonuses', '0', 0, '{Application.ProductName}'), ('BonusesService', '0', 0, '{Application.ProductName}'), ('BonusesServiceAPIKey', '', 0, '{Application.ProductName}'), ('BonusesServiceCompanyID', '', 0, '{Application.ProductName}'), ('SMSService', '0', 0, '{Application.ProductName}'), ('SMSServiceLogin', '', 0, '{Application.ProductName}'), ('SMSServicePassword', '', 0, '{Application.ProductName}'), ('WorkMethod', '0', 0, '{Application.ProductName}')";
                    // SupportVersionDB is not among these keys. A new database therefore takes the
                    // missing-row path on its first VerifyingObjectsDB call, which inserts the
                    // current version and runs every upgrade step.
                    command.ExecuteNonQuery();

                    // Role IDs 1 to 5 are fixed and the names come from Translate at install time.
                    // The superuser's RoleID 1 relies on this numbering.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[RolesUsers] ([ID], [RoleName]) VALUES (1, '{Translate.GetString("strSupport")}'), (2, '{Translate.GetString("strOwner")}'), (3, '{Translate.GetString("strAdministrator")}'), (4, '{Translate.GetString("strOperator")}'), (5, '{Translate.GetString("strConsultant")}')";
                    command.ExecuteNonQuery();

                    // This group gets identity 1, which matches GroupID 1 in the Objects insert.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[ObjectsGroups] ([Name], [ParentID]) VALUES ('Объекты', 0)";
                    command.ExecuteNonQuery();

                    // PriceGroupID 2 is the second seeded PricesGroups row, which is inserted
                    // below.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[Objects] ([Code], [DisplayName], [PrintName], [Address], [TaxNumber], [UniqueCode], [DocPrefix], [Note], [OrganizationID], [GroupID], [PriceGroupID], [Status]) VALUES ('1', 'Служебный объект', 'Служебный объект', '', '', '', 'К01', 'Данные в этом объекте можно изменить по своему усмотрению', 1, 1, 2, 1)";
                    command.ExecuteNonQuery();

                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[OrganizationsGroups] ([Name], [ParentID]) VALUES (N'Организации', 0)";
                    command.ExecuteNonQuery();

                    // Code is given as the number 1 and converted into the nvarchar column. As the
                    // first row, this organization gets ID 1, which the superuser and the service
                    // object point to.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[Organizations] ([Code], [DisplayName], [PrintName], [Address], [AddressBusiness], [IdentityNumber], [TaxNumber], [RegistrationNumber], [UniqueCode], [DirectorID], [AccountantID], [Phone], [Email], [BankName], [BankCode], [BankSWIFT], [BankAccount], [BankAccount2], [ClassifierCode], [PublicCode], [VatGroupID], [TaxSystemID], [Note], [GroupID], [Status]) VALUES (1, 'Моя фирма', 'Моя фирма', '', '', '', '', '', '', 1, 1, '', '', '', '', '', '', '', '', '', 0, 0, '', 1, 1)";
                    command.ExecuteNonQuery();

                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[PartnersGroups] ([Name], [ParentID]) VALUES (N'Партнеры', 0)";
                    command.ExecuteNonQuery();

                    // PriceGroupID 2 gives this partner the retail price group, and GroupID 1 is
                    // the partner group inserted just above.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[Partners]([Code], [DisplayName], [PrintName], [Address], [AddressBusiness], [IdentityNumber], [TaxNumber], [RegistrationNumber], [UniqueCode], [ResponsiblePerson], [Director], [Accountant], [Phone], [Email], [CardNumber], [BankName], [BankCode], [BankSWIFT], [BankAccount], [BankAccount2], [ClassifierCode], [PublicCode], [Discount], [TypeID], [PriceGroupID], [Note], [GroupID], [Birthday],[Status]) VALUES ('1', 'Служебный партнер', 'Служебный партнера', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', 0, 1, 2, '', 1, '1900-01-01', 1)";
                    command.ExecuteNonQuery();

                    // Insert order sets the identities, so ID 1 is the purchase price and ID 2 is
                    // the retail price, as used above and in sp_GetGoodsAttributes.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[PricesGroups]([Name]) VALUES ('Приходная цена'), ('Розничная цена')";
                    command.ExecuteNonQuery();

                    // Identity 1 for this root group, with ParentID 0 marking the top level as in
                    // the other group tables.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[GoodsGroups] ([Name], [ParentID]) VALUES (N'Товары', 0)";
                    command.ExecuteNonQuery();

                    // The codes are written as text and converted into the int column. The VAT
                    // rates are 20, 10, 0 and 0, in the order listed.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[VatsGroups] ([Code], [DisplayName], [VatValue]) VALUES ('1', 'Основная группа НДС', 20), ('2', 'Пониженная налоговая группа', 10), ('3', 'Налоговая группа для экспортируемых товаров', 0), ('4', 'НДС не облагается', 0)";
                    command.ExecuteNonQuery();

                    // Identity values follow the list order, so the six payment types get IDs 1 to
                    // 6.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[PaymentsTypes] ([Name]) VALUES ('Наличными'), ('По счёту'), ('Картой'), ('Предоплатой'), ('Бонусами'), ('Сертификатом')";
                    command.ExecuteNonQuery();

                    // PropertiesTypes IDs are set explicitly rather than by identity, so code can
                    // refer to them by number.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[PropertiesTypes] ([ID], [Name]) VALUES (1, 'Цвет'), (2, 'Материал'), (3, 'Размер'), (4, 'Страна'), (5, 'Возраст'), (6, 'Код'), (7, 'Градусы'), (8, 'Импортёр'), (9, 'Производитель'), (10, 'Тип'), (11, 'Объём'), (12, 'Код АП'), (13, 'Признак предмета расчета (Россия)'), (14, 'Непечатаемый товар'), (15, 'Система налогообложения'), (16, 'Срок годности (дней)'), (17, 'Цвет кнопки товара'), (18, 'Шрифт кнопки товара'), (19, 'Цвет шрифта кнопки товара'), (20, 'Организация для отчётов'), (21, 'Прикреплённый файл'), (99, 'Другое')";
                    command.ExecuteNonQuery();

                    // Identity IDs follow the order of the VALUES list, while Code holds each
                    // unit's own number and the last entry uses Code 0.
                    command.CommandText = $"INSERT INTO {DBName}.[dbo].[GoodsMeasure] ([Code], [CodeWorld], [Name], [ShortName]) VALUES " +
                        " (3,   'MMT', 'Миллиметр',       'мм'), " +
                        "(4,   'CMT', 'Сантиметр',       'см'), " +
                        "(5,   'DMT', 'Дециметр',        'дм'), " +
                        "(6,   'MTR', 'Метр',            'м'), " +
                        "(8,   'KMT', 'Километр',        'км'), " +
                        "(39,  'INH', 'Дюйм ',           'дюйм'), " +
                        "(112, 'LTR', 'Литр',            'л'), " +
                        "(116, 'ДКЛ', 'Декалитр',        'дал'), " +
                        "(161, 'MGM', 'Миллиграмм',      'мгм'), " +
                        "(163, 'GRM', 'Грамм',           'г'), " +
                        "(166, 'KGM', 'Килограмм',       'кг'), " +
                        "(168, 'TNE', 'Тонна',           'т'), " +
                        "(704, 'SET', 'Набор',           'набор'), " +
                        "(778, 'NMP', 'Упаковка',        'упак'), " +
                        "(796, 'PCE', 'Штука',           'шт'), " +
                        "(778, 'NMP', 'Упаковка',        'упак'), " +
                        "(812, 'ЯЩ',  'Ящик',            'ящ'), " +
                        "(868, 'БУТ', 'Бутылка',         'бут'), " +
                        "(0,   'ПОР', 'Порция',          'порция')";
                    command.ExecuteNonQuery();


                    // Like the view and the procedures, this insert and the CashTypes one have no
                    // database prefix, so they go to the database the connection opened.
                    command.CommandText = $"INSERT INTO [Currencies]([Code], [CodeISO], [DisplayName], [Value]) VALUES('643', 'RUB', 'Российский рубль', 1)";
                    command.ExecuteNonQuery();


                    // Other resolves to the resource ending in
                    // Query.INSERT_INTO_OperationsTypes.sql, which runs inside this same
                    // transaction.
                    command.CommandText = GetQuery("INSERT_INTO_OperationsTypes", TypesObjects.Other);
                    command.ExecuteNonQuery();

                    // CashTypes IDs are set explicitly, and Sign gives the direction of each cash
                    // entry.
                    command.CommandText = $"INSERT INTO [dbo].[CashTypes] ([ID], [Name], [Sign])  VALUES (1, 'Приход', -1),(2, 'Продажа', 1),(34, 'Возврат от покупателя', -1),(39, 'Возврат поставщику', 1),(1001, 'Найм', -1),(1002, 'Зарплата', -1)";
                    command.ExecuteNonQuery();

                    // Only here does the new database become visible. Any earlier throw leaves it
                    // empty of these objects.
                    sqlTran.Commit();
                }

                // true is returned only after Commit has succeeded.
                return true;
            }
            catch (SqlException e)
            {
                // Only SqlException is handled here. An exception from GetQuery, such as a missing
                // script, leaves this method, and disposing the connection rolls the transaction
                // back in either case.
                AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
                return false;
            }
        }
    }
}
