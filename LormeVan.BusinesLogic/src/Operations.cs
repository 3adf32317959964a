/*
 * Static data-access helpers for SQL Server that write, query and delete rows in the Operations
 * table and the DocumentsFiles, Payments, CashBook and ApplicationLog tables. Each database method
 * opens its own connection from CurrentSettings_v2.ConnectionString and shares no other state, so
 * the methods can be called in any order. MaxDocNumber yields the next document number for an
 * object and operation type, NewOperation bulk-inserts a document's rows, and GetDocFilePath and
 * InsertUpdateFile read and write a file path keyed by document number, operation type and object.
 * Apart from GetQuantity, the methods log failures through AppLogs.MessageLog and return a
 * fallback value instead of throwing. TypeOperation and StatusOperation build in-memory lookup
 * tables that use no database.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    public static partial class Operations
    {
        /// <summary>
        /// Bulk-inserts every row of DT into dbo.Operations and returns true once WriteToServer
        /// completes. It returns false after logging if the server rejects the data or any other
        /// exception occurs. DT must contain a column for every mapped name below. Operations
        /// columns that are not mapped, such as an ID, get no value from DT.
        /// </summary>
        public static bool NewOperation(DataTable DT)
        {
            try
            {
                // FireTriggers makes the server run insert triggers on dbo.Operations, which a
                // bulk copy otherwise skips.
                using (SqlBulkCopy BC = new SqlBulkCopy(CurrentSettings_v2.ConnectionString,
                    SqlBulkCopyOptions.FireTriggers))
                {
                    BC.DestinationTableName = "dbo.Operations";
                    // A timeout of 0 means the copy never times out, however many rows DT holds.
                    BC.BulkCopyTimeout = 0;

                    // Mapping is by column name, so the column order in DT does not matter. A name
                    // missing from DT makes WriteToServer throw, and the general catch below turns
                    // that into false.
                    BC.ColumnMappings.Add("OperType", "OperType");
                    BC.ColumnMappings.Add("ParentDoc", "ParentDoc");
                    BC.ColumnMappings.Add("DocPrefix", "DocPrefix");
                    BC.ColumnMappings.Add("DocNumber", "DocNumber");
                    BC.ColumnMappings.Add("PartnerID", "PartnerID");
                    BC.ColumnMappings.Add("GoodID", "GoodID");
                    BC.ColumnMappings.Add("ReferenceID", "ReferenceID");
                    BC.ColumnMappings.Add("AttributeID", "AttributeID");
                    BC.ColumnMappings.Add("ObjectID", "ObjectID");
                    BC.ColumnMappings.Add("Quantity", "Quantity");
                    BC.ColumnMappings.Add("Sign", "Sign");
                    BC.ColumnMappings.Add("PriceIn", "PriceIn");
                    BC.ColumnMappings.Add("PriceOut", "PriceOut");
                    BC.ColumnMappings.Add("PriceOutNotEdit", "PriceOutNotEdit");
                    BC.ColumnMappings.Add("Discount", "Discount");
                    BC.ColumnMappings.Add("VatIn", "VatIn");
                    BC.ColumnMappings.Add("VatOut", "VatOut");
                    BC.ColumnMappings.Add("RoundSum", "RoundSum");
                    BC.ColumnMappings.Add("CurrencyID", "CurrencyID");
                    BC.ColumnMappings.Add("CurrencyValue", "CurrencyValue");
                    BC.ColumnMappings.Add("CreatedUserID", "CreatedUserID");
                    BC.ColumnMappings.Add("CreatedDateTime", "CreatedDateTime");
                    BC.ColumnMappings.Add("EditedUserID", "EditedUserID");
                    BC.ColumnMappings.Add("EditedDateTime", "EditedDateTime");
                    BC.ColumnMappings.Add("EmployeeID", "EmployeeID");
                    BC.ColumnMappings.Add("DocInNote", "DocInNote");
                    BC.ColumnMappings.Add("DocInDate", "DocInDate");
                    BC.ColumnMappings.Add("Note", "Note");
                    BC.ColumnMappings.Add("GUID", "GUID");
                    BC.ColumnMappings.Add("MachineName", "MachineName");
                    BC.ColumnMappings.Add("Status", "Status");
                    BC.ColumnMappings.Add("Total", "Total");

                    BC.WriteToServer(DT);

                    return true;
                }
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors and other exceptions are logged with the same text and both give
                // false. The caller cannot tell them apart.
                AppLogs.MessageLog(sqlEx, "Ошибка записи в Operations", ELogStatus.Information, false);
                return false;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка записи в Operations", ELogStatus.Information, false);
                return false;
            }
        }

        /// <summary>
        /// Sets Sign on every Operations row that matches the document number and object, whatever
        /// its operation type or prefix. SQL errors are logged and swallowed, so the caller gets no
        /// signal that the update failed. Other exceptions propagate.
        /// </summary>
        public static void UpdateOperation(int DocNumber, int ObjectID, int Sign)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    string query = "UPDATE [Operations] SET [Sign] = @Sign WHERE [DocNumber] = @DocNumber AND [ObjectID] = @ObjectID";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@Sign", Sign);
                        cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                        cmd.Parameters.AddWithValue("@ObjectID", ObjectID);

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
            }
        }

        /// <summary>
        /// Returns the next free document number for an object and operation type, which is the
        /// current maximum plus one. If no rows match, ISNULL makes the maximum 0 and the result is
        /// 1. If the highest DocNumber is 41, the result is 42.
        /// </summary>
        public static int MaxDocNumber(int ObjectID, int TypeOperation)
        {
            int result = 0;

            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    // ISNULL makes the scalar an int even when no rows match, so the cast below
                    // does not meet a null.
                    string query = "SELECT ISNULL(MAX([DocNumber]), 0) FROM [Operations] WHERE [ObjectID] = @ObjectID AND [Opertype] = @OperType";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                        cmd.Parameters.AddWithValue("@OperType", TypeOperation);

                        result = (int)cmd.ExecuteScalar();

                        return result + 1;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);

                // On a SqlException, result has not been assigned yet, so this returns 0. That is
                // distinct from any successful result, which is at least 1.
                return result;
            }
        }

        /// <summary>
        /// Reports whether any Sale operation already carries exactly this Note. A database error
        /// is logged and reported as false, the same as "not found".
        /// </summary>
        public static bool GetExistNote(string Note)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    // COUNT returns a single row even with no matches, so the scalar is never
                    // null. DISTINCT has no effect on that one value.
                    string query = "SELECT DISTINCT COUNT([Note]) FROM [Operations] WHERE [Opertype] = @OperType AND [Note] = @Note";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@OperType", (int)ECodeOperationType.Sale);
                        cmd.Parameters.AddWithValue("@Note", Note);

                        int count = (int)cmd.ExecuteScalar();

                        return count > 0;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);

                return false;
            }
        }

        /// <summary>
        /// Reports whether any Operations row has this GUID, whatever its type or object. A
        /// database error gives false, so a failed lookup looks like a GUID that is not yet used.
        /// </summary>
        public static bool GetExistDoc(string guid)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    string query = "SELECT DISTINCT COUNT([GUID]) FROM [Operations] WHERE [GUID] = @GUID";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@GUID", guid);

                        int count = (int)cmd.ExecuteScalar();

                        return count > 0;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);

                return false;
            }
        }

        /// <summary>
        /// Counts Inventory operations for the object that were created after InventoryDate and no
        /// later than the server's current time. When isRevision is true, it counts only rows with
        /// Status 1. A database error returns true, so callers treat a failed check as an inventory
        /// that exists.
        /// </summary>
        public static bool ExistInventory(DateTime InventoryDate, int ObjectID, bool isRevision = true)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    StringBuilder query = new StringBuilder();
                    query.AppendLine("SELECT COUNT([ID]) FROM [Operations] WHERE [OperType] = @OperType AND [ObjectID] = @ObjectID AND [CreatedDateTime] >= @InventoryDate AND [CreatedDateTime] <= GETDATE()");
                    // The clause is appended on a new line after the WHERE conditions, so it
                    // narrows the same filter.
                    if (isRevision)
                        query.AppendLine(" AND Status = 1");

                    using (SqlCommand cmd = new SqlCommand(query.ToString(), con))
                    {
                        cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                        cmd.Parameters.AddWithValue("@OperType", (int)ECodeOperationType.Inventory);
                        // One second is added and the value is formatted without fractions. An
                        // inventory at 10:15:30.7 becomes 10:15:31, so with >= a row stamped at
                        // the inventory moment itself (10:15:30) is not counted.
                        cmd.Parameters.AddWithValue("@InventoryDate", InventoryDate.AddSeconds(1).ToString("yyyy-MM-ddTHH:mm:ss"));

                        int count = (int)cmd.ExecuteScalar();

                        return count > 0;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return true;
            }
        }

        /// <summary>
        /// Loads the file path stored for the document in opData (CurrentDoc, TypeOperation,
        /// Object.ID) into opData.FilePath. No row, a NULL value, or a blank path all give
        /// string.Empty, and so does a SQL error.
        /// </summary>
        public static void GetDocFilePath(OperationData opData)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    string query = "SELECT [FilePath] FROM [DocumentsFiles] WHERE [DocNumber] = @DocNumber AND [OperType] = @OperType AND [ObjectID] = @ObjectID";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@DocNumber", opData.CurrentDoc);
                        cmd.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                        cmd.Parameters.AddWithValue("@ObjectID", opData.Object.ID);

                        object result = cmd.ExecuteScalar();

                        // Convert.ToString turns both a null scalar (no row) and DBNull into an
                        // empty string, so both reach the string.Empty branch. Whitespace-only
                        // paths are also normalised to empty.
                        opData.FilePath = string.IsNullOrWhiteSpace(Convert.ToString(result)) ? string.Empty : Convert.ToString(result);
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);

                opData.FilePath = string.Empty;
            }
        }

        /// <summary>
        /// Saves opData.FilePath for the document keyed by DocNumber, opData.TypeOperation and
        /// opData.Object.ID. It updates the row if one exists and inserts one otherwise. The result
        /// is true when a row was written or when there is no path to save. The DocNumber argument
        /// is used instead of opData.CurrentDoc.
        /// </summary>
        public static bool InsertUpdateFile(OperationData opData, int DocNumber)
        {
            try
            {
                // An empty path means there is nothing to store. This counts as success and the
                // database is not touched.
                if (string.IsNullOrWhiteSpace(opData.FilePath))
                    return true;

                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    SqlCommand cmd = null;

                    string query = "SELECT [OperType] FROM [DocumentsFiles] WHERE [DocNumber] = @DocNumber AND [OperType] = @OperType AND [ObjectID] = @ObjectID";

                    using (SqlCommand selCmd = new SqlCommand(query, con))
                    {
                        selCmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                        selCmd.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                        selCmd.Parameters.AddWithValue("@ObjectID", opData.Object.ID);

                        // ExecuteScalar returns null only when no row matches. An existing row,
                        // even one with a NULL OperType, gives DBNull and takes the update branch.
                        if (selCmd.ExecuteScalar() != null)
                        {
                            query = "UPDATE [DocumentsFiles] SET [FilePath] = @FilePath WHERE [DocNumber] = @DocNumber AND [OperType] = @OperType AND [ObjectID] = @ObjectID";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@FilePath", opData.FilePath);
                            cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                            cmd.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                            cmd.Parameters.AddWithValue("@ObjectID", opData.Object.ID);
                        }
                        else
                        {
                            // FileName is written as an empty string, so only the path is recorded
                            // for new rows.
                            query = "INSERT INTO [DocumentsFiles] ([OperType], [DocNumber], [ObjectID], [FileName], [FilePath]) VALUES (@OperType, @DocNumber, @ObjectID, '', @FilePath)";
                            cmd = new SqlCommand(query, con);
                            cmd.Parameters.AddWithValue("@FilePath", opData.FilePath);
                            cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                            cmd.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                            cmd.Parameters.AddWithValue("@ObjectID", opData.Object.ID);
                        }
                    }
 
                    // cmd was built in one of the two branches above and runs on the same open
                    // connection as the existence check.
                    int rows = cmd.ExecuteNonQuery();

                    return rows > 0;
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return false;
            }
        }

        /// <summary>
        /// Deletes operations, payments and cash book entries of one object up to the end of
        /// closeDate. When isAppLog is set, it also deletes application log entries up to that time
        /// for all objects. It returns true when all deletes ran and false after logging any
        /// exception. The deletes run one after another, and an exception stops the remaining
        /// steps.
        /// </summary>
        public static bool ClosePeriod(int objectID, DateTime closeDate, bool isAppLog = false)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    string query = "DELETE FROM [Operations] WHERE [ObjectID] = @ObjectID AND [CreatedDateTime] <= @CreatedDateTime";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@ObjectID", objectID);
                        // The time part of closeDate is replaced by 23:59:59, so the whole day is
                        // included. A closeDate at 08:00 still deletes rows from 20:00 of that
                        // day.
                        cmd.Parameters.AddWithValue("@CreatedDateTime", closeDate.ToString("yyyy-MM-ddT23:59:59"));

                        cmd.ExecuteNonQuery();
                    }

                    // Payments is filtered on CreatedDate rather than CreatedDateTime, with the
                    // same end-of-day limit.
                    query = "DELETE FROM [Payments] WHERE [ObjectID] = @ObjectID AND [CreatedDate] <= @CreatedDateTime";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@ObjectID", objectID);
                        cmd.Parameters.AddWithValue("@CreatedDateTime", closeDate.ToString("yyyy-MM-ddT23:59:59"));

                        cmd.ExecuteNonQuery();
                    }

                    query = "DELETE FROM [CashBook] WHERE [ObjectID] = @ObjectID AND [CreatedDateTime] <= @CreatedDateTime";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@ObjectID", objectID);
                        cmd.Parameters.AddWithValue("@CreatedDateTime", closeDate.ToString("yyyy-MM-ddT23:59:59"));

                        cmd.ExecuteNonQuery();
                    }

                    // ApplicationLog has no object filter here, so this delete removes log entries
                    // for every object up to the limit.
                    if (isAppLog)
                    { 
                        query = "DELETE FROM [ApplicationLog] WHERE [UserRealTime] <= @CreatedDateTime";

                        using (SqlCommand cmd = new SqlCommand(query, con))
                        {
                            cmd.Parameters.AddWithValue("@CreatedDateTime", closeDate.ToString("yyyy-MM-ddT23:59:59"));

                            cmd.ExecuteNonQuery();
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // The catch covers every exception type, unlike most methods here, which catch
                // only SqlException.
                AppLogs.MessageLog(ex, "Метод [Operations.ClosePeriod]", ELogStatus.Information, false);

                return false;
            }
        }

        /// <summary>
        /// Deletes the Draft-status rows of the document in opData, matched by the object's
        /// DocPrefix and CurrentDoc. There is no ObjectID filter. It returns true whenever the
        /// command runs, even if it deleted nothing, and false after logging a SQL error.
        /// </summary>
        public static bool DeleteDraftOperation(OperationData opData)
        {
            try
            {
                string query = "DELETE FROM [Operations] WHERE [DocPrefix] = @DocPrefix AND [DocNumber] = @DocNumber AND [Status] = @Status";

                // For ActMove and ActMoveEgaisFrom, the filter matches OperType 7 or 8 instead of
                // the document's own type.
                switch ((ECodeOperationType)opData.TypeOperation)
                {
                    case ECodeOperationType.ActMove:
                    case ECodeOperationType.ActMoveEgaisFrom:
                        query += " AND [OperType] IN (7, 8)";
                        break;
                    default:
                        query += " AND [OperType] = @OperType";
                        break;
                }

                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@DocPrefix", opData.Object.DocPrefix);
                        cmd.Parameters.AddWithValue("@DocNumber", opData.CurrentDoc);
                        // @OperType is always supplied, even when the IN (7, 8) branch leaves it
                        // unused in the query text.
                        cmd.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                        cmd.Parameters.AddWithValue("@Status", (int)EApproval.Draft);

                        cmd.ExecuteNonQuery();

                        return true;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return false;
            }
        }

        /// <summary>
        /// Deletes the Manual-status rows of one document, identified by number, prefix and object,
        /// and returns how many were removed. A SQL error also returns 0, so it cannot be told
        /// apart from a document with no such rows.
        /// </summary>
        public static int DeleteRevisionOperation(int DocNumber, string DocPrefix, int ObjectID)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    string query = "DELETE FROM [Operations] WHERE [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [ObjectID] = @ObjectID " +
                        "AND [Status] = @Status";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                        cmd.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                        cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                        cmd.Parameters.AddWithValue("@Status", (int)EApproval.Manual);

                        int rows = cmd.ExecuteNonQuery();

                        return rows;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return 0;
            }
        }

        /// <summary>
        /// Deletes every Operations row with Status 3 created at or before Interval hours ago,
        /// across all objects. It returns the number of rows removed, or 0 after logging a SQL
        /// error.
        /// </summary>
        public static int DeleteRevisionOperation(int Interval)
        {
            DateTime dt = DateTime.Now;
            // With Interval 24, the limit is this same moment one day earlier. A negative Interval
            // moves the limit into the future.
            dt = dt.AddHours(-Interval);

            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    string query = "DELETE FROM [Operations] WHERE [CreatedDateTime] <= @Limit AND [Status] = 3";

                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@Limit", dt);

                        // The command gets 120 seconds instead of the default timeout, because the
                        // delete can touch many rows.
                        cmd.CommandTimeout = 120;

                        int rows = cmd.ExecuteNonQuery();

                        return rows;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return 0;
            }
        }

        /// <summary>
        /// Типы операций
        /// </summary>
        public static DataTable TypeOperation
        {
            get
            {
                // A new table is built on every read, so callers may modify the result without
                // affecting later reads.
                DataTable dt = new DataTable();
                dt.TableName = "TypeOperation";

                dt.Columns.Add("ID", Type.GetType("System.Int32"));
                dt.Columns.Add("Name");

                // Rows keep this insertion order rather than ID order, so 101 comes before 77 and
                // 88. The IDs -1 and 0 are filter choices rather than stored operation types.
                dt.Rows.Add(new Object[] { -1, "Все без переоценки" });
                dt.Rows.Add(new Object[] { 0, "Все" });
                dt.Rows.Add(new Object[] { 1, "Приход" });
                dt.Rows.Add(new Object[] { 2, "Продажа" });
                dt.Rows.Add(new Object[] { 3, "Брак" });
                dt.Rows.Add(new Object[] { 4, "Переучет" });
                dt.Rows.Add(new Object[] { 5, "Производство" });
                dt.Rows.Add(new Object[] { 7, "Перемещение" });
                dt.Rows.Add(new Object[] { 11, "Списание" });
                dt.Rows.Add(new Object[] { 12, "Заказ поставщику" });
                dt.Rows.Add(new Object[] { 13, "Счёт на оплату" });
                dt.Rows.Add(new Object[] { 19, "Клиентский заказ" });
                dt.Rows.Add(new Object[] { 24, "Сборка & разборка" });
                dt.Rows.Add(new Object[] { 34, "Возврат от покупателя" });
                dt.Rows.Add(new Object[] { 39, "Возврат поставщику" });
                dt.Rows.Add(new Object[] { 101, "Переоценка" });
                dt.Rows.Add(new Object[] { 77, "ЕГАИС. Перемещение с объекта" });
                dt.Rows.Add(new Object[] { 88, "ЕГАИС. Перемещение на объект" });

                return dt;
            }
        }

        /// <summary>
        /// Returns the goods, with sale price and quantity, from operations of one type whose
        /// document numbers lie in the inclusive range DocMin..DocMax. It returns null after
        /// logging a SQL error.
        /// </summary>
        public static DataTable GetGoodsInOperations(int DocMin, int DocMax, int TypeOperation, int ObjectID = 0)
        {
            try
            {
                StringBuilder query = new StringBuilder();
                query.Append("SELECT G.[ID], G.[PrintName], G.[Barcode], G.[MeasureMain], Op.[PriceOut], Op.[Quantity] FROM [Operations] Op, [Goods] G");
                // Operation type 4 contributes only rows with Sign 1. Other types contribute rows
                // with Sign 0, 1 or -1, so any other sign value is excluded.
                query.Append(" WHERE Op.[GoodID] = G.[ID] AND Op.[OperType] = @TypeOperation AND Op.[DocNumber] >= @DocMin AND Op.[DocNumber] <= @DocMax and ((opertype = 4 and sign = 1) OR (opertype <> 4 and sign in (0,1,-1)))");
                if (TypeOperation == 101)
                {
                    // Остатки в переоценка формируется как общие так и из остатка на каждом складе
                    query.Append(" AND (Op.[ObjectID] = @ObjectID OR Op.[ObjectID] = 0)");
                }
                else
                {
                    // For types other than 101, ObjectID 0 means no object filter at all.
                    if (ObjectID != 0)
                        query.Append(" AND Op.[ObjectID] = @ObjectID");
                }

                DataSet dataSet = null;
                 
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();

                    SqlDataAdapter da = new SqlDataAdapter(query.ToString(), con);

                    // CommandTimeout 0 lets the query run without a time limit.
                    da.SelectCommand.CommandTimeout = 0;
                    da.SelectCommand.Parameters.AddWithValue("@DocMin", DocMin);
                    da.SelectCommand.Parameters.AddWithValue("@DocMax", DocMax);
                    da.SelectCommand.Parameters.AddWithValue("@TypeOperation", TypeOperation);
                    // @ObjectID is always added. With type 101 and the default ObjectID 0, both OR
                    // branches become ObjectID = 0.
                    da.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);

                    dataSet = new DataSet("TeltaRex");
                    DataTable dT = new DataTable("Goods");
                    
                    dataSet.Tables.Add(dT);                                     
                    da.Fill(dataSet.Tables["Goods"]);                                                    
                }

                // The table comes from a DataSet that outlives the using block, so it stays
                // readable after the connection closes.
                return dataSet.Tables["Goods"];
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return null;
            }
        }

        /// <summary>
        /// Статусы операций
        /// </summary>
        public static DataTable StatusOperation
        {
            get
            {
                // This is also rebuilt on each read. The 999 row is an "all statuses" filter
                // choice placed before the real status codes.
                DataTable dt = new DataTable();
                dt.TableName = "StatusOperation";

                dt.Columns.Add("ID", Type.GetType("System.Int32"));
                dt.Columns.Add("Name");

                dt.Rows.Add(new Object[] { 999, "Все" });
                dt.Rows.Add(new Object[] { 0, "Новый" });
                dt.Rows.Add(new Object[] { 1, "Не определен" });
                dt.Rows.Add(new Object[] { 2, "Черновик" });
                dt.Rows.Add(new Object[] { 3, "В резерве" });
                dt.Rows.Add(new Object[] { 4, "Частичная оплата" });
                dt.Rows.Add(new Object[] { 5, "Оплачен" });
                dt.Rows.Add(new Object[] { 6, "Аннулирован" });
                dt.Rows.Add(new Object[] { 7, "Нет оплат" });
                dt.Rows.Add(new Object[] { 8, "Выполнено" });
                dt.Rows.Add(new Object[] { 9, "Переплата" });

                return dt;
            }
        }

        /// <summary>
        /// Returns the signed stock balance per good and attribute for an object, counting Status 1
        /// operations created up to beforeDate. The list is created first, so with no rows the
        /// caller gets an empty list rather than null. This method has no catch, so database errors
        /// reach the caller.
        /// </summary>
        public static void GetQuantity(DateTime beforeDate, int objectID, out List<Operation> operations)
        {
            operations = new List<Operation>();

            using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                con.Open();

                // Each row contributes Quantity times Sign. A receipt of 10 with Sign 1 and a sale
                // of 3 with Sign -1 give 7, and rows with Sign 0 are left out.
                string query = "SELECT [GoodID], [AttributeID], SUM([Quantity] * [Sign]) [Quantity] FROM [Operations] Op" +
                    " WHERE Op.[Sign] != 0 AND Op.[ObjectID] = @ObjectID AND Op.[CreatedDateTime] <= @Before AND Op.[Status] = 1 GROUP BY [GoodID], [AttributeID]";

                using (SqlCommand cmd = new SqlCommand(query, con))
                {
                    cmd.Parameters.AddWithValue("@ObjectID", objectID);
                    cmd.Parameters.AddWithValue("@Before", beforeDate);

                    SqlDataReader rd = cmd.ExecuteReader();

                    // The early return leaves operations as the empty list created above.
                    if (!rd.HasRows)
                        return;

                    int i_GoodID = rd.GetOrdinal("GoodID");
                    int i_AttributeID = rd.GetOrdinal("AttributeID");
                    int i_Quantity = rd.GetOrdinal("Quantity");

                    while (rd.Read())
                    {
                        Operation op = new Operation();

                        // GetInt32 and GetDecimal throw on a NULL value. A NULL AttributeID, or a
                        // SUM of a type other than decimal, aborts the read.
                        op.GoodID = rd.GetInt32(i_GoodID);
                        op.AttributeID = rd.GetInt32(i_AttributeID);
                        op.Quantity = rd.GetDecimal(i_Quantity);

                        operations.Add(op);
                    }
                }
            }
        }
    }
}
