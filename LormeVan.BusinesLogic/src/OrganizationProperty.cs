/*
 * Maps rows of OrganizationsProperties, each a code and name pair with a numeric TypeID attached
 * to an organization, and runs their database reads and writes. GetAll fills an organization's
 * Properties list at most once. Add, Update and Remove each use a fresh connection from the shared
 * ConnectionString with one parameterized statement. Any exception inside is logged through
 * AppLogs and returned as false, and the bool result is the only signal callers get.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Dapper;
using System.Linq;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using System.ComponentModel;
using System.Reflection;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Дополнительные свойства организации
    /// </summary>
    public class OrganizationProperty
    {
        #region Properties

        public int ID { get; set; }

        public int OrganizationID { get; set; }
        /// <summary>
        /// Code and Name never hold null: a null assignment becomes an empty string, so the
        /// getters, the SQL parameters and IsNullOrWhiteSpace always see a string.
        /// </summary>
        private string code = string.Empty;
        /// <summary>
        /// Код значения свойства
        /// </summary>
        public string Code
        {
            get { return this.code ?? string.Empty; }
            set { this.code = value ?? string.Empty; }
        }
        private string name = string.Empty;
        /// <summary>
        /// Наименование значения свойства
        /// </summary>
        public string Name
        {
            get { return this.name ?? string.Empty; }
            set { this.name = value ?? string.Empty; }
        }
        /// <summary>
        /// New objects start with TypeID 1 unless it is set. GetAllBase overwrites it with the
        /// stored value.
        /// </summary>
        public int TypeID { get; set; } = 1;

        public ListChangedType? ChangedType { get; set; }

        /// <summary>
        /// Code and Name are the only string properties here, so this is true exactly when both are
        /// blank. For example, Code "  " with Name "" gives true, while ID, OrganizationID and
        /// TypeID play no part.
        /// </summary>
        public bool IsNullOrWhiteSpace
        {
            get
            {
                var partnersDocuments = typeof(OrganizationProperty);
                PropertyInfo[] properties = partnersDocuments.GetProperties();
                StringBuilder sb = new StringBuilder();
                foreach (var item in properties)
                {
                    if (item.PropertyType == typeof(string))
                    {
                        if (!string.IsNullOrWhiteSpace(item.GetValue(this)?.ToString()))
                        {
                            return false;
                        }
                        sb.Append(item.GetValue(this).ToString());
                    }
                }
                return string.IsNullOrWhiteSpace(sb.ToString());
            }
        }

        #endregion

        #region Constructor

        #endregion

        #region Methods

        /// <summary>
        /// A non-null Properties list returns true without reloading. An organization with ID 0
        /// gets an empty list and no query. Otherwise the call returns GetAllBase's result, which
        /// is false when no rows are stored even though the list is then set.
        /// </summary>
        public static bool GetAll(Organization_v3 organization)
        {
            if (organization.Properties != null)
            {
                return true;
            }
            // Set before querying so GetAllBase has a list to append to and a second call will not
            // query again.
            organization.Properties = new BindingList<OrganizationProperty>();
            if (organization.ID == 0)
            {
                return true;
            }
            return new OrganizationProperty().GetAllBase(organization);
        }

        public bool Add()
        {
            return AddBase();
        }
        public bool Update()
        {
            return UpdateBase();
        }
        public bool Remove()
        {
            return RemoveBase();
        }

        #region Internal methods

        /// <summary>
        /// Appends each stored property of the organization to the list created by GetAll.
        /// </summary>
        private bool GetAllBase(Organization_v3 organization)
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();

                    string cmd = "SELECT [ID], [Code], [Name], [OrganizationID], [TypeID] " +
                        $"FROM [OrganizationsProperties] " +
                        "WHERE [OrganizationID] = @OrganizationID";

                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("OrganizationID", organization.ID);
                    var readerCommand = query.ExecuteReader();
                    // An organization with no rows returns false here, and its list stays empty.
                    if (!readerCommand.HasRows)
                    {
                        return false;
                    }

                    // Ordinals are looked up once so the loop reads each row by index.
                    int IDOrdinal = readerCommand.GetOrdinal("ID");
                    int OrganizationIDOrdinal = readerCommand.GetOrdinal("OrganizationID");
                    int CodeOrdinal = readerCommand.GetOrdinal("Code");
                    int NameOrdinal = readerCommand.GetOrdinal("Name");
                    int TypeIDOrdinal = readerCommand.GetOrdinal("TypeID");
                    while (readerCommand.Read())
                    {
                        // A NULL in Code or Name makes GetString throw. The catch logs it and
                        // returns false, and rows added earlier stay in the list.
                        var item = new OrganizationProperty()
                        {
                            ID = readerCommand.GetInt32(IDOrdinal),
                            OrganizationID = readerCommand.GetInt32(OrganizationIDOrdinal),
                            Code = readerCommand.GetString(CodeOrdinal),
                            Name = readerCommand.GetString(NameOrdinal),
                            TypeID = readerCommand.GetInt32(TypeIDOrdinal),
                        };
                        organization.Properties.Add(item);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OrganizationProperty.GetAllBase]");
                return false;
            }
        }
        /// <summary>
        /// The INSERT and the SCOPE_IDENTITY SELECT run as one batch, so the value returned belongs
        /// to this insert. The CAST makes it an int before Convert.ToInt32 stores it.
        /// </summary>
        private bool AddBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    string cmd = "INSERT INTO [OrganizationsProperties] ([Code], [Name], [OrganizationID], [TypeID]) " +
                        $"VALUES (@Code, @Name, @OrganizationID, @TypeID); " +
                        "SELECT CAST(SCOPE_IDENTITY() AS int)";
                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("Code", Code);
                    query.Parameters.AddWithValue("Name", Name);
                    query.Parameters.AddWithValue("OrganizationID", OrganizationID);
                    query.Parameters.AddWithValue("TypeID", TypeID);
                    // True when a row was inserted. The new identity value is read back into ID.
                    var newId = query.ExecuteScalar();
                    // With no identity value returned, ID is left unchanged and the method reports
                    // false.
                    if (newId == null || newId == DBNull.Value)
                    {
                        return false;
                    }
                    ID = Convert.ToInt32(newId);
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [PartnerProperty.AddBase]");
                return false;
            }
        }
        /// <summary>
        /// Updates Code, Name and TypeID for the row with this ID. OrganizationID is not in the SET
        /// list, so a property stays with its organization, and an ID of 0 matches no row, giving
        /// false.
        /// </summary>
        private bool UpdateBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();

                    string cmd = "UPDATE [OrganizationsProperties] " +
                        "SET [Code] = @Code, [Name] = @Name, [TypeID] = @TypeID " +
                        $"WHERE [ID] = @ID";

                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("ID", ID);
                    query.Parameters.AddWithValue("Code", Code);
                    query.Parameters.AddWithValue("Name", Name);
                    query.Parameters.AddWithValue("TypeID", TypeID);
                    return query.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OrganizationProperty.UpdateBase]");
                return false;
            }
        }
        /// <summary>
        /// True only when a row with this ID was deleted. The in-memory object keeps its ID and
        /// values.
        /// </summary>
        private bool RemoveBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    string cmd = "DELETE FROM [OrganizationsProperties] " +
                        $"WHERE [ID] = @ID";
                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("ID", ID);

                    return query.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OrganizationProperty.RemoveBase]");
                return false;
            }
        }
        #endregion 
        #endregion
    }
}
