/*
 * Reads and writes operation rows in the SQL Server tables Operations and DocumentsFiles, and
 * builds two fixed code-to-name lookup tables. Each database method opens its own connection from
 * CurrentSettings_v2.ConnectionString, runs one parameterized command or a bulk copy, and disposes
 * the connection before returning. The only state the methods share is the settings they read.
 * SqlException is logged through AppLogs.MessageLog and turned into a fallback result (false, 0,
 * null, an empty path, or true in ExistInventory), so callers have to treat those values as
 * possible failures. GetDocFilePath and InsertUpdateFile match DocumentsFiles rows on the same
 * three columns: DocNumber, OperType and ObjectID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.FormsOperations {
    /// <summary>
    /// Static class with no fields, so every call stands on its own and only the connection
    /// settings carry over between calls.
    /// </summary>
    static class Operations {
        #region List
        /// <summary>
        /// Bulk-inserts every row of DT into dbo.Operations in one WriteToServer call. Once
        /// ColumnMappings has entries, only the mapped columns are copied and they are matched by
        /// name, not by position, so DT must contain each source column listed here. A missing
        /// column throws, lands in the general catch, and the method returns false. FireTriggers
        /// makes the table's insert triggers run, which a bulk copy otherwise skips. The method
        /// returns true only after the whole write completes.
        /// </summary>
        public static bool NewOperation(DataTable DT) {
            string connStr = CurrentSettings_v2.ConnectionString;
            try {
                using (SqlBulkCopy sqlBulk = new SqlBulkCopy(connStr, SqlBulkCopyOptions.FireTriggers)) {
                    sqlBulk.DestinationTableName = "dbo.Operations";
                    // OperType is mapped by a literal name. The other columns use nameof on
                    // OperationData members, so their column names follow those property names.
                    sqlBulk.ColumnMappings.Add("OperType", "OperType");
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.ParentDoc), nameof(OperationData.ParentDoc));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.DocPrefix), nameof(OperationData.DocPrefix));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.DocNumber), nameof(OperationData.DocNumber));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.PartnerID), nameof(OperationData.PartnerID));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.GoodID), nameof(OperationData.GoodID));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.AttributeID), nameof(OperationData.AttributeID));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.ObjectID), nameof(OperationData.ObjectID));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.Quantity), nameof(OperationData.Quantity));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.Sign), nameof(OperationData.Sign));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.PriceIn), nameof(OperationData.PriceIn));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.PriceOut), nameof(OperationData.PriceOut));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.PriceOutNotEdit), nameof(OperationData.PriceOutNotEdit));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.Discount), nameof(OperationData.Discount));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.VatIn), nameof(OperationData.VatIn));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.VatOut), nameof(OperationData.VatOut));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.RoundSum), nameof(OperationData.RoundSum));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.CurrencyID), nameof(OperationData.CurrencyID));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.CurrencyValue), nameof(OperationData.CurrencyValue));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.CreatedUserID), nameof(OperationData.CreatedUserID));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.CreatedDateTime), nameof(OperationData.CreatedDateTime));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.EditedUserID), nameof(OperationData.EditedUserID));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.EditedDateTime), nameof(OperationData.EditedDateTime));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.EmployeeID), nameof(OperationData.EmployeeID));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.DocInNote), nameof(OperationData.DocInNote));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.DocInDate), nameof(OperationData.DocInDate));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.Note), nameof(OperationData.Note));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.MachineName), nameof(OperationData.MachineName));
                    sqlBulk.ColumnMappings.Add(nameof(OperationData.Status), nameof(OperationData.Status));
                    sqlBulk.WriteToServer(DT);
                }
                return true;
            } catch (SqlException exc) {
                AppLogs.MessageLog(exc, "Ошибка записи в Operations");
                return false;
            } catch (Exception exc) {
                AppLogs.MessageLog(exc, "Ошибка записи в Operations");
                return false;
            }
        }
        
        /// <summary>
        /// Sets Sign on every row whose DocNumber and ObjectID match. OperType and DocPrefix are
        /// not in the filter, so rows of any operation type sharing that number and object are
        /// changed too. Nothing is returned, and only SqlException is caught and logged; any other
        /// exception reaches the caller.
        /// </summary>
        public static void UpdateOperation(int DocNumber, int ObjectID, int Sign) {
            try {
                using (SqlConnection cnn = new SqlConnection(CurrentSettings_v2.ConnectionString)) {
                    cnn.Open();
                    SqlCommand cmd = new SqlCommand("UPDATE [Operations] SET [Sign]=@Sign WHERE DocNumber=@DocNumber AND ObjectID=@ObjectID", cnn);
                    cmd.Parameters.AddWithValue("@Sign", Sign);
                    cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                    cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                    cmd.ExecuteNonQuery();
                }
            } catch (SqlException exc) {
                AppLogs.MessageLog(exc);
            }
        }
        /// <summary>
        /// Returns the next document number for an object and operation type: the highest stored
        /// DocNumber plus one. ISNULL turns an empty result into 0, so the first document gets 1.
        /// For example, stored numbers 5, 6 and 9 give 10. On SqlException, docCurrent is still 0,
        /// so a failure returns 0, which never occurs as a normal result.
        /// </summary>
        public static int MaxDocNumber(int ObjectID, int TypeOperation) {
            int docCurrent = 0;
            try {
                using (SqlConnection cnn = new SqlConnection(CurrentSettings_v2.ConnectionString)) {
                    cnn.Open();
                    SqlCommand cmd = new SqlCommand("SELECT ISNULL(MAX(DocNumber), 0) FROM Operations WHERE ObjectID=@ObjectID AND Opertype=@OperType", cnn);
                    cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                    cmd.Parameters.AddWithValue("@OperType", TypeOperation);
                    // The cast requires the scalar to be a boxed int; a different column type
                    // would throw InvalidCastException, which the catch below does not handle.
                    docCurrent = (int)cmd.ExecuteScalar();
                    return docCurrent + 1;
                }
            } catch (SqlException exc) {
                AppLogs.MessageLog(exc);
                return docCurrent;
            }
        }
        
        /// <summary>
        /// Reports whether any OperType 2 row has exactly this Note. A SqlException is logged and
        /// reported as false, the same as "no match".
        /// </summary>
        public static bool GetExistNote(string Note) {
            int res = 0;
            string connStr = CurrentSettings_v2.ConnectionString;
            try {
                using (SqlConnection cnn = new SqlConnection(connStr)) {
                    cnn.Open();
                    // DISTINCT applies to the single aggregate row, so the count covers all
                    // matching rows. COUNT([Note]) skips NULL notes.
                    var cmd = new SqlCommand("SELECT DISTINCT COUNT([Note]) FROM [Operations] WHERE Opertype=@OperType AND [Note] = @Note", cnn);
                    cmd.Parameters.AddWithValue("@OperType", 2);
                    cmd.Parameters.AddWithValue("@Note", Note);
                    res = (int)cmd.ExecuteScalar();
                }
                return res > 0;
            } catch (SqlException exc) {
                AppLogs.MessageLog(exc);
                return false;
            }
        }



        /// <summary>
        /// Reports whether an OperType 4 row exists for the object, created after InventoryDate and
        /// no later than the server's current time from GETDATE(). If the query fails, it returns
        /// true, so a failed check reads as "an inventory exists".
        /// </summary>
        public static bool ExistInventory(DateTime InventoryDate, int ObjectID) {
            try {
                using (SqlConnection cnn = new SqlConnection(CurrentSettings_v2.ConnectionString)) {
                    cnn.Open();
                    var cmd = new SqlCommand("SELECT COUNT([ID]) FROM [Operations] WHERE [OperType] = @OperType AND ObjectID = @ObjectID AND CreatedDateTime >= @InventoryDate AND CreatedDateTime <= GETDATE()", cnn);
                    cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                    cmd.Parameters.AddWithValue("@OperType", 4);
                    // The lower bound is moved one second later and sent as text without
                    // fractional seconds. For InventoryDate 10:00:00.400, the bound is 10:00:01,
                    // so a row created at 10:00:00.900 is not counted but one at 10:00:01 is.
                    cmd.Parameters.AddWithValue("@InventoryDate", InventoryDate.AddSeconds(1).ToString("yyyy-MM-ddTHH:mm:ss"));
                    var res = (int)cmd.ExecuteScalar();
                    return res > 0;
                }
            } catch (SqlException exc) {
                AppLogs.MessageLog(exc);
                return true;
            }
        }

        #endregion
        #region DocumentsFiles
        /// <summary>
        /// Writes the result into opData.FilePath instead of returning it. The lookup uses
        /// opData.CurrentDoc, opData.TypeOperation and opData.Object.ID.
        /// </summary>
        public static void GetDocFilePath(OperationData opData) {
            try {
                using (SqlConnection cnn = new SqlConnection(CurrentSettings_v2.ConnectionString)) {
                    cnn.Open();
                    var cmd = new SqlCommand("SELECT [FilePath] FROM [DocumentsFiles] WHERE [DocNumber] = @DocNumber AND [OperType] = @OperType AND [ObjectID] = @ObjectID", cnn);
                    cmd.Parameters.AddWithValue("@DocNumber", opData.CurrentDoc);
                    cmd.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                    cmd.Parameters.AddWithValue("@ObjectID", opData.Object.ID);
                    object res = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when no row matches and DBNull when the column is
                    // NULL. Convert.ToString turns both into an empty string, and the whitespace
                    // check also maps a blank path to empty.
                    opData.FilePath = string.IsNullOrWhiteSpace(Convert.ToString(res)) ? string.Empty : Convert.ToString(res);
                }
            } catch (SqlException exc) {
                AppLogs.MessageLog(exc);
                opData.FilePath = string.Empty;
            }
        }

        /// <summary>
        /// Inserts or updates the DocumentsFiles row for the given DocNumber, using opData for the
        /// type, object and path. Note that DocNumber comes from the argument, not from
        /// opData.CurrentDoc, which GetDocFilePath reads. A blank FilePath returns true without
        /// touching the database. Otherwise the method returns true when the UPDATE or INSERT
        /// affects at least one row.
        /// </summary>
        public static bool InsertUpdateFile(OperationData opData, int DocNumber)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(opData.FilePath)) return true;
                using (SqlConnection cnn = new SqlConnection(CurrentSettings_v2.ConnectionString)) {
                    cnn.Open();
                    SqlCommand cmd = null;
                    var select = new SqlCommand("SELECT [OperType] FROM [DocumentsFiles] WHERE [DocNumber] = @DocNumber AND [OperType] = @OperType AND [ObjectID] = @ObjectID", cnn);
                    select.Parameters.AddWithValue("@DocNumber", DocNumber);
                    select.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                    select.Parameters.AddWithValue("@ObjectID", opData.Object.ID);
                    // A non-null scalar means a matching row exists, so its path is updated.
                    // Otherwise a new row is inserted with an empty FileName.
                    if (select.ExecuteScalar() != null) {
                        cmd = new SqlCommand("UPDATE [DocumentsFiles] SET [FilePath] = @FilePath WHERE [DocNumber] = @DocNumber AND [OperType] = @OperType AND [ObjectID] = @ObjectID", cnn);
                        cmd.Parameters.AddWithValue("@FilePath", opData.FilePath);
                        cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                        cmd.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                        cmd.Parameters.AddWithValue("@ObjectID", opData.Object.ID);
                    } else {
                        cmd = new SqlCommand("INSERT INTO [DocumentsFiles] ([OperType], [DocNumber], [ObjectID], [FileName], [FilePath]) VALUES (@OperType, @DocNumber, @ObjectID, '', @FilePath)", cnn);
                        cmd.Parameters.AddWithValue("@FilePath", opData.FilePath);
                        cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                        cmd.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                        cmd.Parameters.AddWithValue("@ObjectID", opData.Object.ID);
                    }

                    var res = cmd.ExecuteNonQuery();
                    return res > 0;
                }
            }
            catch (SqlException exc)
            {
                AppLogs.MessageLog(exc);
                return false;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Deletes rows with status 2, which StatusOperation lists under that code, for the
        /// document identified by the object's DocPrefix and opData.CurrentDoc. ObjectID is not
        /// part of the filter. The method returns true even when no row was deleted.
        /// </summary>
        public static bool DeleteDraftOperation(OperationData opData) {
            string query = "DELETE FROM [Operations] WHERE [DocPrefix] = @DocPrefix AND [DocNumber] = @DocNumber AND [Status] = @Status";
            // The int cast lets the switch compare numeric codes. For type 7 or 8, rows of both
            // types under the same prefix and number are deleted together. Every other type
            // deletes only rows of its own type.
            switch ((int)opData.TypeOperation) {
                case 7:
                case 8:
                    query += " AND [OperType] IN (7, 8)";
                    break;
                default:
                    query += $" AND [OperType] = @OperType";
                    break;
            }
            try {
                using (SqlConnection cnn = new SqlConnection(CurrentSettings_v2.ConnectionString)) {
                    cnn.Open();
                    var cmd = new SqlCommand(query, cnn);
                    cmd.Parameters.AddWithValue("@DocPrefix", opData.Object.DocPrefix);
                    cmd.Parameters.AddWithValue("@DocNumber", opData.CurrentDoc);
                    // This parameter is bound even when the query text for types 7 and 8 never
                    // uses it; SQL Server ignores parameters the query does not reference.
                    cmd.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                    cmd.Parameters.AddWithValue("@Status", 2);
                    cmd.ExecuteNonQuery();
                    return true;
                }
            } catch (SqlException exc) {
                AppLogs.MessageLog(exc);
                return false;
            }
            
        }
        /// <summary>
        /// Deletes the status-3 rows of one document, matched by number, prefix and object, and
        /// returns how many rows were removed. In offline mode the database is not contacted and
        /// the result is 0. A SqlException is logged and also gives 0.
        /// </summary>
        public static int DeleteRevisionOperation(int DocNumber, String DocPrefix, int ObjectID) {
            int result = 0;
            string connectionString = CurrentSettings_v2.ConnectionString;
            SqlConnection cnn = new SqlConnection(connectionString);
            try {
                if (!CurrentSettings_v2.IsOfflineMode) {
                    using (cnn = new SqlConnection(connectionString)) {
                        cnn.Open();
                        var cmd = new SqlCommand("DELETE FROM [Operations] WHERE [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [ObjectID] = @ObjectID AND [Status] = @Status", cnn);
                        cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                        cmd.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                        cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                        cmd.Parameters.AddWithValue("@Status", 3);
                        result = cmd.ExecuteNonQuery();
                    }
                }
                return result;
            }
            catch (SqlException exc)
            {
                AppLogs.MessageLog(exc);
                return result;
            }
        }
        /// <summary>
        /// Deletes status-3 rows of every object whose CreatedDateTime is at or before the client's
        /// local time minus Interval hours. For example, Interval 24 at 12:00 removes rows created
        /// up to 12:00 the previous day. Returns the deleted row count, or 0 on SqlException.
        /// </summary>
        public static int DeleteRevisionOperation(int Interval) {
            int result = 0;
            DateTime deletDate = DateTime.Now;
            deletDate = deletDate.AddHours(-Interval);
            string connectionString = CurrentSettings_v2.ConnectionString;
            
            try {
                using (SqlConnection cnn = new SqlConnection(connectionString)) {
                    cnn.Open();
                    var cmd = new SqlCommand("DELETE FROM [Operations] WHERE [CreatedDateTime] <= @Limit AND [Status] = 3", cnn);
                    cmd.Parameters.AddWithValue("@Limit", deletDate);
                    // Raises the command timeout to 120 seconds from the 30-second default,
                    // because one statement can remove many rows.
                    cmd.CommandTimeout = 120;
                    result = cmd.ExecuteNonQuery();
                }
                return result;
            } catch (SqlException exc) {
                AppLogs.MessageLog(exc);
                return result;
            }
            
        }
        #endregion
        #region Info
        /// <summary>
        /// Builds a new table on every get, so a caller can change its copy without affecting the
        /// next caller. The -1 and 0 entries are filter choices placed ahead of the operation type
        /// codes.
        /// </summary>
        public static DataTable TypeOperation {
            get {
                var dataTable = new DataTable {
                    TableName = "TypeOperation"
                };
                // Type.GetType("System.Int32") gives the same type as typeof(int). The Name column
                // defaults to string.
                dataTable.Columns.Add("ID", Type.GetType("System.Int32"));
                dataTable.Columns.Add("Name");
                dataTable.Rows.Add(new object[] { -1, "Все без переоценки" });
                dataTable.Rows.Add(new object[] { 0, "Все" });
                dataTable.Rows.Add(new object[] { 1, "Приход" });
                dataTable.Rows.Add(new object[] { 2, "Продажа" });
                dataTable.Rows.Add(new object[] { 3, "Брак" });
                dataTable.Rows.Add(new object[] { 4, "Переучет" });
                dataTable.Rows.Add(new object[] { 5, "Производство" });
                dataTable.Rows.Add(new object[] { 7, "Перемещение" });
                dataTable.Rows.Add(new object[] { 11, "Списание" });
                dataTable.Rows.Add(new object[] { 12, "Заказ поставщику" });
                dataTable.Rows.Add(new object[] { 13, "Счёт на оплату" });
                dataTable.Rows.Add(new object[] { 19, "Клиентский заказ" });
                dataTable.Rows.Add(new object[] { 34, "Возврат от покупателя" });
                dataTable.Rows.Add(new object[] { 39, "Возврат поставщику" });
                dataTable.Rows.Add(new object[] { 101, "Переоценка" });
                return dataTable;
            }
        }
        /// <summary>
        /// Returns one row per matching operation line, joined to its good, for documents DocMin
        /// through DocMax inclusive of one operation type. A good that appears in several documents
        /// appears several times. Returns null on SqlException.
        /// </summary>
        public static DataTable GetGoodsInOperations(int DocMin, int DocMax, int TypeOperation, int ObjectID = 0) {
            string connStr = CurrentSettings_v2.ConnectionString;
            try {
                var query = new StringBuilder();
                query.Append("SELECT G.[ID], G.[PrintName], G.[Barcode], G.[MeasureMain], Op.[PriceOut], Op.[Quantity] FROM [Operations] Op, [Goods] G WHERE Op.[GoodID] = G.[ID] AND Op.[OperType] = @TypeOperation AND Op.[DocNumber] >= @DocMin AND Op.[DocNumber] <= @DocMax");
                // For type 101, rows stored with ObjectID 0 are included alongside the requested
                // object; with the default ObjectID of 0, only those rows match. For other types,
                // ObjectID 0 means no object filter at all.
                if (TypeOperation == 101) {
                    query.Append(" AND (Op.[ObjectID] = @ObjectID OR Op.[ObjectID] = 0)");
                } else {
                    if (ObjectID != 0) query.Append(" AND Op.[ObjectID] = @ObjectID");
                }
                
                DataSet ds = null;

                using (SqlConnection Cnn = new SqlConnection(connStr)) {
                    Cnn.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(query.ToString(), Cnn);
                    // A timeout of 0 makes the query wait without limit instead of failing after
                    // the default 30 seconds.
                    adapter.SelectCommand.CommandTimeout = 0;
                    adapter.SelectCommand.Parameters.AddWithValue("@DocMin", DocMin);
                    adapter.SelectCommand.Parameters.AddWithValue("@DocMax", DocMax);
                    adapter.SelectCommand.Parameters.AddWithValue("@TypeOperation", TypeOperation);
                    // @ObjectID is always bound, even when the query text does not reference it.
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    ds = new DataSet("TeltaRex");
                    var dataTable = new DataTable("Goods");
                    ds.Tables.Add(dataTable);
                    adapter.Fill(ds.Tables["Goods"]);
                }
                // The table is filled inside a DataSet named TeltaRex and returned on its own; the
                // caller gets the DataTable named Goods.
                return ds.Tables["Goods"];
            } catch (SqlException exc) {
                AppLogs.MessageLog(exc);
                return null;
            }
        }
        
        /// <summary>
        /// Built fresh on each get, like TypeOperation. The 999 entry is a filter choice listed
        /// first. Codes 2 and 3 are the statuses that DeleteDraftOperation and
        /// DeleteRevisionOperation remove.
        /// </summary>
        public static DataTable StatusOperation
        {
            get
            {
                var dataTable = new DataTable
                {
                    TableName = "StatusOperation"
                };
                dataTable.Columns.Add("ID", Type.GetType("System.Int32"));
                dataTable.Columns.Add("Name");
                dataTable.Rows.Add(new object[] { 999, "Все" });
                dataTable.Rows.Add(new object[] { 0, "Новый" });
                dataTable.Rows.Add(new object[] { 1, "Не определен" });
                dataTable.Rows.Add(new object[] { 2, "Черновик" });
                dataTable.Rows.Add(new object[] { 3, "В резерве" });
                dataTable.Rows.Add(new object[] { 4, "Частичная оплата" });
                dataTable.Rows.Add(new object[] { 5, "Оплачен" });
                dataTable.Rows.Add(new object[] { 6, "Аннулирован" });
                dataTable.Rows.Add(new object[] { 7, "Нет оплат" });
                dataTable.Rows.Add(new object[] { 8, "Выполнено" });
                dataTable.Rows.Add(new object[] { 9, "Переплата" });
                return dataTable;
            }
        }
        #endregion
    }
}
