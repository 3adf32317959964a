/*
 * Keeps one organization record in memory and moves it between a SQL Server database, a
 * BindingSource over a cached table, and its own properties. GetOrganizations fills the shared
 * DataSet's "Organizations" table, and Find or GetOrganization copies the BindingSource's current
 * row into the properties. Add, update and remove write to the database first and change the
 * BindingSource only when that write succeeds. Each database call opens its own connection from
 * CurrentSettings_v2.ConnectionString and catches only SqlException, logging it through
 * AppLogs.MessageLog instead of throwing. Other exception types still reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// One instance holds one organization's values. bsDictionary must be assigned before any
    /// method that reads or writes cached rows is called.
    /// </summary>
    public class Organization_v2 : IDictionaries
    {
        /// <summary>
        /// These backing fields sit behind string properties that turn null into an empty string on
        /// both get and set, so reading a property never yields null, even for a value never
        /// assigned.
        /// </summary>
        private string code;
        private string displayName;
        private string printName;
        private string address;
        private string addressBusiness;
        private string identityNumber;
        private string taxNumber;
        private string registrationNumber;
        private string uniqueCode;
        private string phone;
        private string email;
        private string bankName;
        private string bankCode;
        private string bankSWIFT;
        private string bankAccount;
        private string bankAccount2;
        private string classifierCode;
        private string publicCode;
        private string note;

        public DataTable CacheData;

        /// <summary>
        /// Find, GetOrganization and UpdateDataDictionary use this without a null check.
        /// AddOrganization, UpdateOrganization and RemoveOrganization skip the cache step when it
        /// is null.
        /// </summary>
        public BindingSource bsDictionary;

        /// <summary>
        /// Stays 0 until a row is loaded or InsertOrganizationBase stores the ID returned by the
        /// procedure. UpdateStatusBase, RemoveOrganizationBase and UpdateOrganizationBase all
        /// locate the database row by this value.
        /// </summary>
        public int ID { get; set; }

        public string Code { get => code ?? String.Empty; set => code = value ?? String.Empty; }

        public string DisplayName { get => displayName ?? String.Empty; set => displayName = value ?? String.Empty; }

        public string PrintName { get => printName ?? String.Empty; set => printName = value ?? String.Empty; }

        public string Address { get => address ?? String.Empty; set => address = value ?? String.Empty; }

        public string AddressBusiness { get => addressBusiness ?? String.Empty; set => addressBusiness = value ?? String.Empty; }

        public string IdentityNumber { get => identityNumber ?? String.Empty; set => identityNumber = value ?? String.Empty; }

        public string TaxNumber { get => taxNumber ?? String.Empty; set => taxNumber = value ?? String.Empty; }

        public string RegistrationNumber { get => registrationNumber ?? String.Empty; set => registrationNumber = value ?? String.Empty; }

        public string UniqueCode { get => uniqueCode ?? String.Empty; set => uniqueCode = value ?? String.Empty; }

        public int DirectorID { get; set; }

        public int AccountantID { get; set; }

        public string Phone { get => phone ?? String.Empty; set => phone = value ?? String.Empty; }

        public string Email { get => email ?? String.Empty; set => email = value ?? String.Empty; }

        public string BankName { get => bankName ?? String.Empty; set => bankName = value ?? String.Empty; }

        public string BankCode { get => bankCode ?? String.Empty; set => bankCode = value ?? String.Empty; }

        public string BankSWIFT { get => bankSWIFT ?? String.Empty; set => bankSWIFT = value ?? String.Empty; }

        public string BankAccount { get => bankAccount ?? String.Empty; set => bankAccount = value ?? String.Empty; }

        public string BankAccount2 { get => bankAccount2 ?? String.Empty; set => bankAccount2 = value ?? String.Empty; }

        public string ClassifierCode { get => classifierCode ?? String.Empty; set => classifierCode = value ?? String.Empty; }

        public string PublicCode { get => publicCode ?? String.Empty; set => publicCode = value ?? String.Empty; }

        public int VatGroupID { get; set; }

        public int TaxSystemID { get; set; }

        public string Note { get => note ?? String.Empty; set => note = value ?? String.Empty; }

        public int GroupID { get; set; }
        /// <summary>
        /// A new instance starts with Status 1, which is the only status the Find filter matches.
        /// </summary>
        public int Status { get; set; } = 1;

        /// <summary>
        /// Assigns the suggested code to Code as a side effect, so a following insert uses it
        /// unless the caller changes it.
        /// </summary>
        public string GetMaxCode()
        {
            Code = GetMaxCodeBase();
            return Code;
        }

        /// <summary>
        /// The early return fires only when the text is blank and no ID is given. An ID of 0 or
        /// less skips the lookup below.
        /// </summary>
        public void Find(string TextSearch, int OrganizationID = 0)
        {
            if (String.IsNullOrWhiteSpace(TextSearch) && OrganizationID == 0) return;

            if(OrganizationID>0)
            {
                // For example, OrganizationID 42 gives the filter "Status = 1 AND ID = 42". An
                // organization whose Status is not 1 is filtered out, and the properties keep
                // their earlier values.
                bsDictionary.Filter = String.Format("Status = 1 AND ID = {0}", OrganizationID);
                // A non-zero count means the filtered view contains the row, so Current points at
                // it when GetOrganization reads it.
                if (bsDictionary.Count > 0) GetOrganization(false);
                // Clears the filter so the BindingSource shows every cached row again for whatever
                // else is bound to it.
                bsDictionary.RemoveFilter();
            }
        }
        /// <summary>
        /// Creates a throwaway instance only to reach the private loader. It returns false when a
        /// SqlException was logged.
        /// </summary>
        public static bool GetOrganizations(DataSet dsGlobalData)
        {
            Organization_v2 obj = new Organization_v2();
            return obj.GetOrganizationsBase(dsGlobalData);
        }
        /// <summary>
        /// With IsCopyData true, the ID, Code and UniqueCode already on this object are kept and
        /// every other field comes from the current row. This lets a row be duplicated under new
        /// identifying values. The (int) casts require the columns to hold boxed ints, so a DBNull
        /// in any of them throws InvalidCastException.
        /// </summary>
        public void GetOrganization(bool IsCopyData = false)
        {
            DataRowView CurrentRow = (DataRowView)bsDictionary.Current;
            ID = IsCopyData ? ID : (int)CurrentRow["ID"];
            Code = IsCopyData ? Code : CurrentRow["Code"].ToString();
            DisplayName = CurrentRow["DisplayName"].ToString();
            PrintName = CurrentRow["PrintName"].ToString();
            Address = CurrentRow["Address"].ToString();
            AddressBusiness = CurrentRow["AddressBusiness"].ToString();
            IdentityNumber = CurrentRow["IdentityNumber"].ToString();
            TaxNumber = CurrentRow["TaxNumber"].ToString();
            RegistrationNumber = CurrentRow["RegistrationNumber"].ToString();
            UniqueCode = IsCopyData ? UniqueCode : CurrentRow["UniqueCode"].ToString();
            DirectorID = (int)CurrentRow["DirectorID"];
            AccountantID = (int)CurrentRow["AccountantID"];
            Phone = CurrentRow["Phone"].ToString();
            Email = CurrentRow["Email"].ToString();
            BankName = CurrentRow["BankName"].ToString();
            BankCode = CurrentRow["BankCode"].ToString();
            BankSWIFT = CurrentRow["BankSWIFT"].ToString();
            BankAccount = CurrentRow["BankAccount"].ToString();
            BankAccount2 = CurrentRow["BankAccount2"].ToString();            
            ClassifierCode = CurrentRow["ClassifierCode"].ToString();
            PublicCode = CurrentRow["PublicCode"].ToString();
            VatGroupID = (int)CurrentRow["VatGroupID"];
            TaxSystemID = (int)CurrentRow["TaxSystemID"];
            Note = CurrentRow["Note"].ToString();
            GroupID = (int)CurrentRow["GroupID"];
            Status = (int)CurrentRow["Status"];
        }
        /// <summary>
        /// Returns this object on success and null on failure. The ID set by the insert is then the
        /// one written into the new cached row.
        /// </summary>
        public Organization_v2 AddOrganization()
        {
            bool Result = InsertOrganizationBase();
            if (Result && bsDictionary != null)
            {                
                // AddNew gives a row that is still being edited. UpdateDataDictionary fills it and
                // then calls EndEdit to commit it to the list.
                DataRowView NewRow =(DataRowView)bsDictionary.AddNew();
                UpdateDataDictionary(NewRow);
            }
            return Result ? this : null;
        }        

        public Organization_v2 UpdateOrganization()
        {
            bool Result = UpdateOrganizationBase();
            if (Result && bsDictionary != null)
            {                
                // The row overwritten is whatever is current now, so the selection must still be
                // on the organization that was edited.
                DataRowView CurrentRow = (DataRowView)bsDictionary.Current; 
                UpdateDataDictionary(CurrentRow);
            }
            return Result ? this : null;
        }

        /// <summary>
        /// Changes only the database. The cached row's Status is left as it was until the data is
        /// reloaded or the row is rewritten.
        /// </summary>
        public bool UpdateStatus()
        {
            return UpdateStatusBase();
        }

        /// <summary>
        /// Removes the current cached row only after the database delete affected a row. A refused
        /// delete leaves the cache untouched.
        /// </summary>
        public bool RemoveOrganization()
        {
            bool Result = RemoveOrganizationBase();
            if (Result && bsDictionary != null) bsDictionary.RemoveCurrent();
            return Result;
        }

        /// <summary>
        /// Writes every property back, including ID, so a row from AddNew gets the database ID.
        /// EndEdit commits the edit before other bound views read the row.
        /// </summary>
        private void UpdateDataDictionary(DataRowView CurrentRow)
        {            
            CurrentRow["ID"] = ID;
            CurrentRow["Code"] = Code;
            CurrentRow["DisplayName"] = DisplayName;
            CurrentRow["PrintName"] = PrintName;
            CurrentRow["Address"] = Address;
            CurrentRow["AddressBusiness"] = AddressBusiness;
            CurrentRow["IdentityNumber"] = IdentityNumber;
            CurrentRow["TaxNumber"] = TaxNumber;
            CurrentRow["RegistrationNumber"] = RegistrationNumber;
            CurrentRow["UniqueCode"] = UniqueCode;
            CurrentRow["DirectorID"] = DirectorID;
            CurrentRow["AccountantID"] = AccountantID;
            CurrentRow["Phone"] = Phone;
            CurrentRow["Email"] = Email;
            CurrentRow["BankName"] = BankName;
            CurrentRow["BankCode"] = BankCode;
            CurrentRow["BankSWIFT"] = BankSWIFT;
            CurrentRow["BankAccount"] = BankAccount;
            CurrentRow["BankAccount2"] = BankAccount2;            
            CurrentRow["ClassifierCode"] = ClassifierCode;
            CurrentRow["PublicCode"] = PublicCode;
            CurrentRow["VatGroupID"] = VatGroupID;
            CurrentRow["TaxSystemID"] = TaxSystemID;
            CurrentRow["Note"] = Note;
            CurrentRow["GroupID"] = GroupID;
            CurrentRow["Status"] = Status;            
            bsDictionary.EndEdit();
        }

        /// <summary>
        /// The procedure is expected to return the new ID as a scalar. A null result converts to 0,
        /// so the method reports failure.
        /// </summary>
        private bool InsertOrganizationBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("sp_AddNewOrganization", conn)
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandTimeout = 120,
                    };
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@PrintName", PrintName);
                    cmd.Parameters.AddWithValue("@Address", Address);
                    cmd.Parameters.AddWithValue("@AddressBusiness", AddressBusiness);
                    cmd.Parameters.AddWithValue("@IdentityNumber", IdentityNumber);
                    cmd.Parameters.AddWithValue("@TaxNumber", TaxNumber);
                    cmd.Parameters.AddWithValue("@RegistrationNumber", RegistrationNumber);
                    cmd.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    cmd.Parameters.AddWithValue("@DirectorID", DirectorID);
                    cmd.Parameters.AddWithValue("@AccountantID", AccountantID);
                    cmd.Parameters.AddWithValue("@Phone", Phone);
                    cmd.Parameters.AddWithValue("@Email", Email);
                    cmd.Parameters.AddWithValue("@BankName", BankName);
                    cmd.Parameters.AddWithValue("@BankCode", BankCode);
                    cmd.Parameters.AddWithValue("@BankSWIFT", BankSWIFT);
                    cmd.Parameters.AddWithValue("@BankAccount", BankAccount);
                    cmd.Parameters.AddWithValue("@BankAccount2", BankAccount2);
                    cmd.Parameters.AddWithValue("@ClassifierCode", ClassifierCode);                    
                    cmd.Parameters.AddWithValue("@PublicCode", PublicCode);
                    cmd.Parameters.AddWithValue("@VatGroupID", VatGroupID);
                    cmd.Parameters.AddWithValue("@TaxSystemID", TaxSystemID);
                    cmd.Parameters.AddWithValue("@Note", Note);
                    cmd.Parameters.AddWithValue("@GroupID", GroupID);
                    cmd.Parameters.AddWithValue("@Status", Status);
                    // ID is overwritten even when the result is not positive. After a failed
                    // insert this object no longer holds its earlier ID.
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
        /// <summary>
        /// Sends every field keyed by ID and reports success only when the command reports at least
        /// one affected row.
        /// </summary>
        private bool UpdateOrganizationBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("sp_UpdateOrganization", conn)
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandTimeout = 120,
                    };
                    cmd.Parameters.AddWithValue("@ID", ID);
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@PrintName", PrintName);
                    cmd.Parameters.AddWithValue("@Address", Address);
                    cmd.Parameters.AddWithValue("@AddressBusiness", AddressBusiness);
                    cmd.Parameters.AddWithValue("@IdentityNumber", IdentityNumber);
                    cmd.Parameters.AddWithValue("@TaxNumber", TaxNumber);
                    cmd.Parameters.AddWithValue("@RegistrationNumber", RegistrationNumber);
                    cmd.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    cmd.Parameters.AddWithValue("@DirectorID", DirectorID);
                    cmd.Parameters.AddWithValue("@AccountantID", AccountantID);
                    cmd.Parameters.AddWithValue("@Phone", Phone);
                    cmd.Parameters.AddWithValue("@Email", Email);
                    cmd.Parameters.AddWithValue("@BankName", BankName);
                    cmd.Parameters.AddWithValue("@BankCode", BankCode);
                    cmd.Parameters.AddWithValue("@BankSWIFT", BankSWIFT);
                    cmd.Parameters.AddWithValue("@BankAccount", BankAccount);
                    cmd.Parameters.AddWithValue("@BankAccount2", BankAccount2);
                    cmd.Parameters.AddWithValue("@ClassifierCode", ClassifierCode);                    
                    cmd.Parameters.AddWithValue("@PublicCode", PublicCode);
                    cmd.Parameters.AddWithValue("@VatGroupID", VatGroupID);
                    cmd.Parameters.AddWithValue("@TaxSystemID", TaxSystemID);
                    cmd.Parameters.AddWithValue("@Note", Note);
                    cmd.Parameters.AddWithValue("@GroupID", GroupID);
                    cmd.Parameters.AddWithValue("@Status", Status);
                    int result = cmd.ExecuteNonQuery();
                    return result > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Sends plain SQL text rather than a stored procedure, and keeps the default command
        /// timeout instead of the 120 seconds used by the procedure calls.
        /// </summary>
        private bool UpdateStatusBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(
                        @"UPDATE [Organizations] SET [Status]= @Status WHERE [ID] = @ID", conn);                    
                    cmd.Parameters.AddWithValue("@Status", Status);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    int result = cmd.ExecuteNonQuery();
                    return result > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        /// <summary>
        /// The NOT IN subquery keeps the delete from running while any Objects row still points to
        /// this organization. In that case 0 rows are affected and the method returns false.
        /// </summary>
        private bool RemoveOrganizationBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(
                        @"DELETE FROM [Organizations] WHERE [ID] = @OrganizationID AND ID NOT IN (SELECT [OrganizationID] FROM [Objects])", conn);
                    cmd.Parameters.AddWithValue("OrganizationID", ID);
                    int result = cmd.ExecuteNonQuery();
                    return result > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        /// <summary>
        /// The DataSet must already contain a table named "Organizations". Without one, Clear
        /// dereferences null and throws NullReferenceException, which the SqlException handler does
        /// not catch.
        /// </summary>
        private bool GetOrganizationsBase(DataSet dsGlobalData)
        {
            try
            {
                // The table is cleared before connecting, so reloading replaces rows instead of
                // appending them. If the connection or fill then fails, the table is left empty.
                dsGlobalData.Tables["Organizations"].Clear();
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // The adapter's command type stays Text, and SQL Server runs a batch that is
                    // only a procedure name as a call to that procedure.
                    SqlDataAdapter ad = new SqlDataAdapter("sp_GetOrganizations", conn);
                    conn.Open();
                    ad.Fill(dsGlobalData.Tables["Organizations"]);
                }
                return true;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private string GetMaxCodeBase()
        {
            // "1" is the fallback returned when the query throws, and it may match a code that
            // already exists.
            string code = "1";
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {                    
                    conn.Open();
                    // Only codes that are entirely digits and shorter than 10 characters are
                    // counted, so the CAST cannot overflow: the largest counted code is
                    // 999,999,999, and adding one still fits in an int. For codes "7", "12" and
                    // "A5", the code "A5" is skipped and the result is "13". If no code qualifies,
                    // MAX is NULL and ISNULL gives 1.
                    SqlCommand cmd = new SqlCommand(@"SELECT ISNULL(MAX(CAST([Code] AS INT))+1,1) FROM [Organizations] WHERE IsNumeric([Code])=1 AND LEN([Code])<10 AND [Code] NOT LIKE '%[^0-9]%'", conn);
                    code = cmd.ExecuteScalar().ToString();
                }
                return code;
            }
            catch (SqlException ex)
            {
                // Logs the failure and hands back the fallback code instead of throwing.
                AppLogs.MessageLog(ex);
                return code;
            }
        }

    }
}
