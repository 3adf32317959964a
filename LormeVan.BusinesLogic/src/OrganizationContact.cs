/*
 * Maps rows of the OrganizationsContacts table to objects and runs their database reads and
 * writes. The static GetAll fills an organization's Contacts list once: it creates an empty list
 * first and queries only for a saved organization, so later calls reuse whatever the list already
 * holds. Add, Update and Remove each open their own connection from the shared ConnectionString
 * setting and run one parameterized statement. Each reports success as a bool, and any exception
 * inside is logged through AppLogs and returned as false. Update and Remove find the row by ID, so
 * they act only after Add or a load has set it.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using static LormeVan.BusinesLogic.CurrentSettings_v2;

namespace LormeVan.BusinesLogic
{
    public class OrganizationContact
    {
        #region Properties

        public int ID { get; set; }

        /// <summary>
        /// Written by Add and filled by GetAllBase, but UpdateBase leaves it out of its SET list,
        /// so an update never moves a contact to another organization.
        /// </summary>
        public int OrganizationID { get; set; }
        /// <summary>
        /// Each string property below keeps a non-null value, because the setter turns null into
        /// empty and the getter falls back to empty. The SQL parameters and the reflection in
        /// IsNullOrWhiteSpace therefore always get a string.
        /// </summary>
        private string name = string.Empty;
        public string Name
        {
            get { return this.name ?? string.Empty; }
            set { this.name = value ?? string.Empty; }
        }

        private string phone = string.Empty;
        public string Phone
        {
            get { return this.phone ?? string.Empty; }
            set { this.phone = value ?? string.Empty; }
        }
        private string email = string.Empty;
        public string Email
        {
            get { return this.email ?? string.Empty; }
            set { this.email = value ?? string.Empty; }
        }
        private string position = string.Empty;
        public string Position
        {
            get { return this.position ?? string.Empty; }
            set { this.position = value ?? string.Empty; }
        }
        private string note = string.Empty;
        public string Note
        {
            get { return this.note ?? string.Empty; }
            set { this.note = value ?? string.Empty; }
        }
        public ListChangedType? ChangedType { get; set; }

        /// <summary>
        /// Reflects over the public properties and returns false at the first string with visible
        /// text. Otherwise it appends only blank values, so the final check returns true. ID and
        /// OrganizationID are ints and are ignored, so a contact with ID 5 and all text empty still
        /// counts as blank.
        /// </summary>
        public bool IsNullOrWhiteSpace
        {
            get
            {
                var contactType = typeof(OrganizationContact);
                PropertyInfo[] properties = contactType.GetProperties();
                StringBuilder sb = new StringBuilder();
                foreach (var item in properties)
                {
                    if (item.PropertyType == typeof(string))
                    {
                        if (!string.IsNullOrWhiteSpace(item.GetValue(this)?.ToString()))
                        {
                            return false;
                        }
                        // Only blank values get here, and the string getters never return null, so
                        // ToString has a value to work on.
                        sb.Append(item.GetValue(this).ToString());
                    }
                }
                return string.IsNullOrWhiteSpace(sb.ToString());
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Loads contacts at most once per organization object, and a non-null Contacts list
        /// returns true untouched. A new organization (ID 0) gets an empty list and no query.
        /// Otherwise the call returns GetAllBase's result, which is false when no rows exist, yet
        /// Contacts is then an empty list rather than null.
        /// </summary>
        public static bool GetAll(Organization_v3 organization)
        {
            if (organization.Contacts != null)
            {
                return true;
            }
            // Assigned before the query so GetAllBase can append to it and a repeated call skips
            // loading even when this one fails.
            organization.Contacts = new BindingList<OrganizationContact>();
            if (organization.ID == 0)
            {
                return true;
            }
            return new OrganizationContact().GetAllBase(organization);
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
        /// Appends every contact row of the organization to the list that GetAll has already
        /// created.
        /// </summary>
        private bool GetAllBase(Organization_v3 organization)
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();

                    string cmd = "SELECT [ID], [OrganizationID], [Name], [Phone], [Email], [Position], [Note] " +
                        "FROM [OrganizationsContacts] " +
                        "WHERE [OrganizationID] = @OrganizationID";

                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("OrganizationID", organization.ID);
                    var reader = query.ExecuteReader();
                    // No matching rows returns false before any read, and the empty list set by
                    // GetAll stays in place.
                    if (!reader.HasRows)
                    {
                        return false;
                    }

                    // Ordinals are resolved once, before the loop, so each row is read by column
                    // index.
                    int idOrdinal = reader.GetOrdinal("ID");
                    int organizationIdOrdinal = reader.GetOrdinal("OrganizationID");
                    int nameOrdinal = reader.GetOrdinal("Name");
                    int phoneOrdinal = reader.GetOrdinal("Phone");
                    int emailOrdinal = reader.GetOrdinal("Email");
                    int positionOrdinal = reader.GetOrdinal("Position");
                    int noteOrdinal = reader.GetOrdinal("Note");
                    while (reader.Read())
                    {
                        // GetString throws on a database NULL. The catch then logs it and returns
                        // false, and the rows added before it stay in the list.
                        var contact = new OrganizationContact()
                        {
                            ID = reader.GetInt32(idOrdinal),
                            OrganizationID = reader.GetInt32(organizationIdOrdinal),
                            Name = reader.GetString(nameOrdinal),
                            Phone = reader.GetString(phoneOrdinal),
                            Email = reader.GetString(emailOrdinal),
                            Position = reader.GetString(positionOrdinal),
                            Note = reader.GetString(noteOrdinal),
                        };
                        organization.Contacts.Add(contact);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OrganizationContact.GetAllBase]");
                return false;
            }
        }
        /// <summary>
        /// Runs the INSERT and the identity SELECT as one batch on one connection, so
        /// SCOPE_IDENTITY yields the value generated by this insert, and ExecuteScalar returns it.
        /// </summary>
        private bool AddBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    string cmd = "INSERT INTO [OrganizationsContacts] ([OrganizationID], [Name], [Phone], [Email], [Position], [Note]) " +
                        "VALUES (@OrganizationID, @Name, @Phone, @Email, @Position, @Note); " +
                        "SELECT CAST(SCOPE_IDENTITY() AS int)";
                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("OrganizationID", OrganizationID);
                    query.Parameters.AddWithValue("Name", Name);
                    query.Parameters.AddWithValue("Phone", Phone);
                    query.Parameters.AddWithValue("Email", Email);
                    query.Parameters.AddWithValue("Position", Position);
                    query.Parameters.AddWithValue("Note", Note);
                    // The generated ID is read back, so a following Update or Remove on this
                    // object targets the new row.
                    var result = query.ExecuteScalar();
                    // When no identity comes back, ID keeps its previous value and the call
                    // reports false.
                    if (result == null || result == DBNull.Value)
                    {
                        return false;
                    }
                    // The CAST in the SQL makes the scalar a boxed int, so a direct unboxing cast
                    // works here.
                    ID = (int)result;
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OrganizationContact.AddBase]");
                return false;
            }
        }
        /// <summary>
        /// Writes the five text columns to the row with this ID. An ID of 0, or of a deleted row,
        /// matches nothing, so the call returns false.
        /// </summary>
        private bool UpdateBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();

                    string cmd = "UPDATE [OrganizationsContacts] " +
                        "SET [Name] = @Name, [Phone] = @Phone, [Email] = @Email, [Position] = @Position, [Note] = @Note " +
                        "WHERE [ID] = @ID";

                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("ID", ID);
                    query.Parameters.AddWithValue("Name", Name);
                    query.Parameters.AddWithValue("Phone", Phone);
                    query.Parameters.AddWithValue("Email", Email);
                    query.Parameters.AddWithValue("Position", Position);
                    query.Parameters.AddWithValue("Note", Note);
                    return query.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OrganizationContact.UpdateBase]");
                return false;
            }
        }
        /// <summary>
        /// True only when at least one row was deleted. The object keeps its ID and values
        /// afterwards.
        /// </summary>
        private bool RemoveBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    string cmd = "DELETE FROM [OrganizationsContacts] " +
                        "WHERE [ID] = @ID";
                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("ID", ID);

                    return query.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OrganizationContact.RemoveBase]");
                return false;
            }
        }
        #endregion
        #endregion
    }
}
