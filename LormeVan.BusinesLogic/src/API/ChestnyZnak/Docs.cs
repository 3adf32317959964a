/*
 * Stores and loads document records and marking-code rows for one object through SQL Server,
 * shaped for data binding. DocumentChZ packs creation time, status and edit time into one
 * underscore-separated DateWithStatus string, which its Status, CreatedDate and EditedDate
 * properties split and rebuild; SelectDoc builds that same string in SQL, so these properties also
 * work on loaded rows. Add first calls GetDocNumber to pick the next number and then inserts into
 * EDOFiles, while Update chooses its table by ID, where 0 marks a row read from DocumentsFiles.
 * The database methods log errors and report failure as false, null or 0 instead of throwing.
 */
using LormeVan.BusinesLogic.API.ChestnyZnak;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Text;

namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    /// <summary>
    /// Bindable record of one document; only DateWithStatus and Status raise PropertyChanged, so
    /// assigning other properties does not refresh a bound view.
    /// </summary>
    public class DocumentChZ : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public int ID
        {
            get;
            set;
        }
        /// <summary>
        /// Reads the second underscore-separated part of DateWithStatus; a missing part or a
        /// non-integer gives 0, so "&lt;created&gt;_5_&lt;edited&gt;" reads 5 and "&lt;created&gt;"
        /// reads 0.
        /// </summary>
        public int Status
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DateWithStatus) || DateWithStatus.Split('_').Length < 2)
                    return 0;
                else
                {
                    int.TryParse(DateWithStatus.Split('_')[1], out int tryStatus);
                    return tryStatus;
                }
            }
            // Replaces only the second part and keeps the creation and edit parts; an empty
            // DateWithStatus is started from the current time, so setting 2 gives "<now>_2", and a
            // one-part value is widened to two parts. PropertyChanged fires for Status on every
            // set, and for DateWithStatus only when the text changes.
            set
            {
                string[] parts = string.IsNullOrWhiteSpace(DateWithStatus) ? new[] { DateTime.Now.ToString() } : DateWithStatus.Split('_');
                if (parts.Length < 2)
                    Array.Resize(ref parts, 2);
                parts[1] = value.ToString();
                DateWithStatus = string.Join("_", parts);
                OnPropertyChanged("Status");
            }
        }
        public DateTime CreatedDate
        {
            get
            {
                // Split returns at least one element, so only an empty or blank string reaches the
                // DateTime.Now branch; an unparsable first part yields DateTime.MinValue because
                // TryParse leaves its default.
                if (string.IsNullOrWhiteSpace(DateWithStatus) || DateWithStatus.Split('_').Length < 1)
                    return DateTime.Now;
                else
                {
                    DateTime.TryParse(DateWithStatus.Split('_')[0], out DateTime tryStatus);
                    return tryStatus;
                }
            }
        }
        public DateTime EditedDate
        {
            get
            {
                // Two-part strings, such as those the Status setter creates, have no edit part and
                // report the current time on each read.
                if (string.IsNullOrWhiteSpace(DateWithStatus) || DateWithStatus.Split('_').Length < 3)
                    return DateTime.Now;
                else
                {
                    DateTime.TryParse(DateWithStatus.Split('_')[2], out DateTime tryStatus);
                    return tryStatus;
                }
            }
        }
        public string StatusText
        {
            get
            {
                // Status values not named in the switch, including the 0 returned for an
                // unreadable string, show the raw number.
                switch ((EnumStatusChZ)Status)
                {
                    case EnumStatusChZ.New: return "Новый";
                    case EnumStatusChZ.Accepted: return "Принят";
                    case EnumStatusChZ.Decline: return "Отказан";
                    case EnumStatusChZ.ReplyQuery: return "Запрос создан";
                    case EnumStatusChZ.ReplyFile: return "Получен файл";
                    case EnumStatusChZ.SendQuery: return "Отправлен запрос";
                    case EnumStatusChZ.Deleted: return "Документ удалён";
                    default: return $"Статус не определен ({Status})";
                }
            }
        }
        public int OperType
        {
            get;
            set;
        }
        public int DocNumber
        {
            get;
            set;
        }
        public int ObjectID
        {
            get;
            set;
        }
        /// <summary>
        /// Backing text for Status, CreatedDate and EditedDate; for rows loaded from DocumentsFiles
        /// it holds the FileName column instead, and Update writes it back there.
        /// </summary>
        public string DateWithStatus
        {
            get
            {
                return dateWithStatus;
            }
            set
            {
                // The event is raised only on an actual change, so repeated assignment of the same
                // text does not re-notify bindings.
                if (value!= dateWithStatus)
                {
                    dateWithStatus = value;
                    OnPropertyChanged("DateWithStatus");
                }
            }
        }
        private string dateWithStatus
        {
            get;
            set;
        }
        public byte[] FileData
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the EDOFiles Response column, or the FilePath column for rows from DocumentsFiles.
        /// </summary>
        public string Response
        {
            get;
            set;
        }
        public string OperTypeText
        {
            get
            {
                // Codes missing from the switch show the raw OperType in front of the number.
                switch (OperType)
                {
                    case 1000: return $"{DocNumber}. Постановка кеги на кран";
                    case 1001: return $"{DocNumber}. Вывод из оборота";
                    case 1002: return $"{DocNumber}. Возврат в оборот";
                    case 1004: return $"{DocNumber}. Запрос отклонений по чекам"; 
                    default: return $"{OperType}. {DocNumber}. Тип операции неопределен";
                }
            }
        }
        /// <summary>
        /// Sets DocNumber to one more than the highest number already used for this OperType and
        /// ObjectID across both EDOFiles and DocumentsFiles. For example, existing numbers 3 and 5
        /// give 6, and no rows give 1 through ISNULL. OperType and ObjectID must be set before the
        /// call.
        /// </summary>
        public bool GetDocNumber()
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmdInsert = null;
                    cmdInsert = new SqlCommand("select ISNULL(MAX([DocNumber]), 0) + 1 " +
                        "from (select docnumber from EDOFiles where  opertype = @Opertype and objectid = @objectid " +
                        "union all select docnumber from documentsfiles where  opertype = @Opertype and objectid = @objectid) as tableDocs  ", connection);
                    cmdInsert.Parameters.AddWithValue("@OperType", OperType);
                    cmdInsert.Parameters.AddWithValue("@ObjectID", ObjectID);

                    DocNumber = (int)cmdInsert.ExecuteScalar();
                    return DocNumber > 0;
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here; any other exception reaches the caller.
                AppLogs.MessageLog(ex, "", ELogStatus.Information);
                return false;
            }
        }
        public bool Add()
        {
            try
            {
                // Numbering must run first so that the inserted row carries the new DocNumber; if
                // the lookup fails, the insert is skipped.
                if (!GetDocNumber())
                {
                    return false;
                }
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmdInsert = null;
                    cmdInsert = new SqlCommand("INSERT INTO EDOFiles " +
                        " ([OperType], [DocNumber], [ObjectID], [CreatedDateTime], [EditedDateTime], [Status], [FileData], [Response], [Note]) " +
                        " VALUES (@OperType, @DocNumber, @ObjectID, @CreatedDateTime, @EditedDateTime, @Status, @FileData, @Response, @Note) " +
                        " SELECT SCOPE_IDENTITY()", connection);
                    cmdInsert.Parameters.AddWithValue("@OperType", OperType);
                    cmdInsert.Parameters.AddWithValue("@DocNumber", DocNumber);
                    cmdInsert.Parameters.AddWithValue("@ObjectID", ObjectID);
                    // Both dates come from DateWithStatus, so an empty string stores the current
                    // time in both columns.
                    cmdInsert.Parameters.AddWithValue("@CreatedDateTime", CreatedDate);
                    cmdInsert.Parameters.AddWithValue("@EditedDateTime", EditedDate);
                    cmdInsert.Parameters.AddWithValue("@Status", Status);
                    // AddWithValue cannot send a C# null, so a missing response is passed as
                    // DBNull.
                    cmdInsert.Parameters.AddWithValue("@Response", (object)Response ?? DBNull.Value);
                    cmdInsert.Parameters.AddWithValue("@Note", Note);
                    // FileData is typed explicitly as VarBinary; a null array is stored as an
                    // empty one with size 0 rather than as NULL.
                    SqlParameter parameter = new SqlParameter("@FileData", System.Data.SqlDbType.VarBinary)
                    {
                        Direction = System.Data.ParameterDirection.Input,
                        Size = FileData == null ? 0 : FileData.Length,
                        Value = FileData == null ? Encoding.Default.GetBytes(string.Empty) : FileData
                    };
                    cmdInsert.Parameters.Add(parameter);
                    // SCOPE_IDENTITY returns the new identity as a decimal, hence Convert.ToInt32
                    // rather than a cast; the resulting ID is the key Update later uses.
                    ID = Convert.ToInt32(cmdInsert.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information);
                return false;
            }
        }
        public bool Update()
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmdInsert = null;
                    // ID 0 is what SelectDoc assigns to rows from DocumentsFiles, so these
                    // documents are matched by number, type and object. Only their FileName and
                    // FilePath columns are written, from DateWithStatus and Response.
                    if (ID == 0)
                    {
                        cmdInsert = new SqlCommand("Update DocumentsFiles set FileName = @FileName," +
                          "FilePath = @FilePath where  [DocNumber] = @DocNumber AND [OperType] = @OperType AND [ObjectID] = @ObjectID", connection);
                        cmdInsert.Parameters.AddWithValue("@DocNumber", DocNumber);
                        cmdInsert.Parameters.AddWithValue("@OperType", OperType);
                        cmdInsert.Parameters.AddWithValue("@ObjectID", ObjectID);
                        cmdInsert.Parameters.AddWithValue("@FilePath", Response);
                        cmdInsert.Parameters.AddWithValue("@FileName", DateWithStatus);
                    }
                    else
                    {
                        // Without FileData the stored file is left untouched, and only the edit
                        // time, response and status change.
                        if (FileData == null)
                        {
                            cmdInsert = new SqlCommand("Update EDOFiles set [EditedDateTime] = @EditedDateTime," +
                                "Response = @Response, Status = @Status where  ID = @id", connection);
                            cmdInsert.Parameters.AddWithValue("@id", ID);
                            cmdInsert.Parameters.AddWithValue("@Response", Response);
                            // EditedDate is the third part of DateWithStatus, or the current time
                            // when that part is absent.
                            cmdInsert.Parameters.AddWithValue("@EditedDateTime", EditedDate);
                            cmdInsert.Parameters.AddWithValue("@Status", Status);
                        }
                        else if (FileData != null)
                        {
                            cmdInsert = new SqlCommand("Update EDOFiles set [EditedDateTime] = @EditedDateTime," +
                                "Response = @Response, Status = @Status , FileData = @FileData where  ID = @id", connection);
                            SqlParameter parameter = new SqlParameter("@FileData", System.Data.SqlDbType.VarBinary)
                            {
                                Direction = System.Data.ParameterDirection.Input,
                                Size = FileData.Length,
                                Value = FileData
                            };
                            cmdInsert.Parameters.Add(parameter);
                            cmdInsert.Parameters.AddWithValue("@id", ID);
                            cmdInsert.Parameters.AddWithValue("@Response", Response);
                            cmdInsert.Parameters.AddWithValue("@EditedDateTime", EditedDate);
                            cmdInsert.Parameters.AddWithValue("@Status", Status);
                        }
                    }
                    // Returns true only if at least one row matched; a missing row gives false
                    // without an exception.
                    return cmdInsert.ExecuteNonQuery() > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information);
                return false;
            }
        }
        /// <summary>
        /// Defaults to empty, so Add sends an empty Note unless one is assigned.
        /// </summary>
        public string Note
        {
            get;
            set;
        } = string.Empty;
    }
    /// <summary>
    /// Static queries that build DocumentChZ and WriteBeer lists for one object, each on its own
    /// connection.
    /// </summary>
    public static class DocsChZ
    {
        /// <summary>
        /// Merges both tables into one list. DocumentsFiles rows get ID 0, with FileName and
        /// FilePath mapped to DateWithStatus and Response. EDOFiles rows have DateWithStatus built
        /// in SQL as created_status_edited, so the DocumentChZ properties split it back apart. Rows
        /// with status -1 or OperType 1003 are left out.
        /// </summary>
        public static TeltaRexBindingList<DocumentChZ> SelectDoc(int objectID)
        {
            try
            {
                string query = "SELECT 0 as ID, [OperType] , [DocNumber] , [ObjectID] , [FileName] , [FileData] , [FilePath] " +
                   " FROM DocumentsFiles where ObjectID =  @ObjectID " +
                   " UNION ALL " +
                   " SELECT ID, [OperType] , [DocNumber] , [ObjectID] , cast([Createddatetime] as nvarchar(max)) + '_' + cast(status as nvarchar(10))" +
                   " + '_' + cast([editeddatetime] as nvarchar(max)) , [FileData], [Response] FROM edofiles " +
                   " where ObjectID = @ObjectID And status <> -1 AND Opertype not in (1003)";

                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // CommandTimeout 0 lets the query run without a time limit.
                    var command = new SqlCommand(query, connection) { CommandTimeout = 0 };
                    command.Parameters.AddWithValue("@ObjectID", objectID);
                    TeltaRexBindingList<DocumentChZ> result = new TeltaRexBindingList<DocumentChZ>();
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            DocumentChZ newRow = new DocumentChZ()
                            {
                                ID = Convert.ToInt32(reader["ID"]),
                                DocNumber = Convert.ToInt32(reader["DocNumber"]),
                                FileData = (byte[])reader["FileData"],
                                OperType = Convert.ToInt32(reader["OperType"]),
                                DateWithStatus = reader["FileName"].ToString(),
                                Response = reader["FilePath"].ToString(),
                                ObjectID = Convert.ToInt32(reader["ObjectID"])

                            };
                            result.Add(newRow);
                        }
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and gives null rather than a partial list, so callers
                // must check for null.
                AppLogs.MessageLog(ex, "Method: [DocumentChZ.SelectDoc]", ELogStatus.Information);
                return null;
            }
        }
        /// <summary>
        /// Lists codes for the object that have a status 11 row and no status 13 row. Codes are
        /// compared after removing the NCHAR(29) and NCHAR(8596) characters and turning '-93' into
        /// '93', so differently written copies of one code count as the same. The unqualified
        /// objectid in the subquery binds to e3.
        /// </summary>
        public static TeltaRexBindingList<WriteBeer> SelectExcise(int objectID)
        {
            try
            {
                string query = "SELECT editeddatetime,  REPLACE(REPLACE(e1.excise, NCHAR(29), ''), NCHAR(8596), '') excise, note, goodid ,excise as ex1 " +
                    "FROM egaisexcise e1 WHERE status = 11 and objectid = @ObjectID  AND NOT EXISTS (    SELECT 1    FROM egaisexcise e3    " +
                    "WHERE  REPLACE(REPLACE(REPLACE(e1.excise, NCHAR(29), ''), NCHAR(8596), ''), '-93', '93') =  " +
                    "REPLACE(REPLACE(REPLACE(e3.excise, NCHAR(29), ''), NCHAR(8596), ''), '-93', '93')      " +
                    "AND e3.status = 13  and objectid = @ObjectID    )";
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    var command = new SqlCommand(query, connection) { CommandTimeout = 0 };
                    command.Parameters.AddWithValue("@ObjectID", objectID);
                    TeltaRexBindingList<WriteBeer> result = new TeltaRexBindingList<WriteBeer>();
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            // The note column must hold JSON with ExpirationDate and GoodID; a
                            // missing or malformed note throws, and the whole call then returns
                            // null.
                            dynamic jsonNote = JsonConvert.DeserializeObject(reader["note"].ToString());
                            WriteBeer newRow = new WriteBeer()
                            {
                                Cis = reader["excise"].ToString().Replace("\u001D", string.Empty),
                                ConnectDate = reader["editeddatetime"].ToString(),
                                ExpirationDate = jsonNote.ExpirationDate.ToString(),
                                GoodID = jsonNote.GoodID
                        };
                            result.Add(newRow);
                        }
                    return result;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DocumentChZ.SelectDoc]", ELogStatus.Information);
                return null;
            }
        }
        /// <summary>
        /// Returns the highest status among 0, 11, 12 and 13 recorded for the exact code string, so
        /// rows with 11 and 13 give 13. No match and a SqlException both give 0. Unlike
        /// SelectExcise, the code is compared without removing separator characters.
        /// </summary>
        public static int GetMaxStatusExcise(string excise)
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmdInsert = null;
                    cmdInsert = new SqlCommand("select ISNULL(MAX([Status]), 0)  from egaisexcise where excise = @excise and status in (0,11,12,13)", connection);
                    cmdInsert.Parameters.AddWithValue("@excise", excise);
                    return Convert.ToInt32(cmdInsert.ExecuteScalar());
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information);
                return 0;
            }
        }
    }
}
