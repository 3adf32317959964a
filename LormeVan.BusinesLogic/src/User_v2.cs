/*
 * Manages user records for a WinForms app. It loads the Users table into a DataSet, searches and
 * reads rows through a BindingSource into this object, and writes inserts, updates, status changes
 * and deletes to SQL Server. Successful changes are then mirrored back into the bound rows. Card
 * number and password are kept as plain text on the object and encrypted only while a database
 * call and the row update run, so bound rows hold the encrypted form that GetUser decrypts again.
 * Find, GetUser, AddUser and UpdateUser all share bsDictionary, which must be set first, usually
 * through Find(BindingSource, string).
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public class User_v2 : Dictionarу
    {
        private const string TableName = "Users";
        public DataTable CacheData;
        /// <summary>
        /// The BindingSource that Find and GetUser read from and that AddUser, UpdateUser and
        /// RemoveUser update after a successful database call; methods that dereference it without
        /// a null check throw if it was never assigned.
        /// </summary>
        public BindingSource bsDictionary;
        public string Position { get; set; } = string.Empty;
        public string Passport { get; set; } = string.Empty;

        /// <summary>Поверхностная копия пользователя</summary>
        public object Clone() => MemberwiseClone();
        public string Address { get; set; } = string.Empty;
        /// <summary>
        /// Backing field for Phone; the setter turns null into an empty string, so Phone is never
        /// null, unlike the other string properties.
        /// </summary>
        private string phone = string.Empty;
        public string Phone
        {
            get => phone;
            set => phone = value ?? string.Empty;
        }
        public string Email { get; set; } = string.Empty;
        public string CardNumber { get; set; } = string.Empty;
        /// <summary>
        /// Has no initializer, so it stays null until GetUser or a caller sets it.
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// A new user starts with the role held in CurrentSettings_v2 at construction time;
        /// InsertBaseConfiguration later branches on this value.
        /// </summary>
        public int RoleID { get; set; } = CurrentSettings_v2.RoleID;
        public string RoleName { get; set; } = string.Empty;
        public int OrganizationID { get; set; } = 1;
        public int ObjectID { get; set; }
        /// <summary>
        /// A fixed default that fits the range of an SQL datetime column, unlike DateTime.MinValue.
        /// </summary>
        public DateTime Birthday { get; set; } = new DateTime(1900, 1, 1);
        public string Note { get; set; } = string.Empty;
        public string GetMaxCode()
        {
            return GetMaxCode(TableName);
        }
        public static bool GetUsers(DataSet dsGlobalData)
        {
            // A throwaway instance is used only to reach the private loader; it fills or refreshes
            // the "Users" table inside the caller's DataSet.
            return new User_v2().GetUsersBase(dsGlobalData);
        }
        public static DataTable GetTestUsers()
        {
            return new User_v2().GetTestUsersBase();
        }
        public static DataTable GetUsers()
        {
            DataSet dsGlobalData = new DataSet();
            // Uses a fresh DataSet, so the result is a new table each call, or null when loading
            // failed with a SqlException.
            return new User_v2().GetUsersBase(dsGlobalData) ? dsGlobalData.Tables[TableName] : null;
        }
        public void Find(BindingSource bsDictionary, string textSearch = "")
        {
            // Stores the binding source for later Add/Update/Remove calls and passes this object's
            // own ID, so a user that already has an ID is looked up by ID and textSearch is
            // ignored.
            this.bsDictionary = bsDictionary;
            Find(textSearch, ID);
        }
        public void Find(string TextSearch, int UserID = 0)
        {
            // Both empty text and UserID 0 mean there is nothing to search for, so the binding
            // source is left unchanged.
            if (string.IsNullOrWhiteSpace(TextSearch) && UserID == 0) return;
            if (UserID > 0)
            {
                // ID lookup is limited to rows with Status 1; the filter is removed afterwards
                // whether or not a row was found, but GetUser has already copied the match into
                // this object.
                bsDictionary.Filter = $"Status = 1 AND ID = {UserID}";
                if (bsDictionary.Count > 0) GetUser(false);
                bsDictionary.RemoveFilter();
                return;
            }
            // Doubles single quotes so the text stays inside the quoted literal of the DataView
            // filter expression, e.g. O'Neil becomes O''Neil.
            string safeText = TextSearch.Replace("'", "''");
            // Filters are tried in this order and the first one that matches any row wins, so a
            // value that equals one user's Code and another user's Phone selects the Code match.
            string[] filters =
            {
                $"Status = 1 AND Code='{safeText}'",
                $"Status = 1 AND CardNumber='{safeText}'",
                $"Status = 1 AND Phone='{safeText}'",
                $"Status = 1 AND UniqueCode='{safeText}'",
                $"Status = 1 AND DisplayName='{safeText}'"
            };
            foreach (string s in filters)
            {
                bsDictionary.Filter = s;
                if (bsDictionary.Count > 0)
                {
                    // Returns with the matching filter still applied, so Current stays on the
                    // found row; the filter is removed only when nothing matched.
                    GetUser(false);
                    return;
                }
            }
            bsDictionary.RemoveFilter();
        }
        public void GetUser(bool IsCopyData = false)
        {
            // Reads the binding source's current row; the direct casts to int and DateTime require
            // those columns to hold non-null values.
            DataRowView CurrentRow = (DataRowView)bsDictionary.Current;
            // With IsCopyData true, the identifying fields ID, Code and UniqueCode keep this
            // object's values while the rest comes from the row, and card number and password are
            // cleared instead of decrypted.
            ID = IsCopyData ? ID : (int)CurrentRow["ID"];
            Code = IsCopyData ? Code : CurrentRow["Code"].ToString();
            DisplayName = CurrentRow["DisplayName"].ToString();
            PrintName = CurrentRow["PrintName"].ToString();
            Position = CurrentRow["Position"].ToString();
            Passport = CurrentRow["Passport"].ToString();
            Address = CurrentRow["Address"].ToString();
            UniqueCode = IsCopyData ? UniqueCode : CurrentRow["UniqueCode"].ToString();
            Phone = CurrentRow["Phone"].ToString();
            Email = CurrentRow["Email"].ToString();
            // Bound rows hold the encrypted strings written by AddUser/UpdateUser, so they are
            // decrypted here with the same parameters Encrypt uses.
            CardNumber = IsCopyData ? string.Empty : Crypto.Decrypt(CurrentRow["CardNumber"].ToString(), "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT_VECTOR16B>");
            Password = IsCopyData ? string.Empty : Crypto.Decrypt(CurrentRow["Password"].ToString(), "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT_VECTOR16B>");
            RoleID = (int)CurrentRow["RoleID"];
            RoleName = CurrentRow["RoleName"].ToString();
            OrganizationID = (int)CurrentRow["OrganizationID"];
            ObjectID = (int)CurrentRow["ObjectID"];
            Birthday = (DateTime)CurrentRow["Birthday"];
            Note = CurrentRow["Note"].ToString();
            GroupID = (int)CurrentRow["GroupID"];
            Status = (int)CurrentRow["Status"];
        }
        public User_v2 AddUser()
        {
            // Keeps the plain values so they can be put back after the encrypted ones have gone to
            // the database and the bound row.
            string plainCard = CardNumber, plainPassword = Password;
            CardNumber = Crypto.Encrypt(CardNumber, "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT_VECTOR16B>");
            Password = Crypto.Encrypt(Password, "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT_VECTOR16B>");
            bool res = InsertUserBase();
            // Runs whatever the insert returned, using the ID that InsertUserBase set from the
            // procedure's result.
            InsertBaseConfiguration();
            if (res && bsDictionary != null)
            {
                // AddNew creates a pending row that UpdateDataDictionary fills and commits with
                // EndEdit; it receives the encrypted card number and password because the plain
                // values are restored only afterwards.
                DataRowView CurrentRow = (DataRowView)bsDictionary.AddNew();
                UpdateDataDictionary(CurrentRow);
            }
            CardNumber = plainCard;
            Password = plainPassword;
            // Returns this instance on success so calls can be chained, or null when the procedure
            // failed or returned no positive ID.
            return res ? this : null;
        }
        public User_v2 UpdateUser()
        {
            string plainCard = CardNumber, plainPassword = Password;
            CardNumber = Crypto.Encrypt(CardNumber, "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT_VECTOR16B>");
            Password = Crypto.Encrypt(Password, "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT_VECTOR16B>");
            bool res = UpdateUserBase();
            if (res && bsDictionary != null)
            {
                // Overwrites whichever row is current, so the caller must keep Current on the
                // edited user.
                DataRowView CurrentRow = (DataRowView)bsDictionary.Current;
                UpdateDataDictionary(CurrentRow);
            }
            CardNumber = plainCard;
            Password = plainPassword;
            return res ? this : null;
        }
        public bool UpdateStatus()
        {
            return UpdateStatusBase();
        }
        public bool RemoveUser()
        {
            bool res = RemoveUserBase();
            // The bound row and the per-user configuration are removed only when the database
            // delete affected a row, so a user the delete skips stays in the list.
            if (res && bsDictionary != null) bsDictionary.RemoveCurrent();
            if (res) Configuration.RemoveConfigUser(ID);
            return res;
        }
        /// <summary>
        /// Copies every field into the given row view and commits it; the row must come from
        /// bsDictionary, because EndEdit is called on that binding source.
        /// </summary>
        private void UpdateDataDictionary(DataRowView CurrentRow)
        {
            CurrentRow["ID"] = ID;
            CurrentRow["Code"] = Code;
            CurrentRow["DisplayName"] = DisplayName;
            CurrentRow["PrintName"] = PrintName;
            CurrentRow["Position"] = Position;
            CurrentRow["Passport"] = Passport;
            CurrentRow["Address"] = Address;
            CurrentRow["UniqueCode"] = UniqueCode;
            CurrentRow["Phone"] = Phone;
            CurrentRow["Email"] = Email;
            CurrentRow["CardNumber"] = CardNumber;
            CurrentRow["Password"] = Password;
            CurrentRow["RoleID"] = RoleID;
            CurrentRow["RoleName"] = RoleName;
            CurrentRow["OrganizationID"] = OrganizationID;
            CurrentRow["ObjectID"] = ObjectID;
            CurrentRow["Birthday"] = Birthday;
            CurrentRow["Note"] = Note;
            CurrentRow["GroupID"] = GroupID;
            CurrentRow["Status"] = Status;
            bsDictionary.EndEdit();
        }
        public static AutoCompleteStringCollection ListDisplayName(DataSet dsGlobalData)
        {
            AutoCompleteStringCollection ASCollection = new AutoCompleteStringCollection();
            // Takes DisplayName from every row of the loaded Users table, so GetUsers must have
            // filled that table first, and a null DisplayName would fail the string cast.
            string[] arrPartner = Array.ConvertAll(dsGlobalData.Tables[TableName].Select(), row => (string)row["DisplayName"]);
            ASCollection.AddRange(arrPartner);
            return ASCollection;
        }
        private bool InsertUserBase()
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    // Calls the stored procedure with a 120-second timeout; its first result
                    // column is read as the new user's ID.
                    SqlCommand cmd = new SqlCommand("sp_AddNewUser", cn)
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandTimeout = 120
                    };
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@PrintName", PrintName);
                    cmd.Parameters.AddWithValue("@Position", Position);
                    cmd.Parameters.AddWithValue("@Passport", Passport);
                    cmd.Parameters.AddWithValue("@Address", Address);
                    cmd.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    cmd.Parameters.AddWithValue("@Phone", Phone);
                    cmd.Parameters.AddWithValue("@Email", Email);
                    cmd.Parameters.AddWithValue("@CardNumber", CardNumber);
                    cmd.Parameters.AddWithValue("@Note", Note);
                    cmd.Parameters.AddWithValue("@Password", Password);
                    cmd.Parameters.AddWithValue("@RoleID", RoleID);
                    cmd.Parameters.AddWithValue("@GroupID", GroupID);
                    cmd.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                    cmd.Parameters.AddWithValue("@Birthday", Birthday);
                    cmd.Parameters.AddWithValue("@Status", Status);
                    // ExecuteScalar's first column of the first row becomes ID; a null result
                    // converts to 0, which makes the method report failure.
                    ID = Convert.ToInt32(cmd.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private bool UpdateUserBase()
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand("sp_SetUsers", cn)
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandTimeout = 120
                    };
                    // Same parameter set as the insert plus @ID, which identifies the row the
                    // procedure updates.
                    cmd.Parameters.AddWithValue("@ID", ID);
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@PrintName", PrintName);
                    cmd.Parameters.AddWithValue("@Position", Position);
                    cmd.Parameters.AddWithValue("@Passport", Passport);
                    cmd.Parameters.AddWithValue("@Address", Address);
                    cmd.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    cmd.Parameters.AddWithValue("@Phone", Phone);
                    cmd.Parameters.AddWithValue("@Email", Email);
                    cmd.Parameters.AddWithValue("@CardNumber", CardNumber);
                    cmd.Parameters.AddWithValue("@Note", Note);
                    cmd.Parameters.AddWithValue("@Password", Password);
                    cmd.Parameters.AddWithValue("@RoleID", RoleID);
                    cmd.Parameters.AddWithValue("@GroupID", GroupID);
                    cmd.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                    cmd.Parameters.AddWithValue("@Birthday", Birthday);
                    cmd.Parameters.AddWithValue("@Status", Status);
                    int res = cmd.ExecuteNonQuery();
                    // True only when the procedure reports at least one affected row.
                    return res > 0;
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
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    // Changes only Status for the row with this object's ID; other fields are left
                    // untouched in the database and in the bound rows.
                    SqlCommand cmd = new SqlCommand("UPDATE [Users] SET [Status]= @Status WHERE [ID] = @ID", cn);
                    cmd.Parameters.AddWithValue("@Status", Status);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    int res = cmd.ExecuteNonQuery();
                    return res > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private bool RemoveUserBase()
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    // Deletes only when the user is neither a director nor an accountant of any
                    // organization and is not referenced by any operation as creator or employee;
                    // otherwise 0 rows are affected and the method returns false.
                    SqlCommand cmd = new SqlCommand("DELETE FROM [Users] WHERE [ID] = @UserID AND [ID] NOT IN (SELECT [DirectorID] FROM [Organizations]) AND [ID] NOT IN (SELECT [AccountantID] FROM [Organizations]) AND [ID] NOT IN (SELECT DISTINCT [CreatedUserID] FROM [Operations] WHERE [CreatedUserID] = @UserID) AND [ID] NOT IN (SELECT DISTINCT [EmployeeID] FROM [Operations] WHERE [EmployeeID] = @UserID)", cn);
                    cmd.Parameters.AddWithValue("@UserID", ID);
                    int res = cmd.ExecuteNonQuery();
                    return res > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private bool GetUsersBase(DataSet dsGlobalData)
        {
            try
            {
                // An existing table is cleared and refilled instead of replaced, so anything
                // already bound to that DataTable instance sees the new rows.
                if (dsGlobalData.Tables.Contains(TableName)) dsGlobalData.Tables[TableName].Clear();
                else dsGlobalData.Tables.Add(TableName);
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // The adapter runs the procedure name as command text with no parameters.
                    SqlDataAdapter da = new SqlDataAdapter("sp_GetUsers", cn);
                    cn.Open();
                    da.Fill(dsGlobalData.Tables[TableName]);
                    return true;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private DataTable GetTestUsersBase()
        {
            try
            {
                DataTable tableName = new DataTable("TestUsers");
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    // Returns the IDs of the five most recently inserted users, highest ID first.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT TOP 5 [ID] FROM [Users] ORDER BY [ID] DESC", cn);
                    da.Fill(tableName);
                    return tableName;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return null;
            }
        }
        /// <summary>
        /// Writes the default per-user settings keyed by ID, so it must run after ID has been
        /// assigned; every value is stored as a string such as "True", "False", "0" or "100".
        /// </summary>
        public void InsertBaseConfiguration()
        {
            Configuration.AddRecord("DialogQuestionPartner", "True", ID);
            Configuration.AddRecord("DialogQuestionCreatePartner", "False", ID);
            Configuration.AddRecord("DialogQuestionGood", "True", ID);
            Configuration.AddRecord("DialogQuestionCreateGood", "False", ID);
            Configuration.AddRecord("tsmiDocuments", "True", ID);
            Configuration.AddRecord("tsmiReportManager", "True", ID);
            Configuration.AddRecord("tsmiGoods", "True", ID);
            Configuration.AddRecord("tsmiPartners", "True", ID);
            Configuration.AddRecord("tsmiObjects", "True", ID);
            Configuration.AddRecord("tsmiOrganizations", "True", ID);
            Configuration.AddRecord("tsmiUsers", "True", ID);
            Configuration.AddRecord("tsmiOperations", "True", ID);
            Configuration.AddRecord("ShutdownPC", "True", ID);
            // RoleID 4 gets the restricted set of flags; any other role gets the permissive set.
            // For example, RoleID 3 goes to the default branch, gets ChangePrice "True", and gets
            // ChangeGroupPositionInShop "False" because it is neither 1 nor 2.
            switch (RoleID)
            {
                case 4:
                    Configuration.AddRecord("tsmiChangeDatabase", "False", ID);
                    Configuration.AddRecord("ChangePrice", "False", ID);
                    Configuration.AddRecord("HideRealQuantity", "True", ID);
                    Configuration.AddRecord("HideGoodPriceIn", "True", ID);
                    Configuration.AddRecord("ChangeGood", "False", ID);
                    Configuration.AddRecord("AccessReportX", "False", ID);
                    Configuration.AddRecord("RefundClient", "False", ID);
                    Configuration.AddRecord("NotPay", "False", ID);
                    Configuration.AddRecord("NotFiscalPrint", "False", ID);
                    Configuration.AddRecord("OfflinePOS", "False", ID);
                    Configuration.AddRecord("ChangeObject", "False", ID);
                    Configuration.AddRecord("ChangeGroupPositionInShop", "False", ID);
                    Configuration.AddRecord("DisplayOrders", "True", ID);
                    Configuration.AddRecord("GoodsStopList", "False", ID);
                    Configuration.AddRecord("ChangeDateDoc", "False", ID);
                    Configuration.AddRecord("CalcPrice", "False", ID);
                    Configuration.AddRecord("DocumentManagerFront", "False", ID);
                    Configuration.AddRecord("GoodReceiptFront", "False", ID);
                    break;
                default:
                    // Inside the default branch only roles 1 and 2 get ChangeGroupPositionInShop
                    // enabled.
                    if (RoleID == 1 || RoleID == 2)
                    {
                        Configuration.AddRecord("ChangeGroupPositionInShop", "True", ID);
                    }
                    else
                    {
                        Configuration.AddRecord("ChangeGroupPositionInShop", "False", ID);
                    }
                    Configuration.AddRecord("tsmiChangeDatabase", "True", ID);
                    Configuration.AddRecord("ChangePrice", "True", ID);
                    Configuration.AddRecord("HideRealQuantity", "False", ID);
                    Configuration.AddRecord("HideGoodPriceIn", "False", ID);
                    Configuration.AddRecord("ChangeGood", "True", ID);
                    Configuration.AddRecord("AccessReportX", "True", ID);
                    Configuration.AddRecord("RefundClient", "True", ID);
                    Configuration.AddRecord("NotPay", "True", ID);
                    Configuration.AddRecord("NotFiscalPrint", "True", ID);
                    Configuration.AddRecord("OfflinePOS", "True", ID);
                    Configuration.AddRecord("ChangeObject", "True", ID);
                    Configuration.AddRecord("DisplayOrders", "False", ID);
                    Configuration.AddRecord("GoodsStopList", "True", ID);
                    Configuration.AddRecord("ChangeDateDoc", "True", ID);
                    Configuration.AddRecord("CalcPrice", "True", ID);
                    Configuration.AddRecord("DocumentManagerFront", "True", ID);
                    Configuration.AddRecord("GoodReceiptFront", "True", ID);
                    break;
            }
            // These settings are written for every role after the role-specific block.
            Configuration.AddRecord("NotClose", "False", ID);
            Configuration.AddRecord("SaveChangePriceInBase", "0", ID);
            Configuration.AddRecord("ClearOperation", "True", ID);
            Configuration.AddRecord("DeleteRow", "True", ID);
            Configuration.AddRecord("ChangePartner", "True", ID);
            Configuration.AddRecord("AccessDeviceManager", "True", ID);
            Configuration.AddRecord("AccessReportZ", "True", ID);
            Configuration.AddRecord("UserMaxDiscount", "100", ID);
            Configuration.AddRecord("EnterWithPC", "", ID);
            Configuration.AddRecord("PayCard", "True", ID);
            Configuration.AddRecord("PrintFP", "True", ID);
            Configuration.AddRecord("OpenBottle", "False", ID);
            Configuration.AddRecord("DiscountReceipt", "True", ID);
            Configuration.AddRecord("ChangeBonuses", "True", ID);
            // This default comes from the current UserOption value, not from a fixed string.
            Configuration.AddRecord("OpenDeferReceipts", UserOption.OpenDeferReceipts.ToString(), ID);
        }
        public DataTable GetRolesBase()
        {
            try
            {
                // Returns role IDs with their names as a new table, or null when the query fails
                // with a SqlException.
                DataTable tableName = new DataTable("RolesUsers");
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [RoleName] FROM [RolesUsers]", cn);
                    cn.Open();
                    da.Fill(tableName);
                    return tableName;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return null;
            }
        }
    }
}
