/*
 * Maps one row of the PartnersContacts table and loads, inserts, updates and deletes such rows
 * with SqlClient, using the shared ConnectionString. GetAll fills a partner's Contacts list at
 * most once and hands the read to the private GetAllBase, while Add, Update and Remove act on the
 * single object through their private counterparts. Each database method opens its own connection,
 * logs any exception through AppLogs and reports the outcome only as a bool. ID links the calls:
 * AddBase sets it from the new row, and UpdateBase and RemoveBase find their row by it.
 */
using Dapper;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using static LormeVan.BusinesLogic.CurrentSettings_v2;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// A contact person of a partner, stored in the PartnersContacts table.
    /// </summary>
    public class PartnerContact
    {
        #region Properties

        /// <summary>
        /// Stays 0 until AddBase reads back the new identity, so Update or Remove on an unsaved
        /// contact match no row and return false.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Written to the table only by AddBase; the UPDATE leaves it out, so changing it later has
        /// no effect on the stored row.
        /// </summary>
        public int PartnerID { get; set; }
        private string name = string.Empty;
        public string Name
        {
            get { return this.name ?? string.Empty; }
            // Null is stored as an empty string in every text field.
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
        /// <summary>
        /// Nullable: null means no pending change.
        /// </summary>
        public ListChangedType? ChangedType { get; set; }

        /// <summary>
        /// True only when Name, Phone, Email, Position and Note are all blank.
        /// </summary>
        public bool IsNullOrWhiteSpace
        {
            // Reflection finds the string properties at run time, so a new public string property
            // added to the class joins the check without editing this getter.
            get
            {
                // ID, PartnerID, ChangedType and this bool property are not strings and are
                // skipped, so a contact with ID 5 but all text blank still gives true.
                var partnersDocuments = typeof(PartnerContact);
                PropertyInfo[] properties = partnersDocuments.GetProperties();
                StringBuilder sb = new StringBuilder();
                foreach (var item in properties)
                {
                    if (item.PropertyType == typeof(string))
                    {
                        // Returns false on the first string field with visible text.
                        if (!string.IsNullOrWhiteSpace(item.GetValue(this)?.ToString()))
                        {
                            return false;
                        }
                        // The getters never return null, so ToString here always has an object to
                        // work on.
                        sb.Append(item.GetValue(this).ToString());
                    }
                }
                // Only blank values reach the builder, so this only restates the loop result.
                return string.IsNullOrWhiteSpace(sb.ToString());
            }
        }
        #endregion

        #region Constructor

        #endregion

        #region Methods

        /// <summary>
        /// Fills partner.Contacts once; a non-null list is returned as already loaded.
        /// </summary>
        public static bool GetAll(Partner_v3 partner)
        {
            // An existing list counts as loaded even when it is empty, so a second call does no
            // query.
            if (partner.Contacts != null)
            {
                return true;
            }
            // Created before the ID check, so a partner with ID 0 gets an empty list and true.
            partner.Contacts = new BindingList<PartnerContact>();
            if (partner.ID == 0)
            {
                return true;
            }
            // The new instance only gives access to the private loader; its own fields are not
            // used.
            return new PartnerContact().GetAllBase(partner);
        }

        /// <summary>
        /// These wrappers do not look at ChangedType; the caller decides which one to run.
        /// </summary>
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
        /// Expects partner.Contacts to be non-null and appends to it, which GetAll ensures before
        /// calling.
        /// </summary>
        private bool GetAllBase(Partner_v3 partner)
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();

                    string cmd = "SELECT [ID], [PartnerID], [Name], [Phone], [Email], [Position], [Note] " +
                        $"FROM [PartnersContacts] " +
                        "WHERE [PartnerID] = @PartnerID";

                    var query = new SqlCommand(cmd, connection);
                    // The @ prefix is accepted by SqlClient, so this matches the @PartnerID
                    // placeholder in the query.
                    query.Parameters.AddWithValue("@PartnerID", partner.ID);
                    var readerCommand = query.ExecuteReader();
                    // A partner with no contacts yields false, the same result as a load error.
                    if (!readerCommand.HasRows)
                    {
                        return false;
                    }

                    // Ordinals are looked up once by name, so the loop does not rely on the column
                    // order of the SELECT.
                    int IDOrdinal = readerCommand.GetOrdinal("ID");
                    int PartnerIDOrdinal = readerCommand.GetOrdinal("PartnerID");
                    int NameOrdinal = readerCommand.GetOrdinal("Name");
                    int PhoneOrdinal = readerCommand.GetOrdinal("Phone");
                    int EmailOrdinal = readerCommand.GetOrdinal("Email");
                    int PositionOrdinal = readerCommand.GetOrdinal("Position");
                    int NoteOrdinal = readerCommand.GetOrdinal("Note");
                    while (readerCommand.Read())
                    {
                        // A NULL in any text column makes GetString throw; the catch then logs and
                        // returns false, and the contacts already added stay in the list.
                        var item = new PartnerContact()
                        {
                            ID = readerCommand.GetInt32(IDOrdinal),
                            PartnerID = readerCommand.GetInt32(PartnerIDOrdinal),
                            Name = readerCommand.GetString(NameOrdinal),
                            Phone = readerCommand.GetString(PhoneOrdinal),
                            Email = readerCommand.GetString(EmailOrdinal),
                            Position = readerCommand.GetString(PositionOrdinal),
                            Note = readerCommand.GetString(NoteOrdinal),
                        };
                        partner.Contacts.Add(item);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                // A logged error and an empty result both return false, so the caller cannot tell
                // them apart from the value alone.
                AppLogs.MessageLog(e, "Method [PartnerContact.GetAllBase]");
                return false;
            }
        }
        private bool AddBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    // The INSERT and SELECT SCOPE_IDENTITY() run as one batch on one connection,
                    // so the identity returned belongs to this insert and not to rows added by
                    // other sessions.
                    string cmd = "INSERT INTO [PartnersContacts] ([PartnerID], [Name], [Phone], [Email], [Position], [Note]) " +
                        $"VALUES (@PartnerID, @Name, @Phone, @Email, @Position, @Note) SELECT SCOPE_IDENTITY()";
                    // Parameters are bound by name, so their order below need not follow the
                    // column list.
                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("PartnerID", PartnerID);
                    query.Parameters.AddWithValue("Name", Name);
                    query.Parameters.AddWithValue("Phone", Phone);
                    query.Parameters.AddWithValue("Email", Email);
                    query.Parameters.AddWithValue("Position", Position);
                    query.Parameters.AddWithValue("Note", Note);
                    // The inserted row's ID is read back into this object.
                    ID = Convert.ToInt32(query.ExecuteScalar());
                    // SCOPE_IDENTITY returns a decimal, which Convert.ToInt32 turns into an int,
                    // for example 42 into 42; a null scalar converts to 0 and makes this return
                    // false.
                    return ID > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [PartnerContact.AddBase]");
                return false;
            }
        }
        private bool UpdateBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    // The connection is opened before the command is built, so a connection
                    // failure is caught and logged like a query failure.
                    connection.Open();

                    // PartnerID is not changed by an update.
                    string cmd = "UPDATE [PartnersContacts] " +
                        "SET [Name] = @Name, [Phone] = @Phone, [Email] = @Email, [Position] = @Position, [Note] = @Note " +
                        $"WHERE [ID] = @ID";

                    var query = new SqlCommand(cmd, connection);
                    // The WHERE clause uses only ID, so the contact's current PartnerID is not
                    // checked.
                    query.Parameters.AddWithValue("ID", ID);
                    query.Parameters.AddWithValue("Name", Name);
                    query.Parameters.AddWithValue("Phone", Phone);
                    query.Parameters.AddWithValue("Email", Email);
                    query.Parameters.AddWithValue("Position", Position);
                    query.Parameters.AddWithValue("Note", Note);
                    // False if no row has this ID.
                    return query.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [PartnerContact.UpdateBase]");
                return false;
            }
        }
        private bool RemoveBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    // Removes at most the one row with this ID; the object itself and its ID are
                    // left unchanged.
                    string cmd = "DELETE FROM [PartnersContacts] " +
                        $"WHERE [ID] = @ID";
                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("ID", ID);

                    // False if nothing was deleted or an error was logged.
                    return query.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [PartnerContact.RemoveBase]");
                return false;
            }
        }
        #endregion 
        #endregion
    }
}
