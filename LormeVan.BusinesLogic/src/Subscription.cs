/*
 * Reads and writes rows of dbo.Subscriptions and records lifecycle events through
 * SubscriptionHistory. Find pulls a document number out of fixed positions in a search string and
 * loads the matching row into the instance. Add gets the next per-object document number, inserts
 * the row, and then writes a Created history entry. Quantity updates address the row by ID, while
 * status updates address it by object, document number and partner. Each call opens its own
 * connection, and errors are logged and returned as false (or 0), so no transaction covers a row
 * change and its history entry.
 */
using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Holds one subscription row as plain foreign-key IDs rather than loaded objects; Find
    /// overwrites every field from the database, and the update methods write back only the fields
    /// they name.
    /// </summary>
    public class Subscription
    {
        public int ID { get; set; }
        public int DocNumber { get; set; }
        public int ObjectID { get; set; }
        public int GoodID { get; set; }
        public int PartnerID { get; set; }
        public int EmployeeID { get; set; }
        public int RoomID { get; set; }
        /// <summary>
        /// A new subscription defaults to one unit, starting at midnight today and ending at
        /// midnight seven days later.
        /// </summary>
        public int Quantity { get; set; } = 1;
        public DateTime StartDate { get; set; } = DateTime.Today;
        public DateTime EndDate { get; set; } = DateTime.Today.AddDays(7);
        public string Note { get; set; } = string.Empty;
        /// <summary>
        /// UpdateStatus reads this byte as ESubscriptionStatus, so a value with no matching case
        /// still updates the row but writes no history.
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// The search text must be at least 13 characters; characters 5 to 11 hold the document
        /// number. A non-numeric slice parses to 0 and is looked up as document 0.
        /// </summary>
        public bool Find(string textSearch, int objectId)
        {
            // A null textSearch throws NullReferenceException here, which is not caught.
            if (textSearch.Length < 13) return false;

            // Substring(5, 7) takes indices 5 through 11: for "ABCDE0000123XY" the slice is
            // "0000123", which parses to 123; the boolean result of TryParse is ignored.
            int.TryParse(textSearch.Substring(5, 7), out int noteDocNumber);

            // The result is whatever GetBase reports, and on a match every field of this instance
            // is replaced.
            return GetBase(noteDocNumber, objectId);
        }

        public bool Add()
        {           
            // The number is the next after the current maximum for ObjectID, so ObjectID must be
            // set first; 0 means the lookup failed.
            DocNumber = GetDocNumber();
            
            if (DocNumber == 0) return false;

            // InsertBase sets ID from the new identity, and the history entry below needs that ID,
            // so the insert must come first.
            if (!InsertBase()) return false;
            
            // The history row is written separately; its failure does not make Add return false.
            SubscriptionHistory.Add(ID, ESubscriptionHistoryStatus.Created);

            return true;
        }

        public bool UpdateQuantity()
        {
            // The update is matched by ID alone, so ID must already come from Add or Find; a
            // missing row gives false.
            return UpdateQuantityBase();
        }
        
        /// <summary>
        /// Only Available, Revoked and Lost write history; Lost is recorded as Revoked. Other
        /// statuses change the row silently.
        /// </summary>
        public bool UpdateStatus()
        {
            // History is written only after the row update reports at least one affected row, so a
            // status change that matched nothing leaves no history entry.
            if (!UpdateStatusBase()) return false;

            switch ((ESubscriptionStatus)Status)
            {
                case ESubscriptionStatus.Available:
                    SubscriptionHistory.Add(ID, ESubscriptionHistoryStatus.Activated);
                    break;

                case ESubscriptionStatus.Revoked:
                case ESubscriptionStatus.Lost:
                    SubscriptionHistory.Add(ID, ESubscriptionHistoryStatus.Revoked);
                    break;

                default:
                    break;
            }

            return true;
        }

        private bool GetBase(int docNumber, int objectId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // TOP 1 without ORDER BY means that, if an object has two rows with the same
                    // document number, which one is returned is unspecified.
                    SqlCommand command = new SqlCommand("SELECT TOP 1 [ID], [DocNumber], [ObjectID], [GoodID], [PartnerID], [EmployeeID], [RoomID], [Quantity], [StartDate], [EndDate], [Note], [Status] FROM [dbo].[Subscriptions] WHERE [ObjectID] = @ObjectID AND [DocNumber] = @DocNumber", connection);
                    command.Parameters.AddWithValue("@ObjectID", objectId);
                    command.Parameters.AddWithValue("@DocNumber", docNumber);

                    SqlDataReader reader = command.ExecuteReader();

                    // Returns false when no subscription matches; the object's fields are then
                    // left unchanged.
                    if (!reader.HasRows) return false;

                    // Ordinals are resolved once, before reading, so the loop indexes by position
                    // instead of looking up names on each row.
                    int id = reader.GetOrdinal("ID");
                    int _docNumber = reader.GetOrdinal("DocNumber");
                    int _objectId = reader.GetOrdinal("ObjectID");
                    int goodId = reader.GetOrdinal("GoodID");
                    int partnerID = reader.GetOrdinal("PartnerID");
                    int employeeID = reader.GetOrdinal("EmployeeID");
                    int roomID = reader.GetOrdinal("RoomID");
                    int quantity = reader.GetOrdinal("Quantity");
                    int startDate = reader.GetOrdinal("StartDate");
                    int endDate = reader.GetOrdinal("EndDate");
                    int note = reader.GetOrdinal("Note");
                    int status = reader.GetOrdinal("Status");

                    // With TOP 1 the loop runs at most once.
                    while (reader.Read())
                    {
                        // A NULL in any column makes its typed getter throw; the catch then
                        // returns false, but fields assigned before the failing column keep their
                        // new values.
                        ID = reader.GetInt32(id);
                        DocNumber = reader.GetInt32(_docNumber);
                        ObjectID = reader.GetInt32(_objectId);
                        GoodID = reader.GetInt32(goodId);
                        PartnerID = reader.GetInt32(partnerID);
                        EmployeeID = reader.GetInt32(employeeID);
                        RoomID = reader.GetInt32(roomID);
                        Quantity = reader.GetInt32(quantity);
                        StartDate = reader.GetDateTime(startDate);
                        EndDate = reader.GetDateTime(endDate);
                        Note = reader.GetString(note);
                        Status = reader.GetByte(status);
                    }

                    // This is reached only when HasRows was true, so true here means one row was
                    // copied into the instance.
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Subscription.GetBase]");

                return false;
            }
        }

        /// <summary>
        /// Uses the instance's ObjectID rather than a parameter; for an object whose highest number
        /// is 41, this returns 42.
        /// </summary>
        public int GetDocNumber()
        {
            int docNumber = 0;

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // ISNULL makes the first subscription of an object number 1 (0 + 1).
                    string queryText = "SELECT ISNULL(MAX([DocNumber]), 0) FROM [dbo].[Subscriptions]" +
                                       " WHERE [ObjectID] = @ObjectID";

                    SqlCommand command = new SqlCommand(queryText, connection);
                    command.Parameters.AddWithValue("@ObjectID", ObjectID);

                    // The direct cast requires the scalar to be a boxed int, which requires the
                    // DocNumber column to be int.
                    docNumber = (int)command.ExecuteScalar();
                    return docNumber + 1;
                }
            }
            catch (Exception ex)
            {
                // The log tag names only the class, unlike the other methods, which include the
                // method name.
                AppLogs.MessageLog(ex, "Method [Subscription]");

                // On failure docNumber is still 0 unless the cast failed after the query, so the
                // caller treats 0 as an error.
                return docNumber;
            }
        }

        private bool InsertBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // The batch inserts the row and then selects SCOPE_IDENTITY(), so
                    // ExecuteScalar returns the new identity from this same command.
                    string queryText = "INSERT INTO [dbo].[Subscriptions] ([DocNumber], [ObjectID], [GoodID], [PartnerID], [EmployeeID], [RoomID], [Quantity], [StartDate], [EndDate], [Note], [Status]) VALUES (@DocNumber, @ObjectID, @GoodID, @PartnerID, @EmployeeID, @RoomID, @Quantity, @StartDate, @EndDate, @Note, @Status)" +
                                        " SELECT SCOPE_IDENTITY()";

                    SqlCommand command = new SqlCommand(queryText, connection);

                    command.Parameters.AddWithValue("@DocNumber", DocNumber);
                    command.Parameters.AddWithValue("@ObjectID", ObjectID);
                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("@PartnerID", PartnerID);
                    command.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                    command.Parameters.AddWithValue("@RoomID", RoomID);
                    command.Parameters.AddWithValue("@Quantity", Quantity);
                    command.Parameters.AddWithValue("@StartDate", StartDate);
                    command.Parameters.AddWithValue("@EndDate", EndDate);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@Status", Status);

                    // SCOPE_IDENTITY() comes back as a numeric value, which Convert.ToInt32 turns
                    // into an int; ID > 0 is the success test.
                    ID = Convert.ToInt32(command.ExecuteScalar());

                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Subscription.InsertBase]");

                return false;
            }
        }

        private bool UpdateQuantityBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Only Quantity is written; other changed fields on the instance are not
                    // saved.
                    string queryText = "UPDATE [dbo].[Subscriptions] SET [Quantity] = @Quantity WHERE [ID] = @ID";

                    SqlCommand command = new SqlCommand(queryText, connection);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.Parameters.AddWithValue("@Quantity", Quantity);

                    // A zero row count, for example when ID is still 0 on an unsaved instance,
                    // reports failure.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Subscription.UpdateQuantityBase]");

                return false;
            }
        }
        
        private bool UpdateStatusBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // The row is addressed by object, document number and partner rather than ID,
                    // so PartnerID must match the stored value.
                    string queryText = "UPDATE [dbo].[Subscriptions] SET [Status] = @Status WHERE [ObjectID] = @ObjectID AND DocNumber = @DocNumber AND PartnerID = @PartnerID";

                    SqlCommand command = new SqlCommand(queryText, connection);
                    command.Parameters.AddWithValue("@DocNumber", DocNumber);
                    command.Parameters.AddWithValue("@ObjectID", ObjectID);
                    command.Parameters.AddWithValue("@PartnerID", PartnerID);
                    command.Parameters.AddWithValue("@Status", Status);

                    // More than one affected row also counts as success, since the filter is not
                    // unique by ID.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Subscription.UpdateStatusBase]");

                return false;
            }
        }
    }
}
