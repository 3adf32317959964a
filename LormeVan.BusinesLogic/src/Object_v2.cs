/*
 * Manages business objects stored in the Objects table for a Windows Forms screen. Rows are loaded
 * into a DataSet, and Find and GetObject copy the row a BindingSource points at into this
 * instance. Inserts, updates and deletes go to the database first and are mirrored into that
 * BindingSource only when they succeed. The bsDictionary field links both sides, so
 * Find(BindingSource, ...) or a direct assignment must come before Find(string, ...) and
 * GetObject. ID, Code, DisplayName, PrintName, UniqueCode, GroupID and Status come from the
 * Dictionarу base type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public partial class Object_v2 : Dictionarу
    {
        #region GetData      
        /// <summary>
        /// Name of the DataSet table that GetObjects fills and ListDisplayName reads, and the key
        /// passed to the base GetMaxCode overload.
        /// </summary>
        private const string TableName = "Objects";
        public DataTable CacheData;
        /// <summary>
        /// Grid-side copy of the Objects rows; Find, GetObject and UpdateObject read it, and the
        /// write methods mirror successful changes into it when it is not null.
        /// </summary>
        public BindingSource bsDictionary;
        #region Properties
        
        public string Address { get; set ; } = string.Empty;
        public string TaxNumber { get; set; } = string.Empty;
        /// <summary>
        /// Backing field for Note; the setter turns null into an empty string, so Note never
        /// returns null.
        /// </summary>
        private string note = string.Empty;
        /// <summary>
        /// ИД-организации
        /// </summary>
        public int OrganizationID { get; set; } = 1;
        /// <summary>
        /// ИД-групп цен
        /// </summary>
        public int PriceGroupID { get; set; } = 2;
        /// <summary>
        /// Префикс документа
        /// </summary>
        private string docPrefix;

        /// <summary>
        /// Get/Set префикса документа
        /// </summary>
        public string DocPrefix
        {
            get
            {
                // A prefix is generated only while the field is empty or whitespace, and is then
                // kept; setting DocPrefix to an empty value makes the next read generate one
                // again.
                if (string.IsNullOrWhiteSpace(docPrefix))
                {
                    string objCode = GetMaxCode();
                    // Takes the first two characters of the code, or the whole code when it is
                    // shorter.
                    string objNextCode = objCode.Length < 2 ? objCode : objCode.Substring(0, 2);

                    // The prefix is the first letter of DisplayName, or a fixed letter when
                    // DisplayName is empty, followed by the code part. Example: DisplayName
                    // "Store" and code "123" give "S12". The {1:d2} format is applied to a string,
                    // which ignores it, so a code "7" gives "S7".
                    docPrefix = string.Format("{0}{1:d2}",
                        DisplayName == string.Empty ? "К" : DisplayName.Substring(0, 1),
                        objNextCode);
                }
                return docPrefix;
            }
            set { docPrefix = value; }
        }
        /// <summary>
        /// Get/Set примечание
        /// </summary>
        public string Note
        {
            get { return note; }
            set { note = value ?? string.Empty; }
        }


        /// <summary>
        /// Get использование префикса документов
        /// </summary>
        public bool IsUsingPrefix
        {
            // Each read queries the database: true when any Operations row uses this DocPrefix,
            // and also true when the query fails (see GetUsingPrefixBase).
            get { return GetUsingPrefixBase(); }
        }
        #endregion
        /// <summary>
        /// Get посленний не занятый код
        /// </summary>
        /// <returns></returns>
        public string GetMaxCode()
        {
            return GetMaxCode(TableName);
        }
        /// <summary>
        /// Статический метод, заполняет DataSet 'Objects'
        /// </summary>
        /// <param name="dsGlobalData"></param>
        /// <returns></returns>
        public static bool GetObjects(DataSet dsGlobalData)
        {
            return new Object_v2().GetObjectsBase(dsGlobalData);
        }
        /// <summary>
        /// Статический метод, заполняет и возвращает DataTable
        /// </summary>
        /// <returns></returns>
        public static DataTable GetObjects()
        {
            DataSet dsGlobalData = new DataSet();
            // Returns null, not an empty table, when loading fails.
            return new Object_v2().GetObjectsBase(dsGlobalData) ? dsGlobalData.Tables[TableName] : null;
        }
        /// <summary>
        /// Method finds Object
        /// </summary>
        /// <param name="bsDictionary">select row in this DataTable</param>
        /// <param name="textSearch"></param>
        public void Find(BindingSource bsDictionary, string textSearch = "")
        {
            // Keeps the binding source for later calls and searches by the current ID, so
            // textSearch is only used when ID is 0.
            this.bsDictionary = bsDictionary;
            Find(textSearch, ID);
        }
        /// <summary>
        /// Method for sourse bsDictionary set filter
        /// </summary>
        /// <param name="TextSearch"></param>
        /// <param name="ObjectID"></param>
        public void Find(string TextSearch, int ObjectID = 0)
        {
            // With neither text nor ID there is nothing to match, and the filter is left
            // untouched.
            if (string.IsNullOrWhiteSpace(TextSearch) && ObjectID == 0) return;
            if (ObjectID > 0)
            {
                // Only active rows (Status = 1) are matched. When the row is found, GetObject
                // copies it into this instance, and the filter is then removed so the grid shows
                // every row again.
                bsDictionary.Filter = string.Format("Status = 1 AND ID = {0}", ObjectID);
                if (bsDictionary.Count > 0) GetObject(); //load data
                bsDictionary.RemoveFilter();
            }
            else
            {
                // Single quotes are doubled so the text stays inside the quoted literal of the
                // filter expression; O'Neil becomes 'O''Neil'.
                var safeText = (TextSearch ?? string.Empty).Replace("'", "''");
                var StrSearch = new[] {
                    "Status = 1 AND Code='" + safeText + "'",
                    "Status = 1 AND UniqueCode='" + safeText + "'",
                    "Status = 1 AND DisplayName='" + safeText + "'"
                };
                // Filters are tried in the order Code, UniqueCode, DisplayName; the first one that
                // leaves any row loads it and stops the search.
                foreach (var s in StrSearch)
                {
                    bsDictionary.Filter = s;
                    if (bsDictionary.Count <= 0) continue;
                    GetObject(); //load data                        
                    break;
                }
                bsDictionary.RemoveFilter();
            }
        }
        /// <summary>
        /// Method for read rows
        /// </summary>
        /// <param name="IsCopyData">If IsCopyData = true => ID, Code, UniqueCode - copy data</param>
        public void GetObject(bool IsCopyData = false)
        {
            // Reads whatever row the binding source currently points at; the int casts expect ID,
            // OrganizationID, PriceGroupID, GroupID and Status to be int columns.
            var CurrentRow = (DataRowView)bsDictionary.Current;
            // With IsCopyData true, ID, Code and UniqueCode keep this instance's values and
            // DocPrefix is taken from the kept Code. This lets another row's data be copied in
            // without taking over its identifying fields.
            ID = IsCopyData ? ID : (int)CurrentRow["ID"];
            Code = IsCopyData ? Code : CurrentRow["Code"].ToString();
            DisplayName = CurrentRow["DisplayName"].ToString();
            PrintName = CurrentRow["PrintName"].ToString();
            Address = CurrentRow["Address"].ToString();
            TaxNumber = CurrentRow["TaxNumber"].ToString();
            UniqueCode = IsCopyData ? UniqueCode : CurrentRow["UniqueCode"].ToString();
            DocPrefix = IsCopyData ? Code : CurrentRow["DocPrefix"].ToString();
            OrganizationID = (int)CurrentRow["OrganizationID"];
            PriceGroupID = (int)CurrentRow["PriceGroupID"];
            Note = CurrentRow["Note"].ToString();
            GroupID = (int)CurrentRow["GroupID"];
            Status = (int)CurrentRow["Status"];
        }
        #endregion
        #region SetData
        /// <summary>
        /// Method for DataGrid add new row and update dbo
        /// </summary>
        /// <returns></returns>
        public Object_v2 AddObject()
        {
            // The database comes first; a grid row is added only after a successful insert and
            // only when a binding source is attached.
            bool IsAdd = InsertObjectBase();
            if (IsAdd)
                if (bsDictionary != null)
                {
                    // AddNew starts a new row that UpdateDataDictionary fills, including the ID
                    // just returned by the insert, and then commits with EndEdit.
                    var CurrentRow = (DataRowView)bsDictionary.AddNew();
                    UpdateDataDictionary(CurrentRow);
                }
            // Returns this instance on success and null on failure, so callers test the result for
            // null.
            return IsAdd ? this : null;
        }
        /// <summary>
        /// Method update 'Dictionary'
        /// </summary>
        /// <returns></returns>
        public Object_v2 UpdateObject()
        {
            bool IsUpdate = UpdateObjectBase();
            if (IsUpdate && bsDictionary != null)
            {
                // The current row is taken to be the one for this object, as after Find or
                // GetObject.
                var CurrentRow = (DataRowView)bsDictionary.Current;
                UpdateDataDictionary(CurrentRow);
            }
            return IsUpdate ? this : null;
        }
        /// <summary>
        /// Метод обновляет только поле [Status]
        /// </summary>
        /// <returns></returns>
        public bool UpdateStatus()
        {
            return UpdateStatusBase();
        }
        /// <summary>
        /// Метод удаляет запись из таблицы [Objects], если запись не учавствовала в операциях
        /// </summary>
        /// <returns></returns>
        public bool RemoveObject()
        {
            // The grid row is removed only when the database row was actually deleted; a refused
            // delete leaves both in place.
            bool IsRemove = RemoveObjectBase();
            if (IsRemove && bsDictionary != null)
                bsDictionary.RemoveCurrent();
            return IsRemove;
        }
        /// <summary>
        /// Copies every property into the row, then EndEdit commits the pending edit or new row to
        /// the bound list.
        /// </summary>
        private void UpdateDataDictionary(DataRowView CurrentRow)
        {
            CurrentRow["ID"] = ID;
            CurrentRow["Code"] = Code;
            CurrentRow["DisplayName"] = DisplayName;
            CurrentRow["PrintName"] = PrintName;
            CurrentRow["Address"] = Address;
            CurrentRow["TaxNumber"] = TaxNumber;
            CurrentRow["UniqueCode"] = UniqueCode;
            // Reading DocPrefix can generate a prefix here if none was set.
            CurrentRow["DocPrefix"] = DocPrefix;
            CurrentRow["OrganizationID"] = OrganizationID;
            CurrentRow["PriceGroupID"] = PriceGroupID;
            CurrentRow["Note"] = Note;
            CurrentRow["GroupID"] = GroupID;
            CurrentRow["Status"] = Status;
            bsDictionary.EndEdit();
        }
        #endregion
        #region DataSettings
        private bool InsertObjectBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // The procedure returns the new ID as a scalar; 120 seconds are allowed before
                    // the command times out.
                    var command = new SqlCommand("sp_AddNewObject", connect)
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandTimeout = 120
                    };
                    command.Parameters.AddWithValue("@Code", Code);
                    command.Parameters.AddWithValue("@DisplayName", DisplayName);
                    command.Parameters.AddWithValue("@PrintName", PrintName);
                    command.Parameters.AddWithValue("@Address", Address);
                    command.Parameters.AddWithValue("@TaxNumber", TaxNumber);
                    command.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    // The DocPrefix getter generates a prefix if none is set, so a new object is
                    // stored with one.
                    command.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    command.Parameters.AddWithValue("@Status", Status);
                    // A null scalar converts to 0, which makes the method return false.
                    ID = Convert.ToInt32(command.ExecuteScalar());
                }
                return ID > 0;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private bool UpdateObjectBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    var command = new SqlCommand("sp_UpdateObject", connect)
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandTimeout = 120
                    };
                    // Updates all fields of the row with this ID through the procedure; success
                    // means at least one affected row.
                    command.Parameters.AddWithValue("@ID", ID);
                    command.Parameters.AddWithValue("@Code", Code);
                    command.Parameters.AddWithValue("@DisplayName", DisplayName);
                    command.Parameters.AddWithValue("@PrintName", PrintName);
                    command.Parameters.AddWithValue("@Address", Address);
                    command.Parameters.AddWithValue("@TaxNumber", TaxNumber);
                    command.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    command.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    command.Parameters.AddWithValue("@Status", Status);
                    int nNum = command.ExecuteNonQuery();
                    return nNum > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        private bool UpdateStatusBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // Changes only Status; the other columns keep their stored values.
                    var command = new SqlCommand("UPDATE [Objects] SET [Status] = @Status WHERE [ID] = @ID", connect);
                    command.Parameters.AddWithValue("@Status", Status);
                    command.Parameters.AddWithValue("@ID", ID);
                    var result = command.ExecuteNonQuery();
                    return result > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        private bool RemoveObjectBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // The row is deleted only when no Users row and no Operations row refer to
                    // this object; otherwise no row is affected and the method returns false.
                    var command = new SqlCommand("DELETE FROM [Objects] " +
                                                    "WHERE [ID] = @ObjectID AND " +
                                                            "[ID] NOT IN (SELECT [ObjectID] FROM [Users]) AND " +
                                                            "[ID] NOT IN (SELECT DISTINCT [ObjectID] FROM [Operations] WHERE [ObjectID] = @ObjectID)", connect);
                    command.Parameters.AddWithValue("@ObjectID", ID);
                    var result = command.ExecuteNonQuery();
                    return result > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private bool GetObjectsBase(DataSet dsGlobalData)
        {
            try
            {
                // An existing table is cleared and reused, so controls bound to that DataTable
                // instance see the reload; otherwise the table is created empty for Fill to build
                // its columns.
                if (dsGlobalData.Tables.Contains(TableName))
                    dsGlobalData.Tables[TableName].Clear();
                else
                    dsGlobalData.Tables.Add(TableName);

                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // The procedure name is sent as command text; SQL Server executes it because
                    // it is the first statement of the batch.
                    var adapter = new SqlDataAdapter("sp_GetObjects", connect);
                    connect.Open();
                    adapter.Fill(dsGlobalData.Tables[TableName]);
                }
                return true;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private bool GetUsingPrefixBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // ExecuteScalar returns null when no row matches, so a non-null result means
                    // at least one operation uses this prefix.
                    var command = new SqlCommand("SELECT DISTINCT [DocPrefix] FROM Operations WHERE [DocPrefix]=@DocPrefix",
                        connect);
                    command.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    var o = command.ExecuteScalar();
                    return o != null;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                // On a database error the prefix is treated as in use.
                return true;
            }
        }
        #endregion
        /// <summary>
        /// Data source for auto-Filling
        /// </summary>
        /// <param name="dsGlobalData"></param>
        /// <returns></returns>
        public static AutoCompleteStringCollection ListDisplayName(DataSet dsGlobalData)
        {
            var listData = new AutoCompleteStringCollection();
            // Needs the Objects table already loaded into the DataSet by GetObjects; each
            // DisplayName is cast to string, so the column must hold non-null values.
            var arrString = Array.ConvertAll(dsGlobalData.Tables[TableName].Select(), row => (string)row["DisplayName"]);
            listData.AddRange(arrString);
            return listData;
        }
    }

}
