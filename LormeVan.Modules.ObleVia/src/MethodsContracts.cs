/*
 * Static helpers that read and write document types and documents in SQL Server. Each method opens
 * its own connection from CurrentSettings_v2.ConnectionString, runs one statement and disposes the
 * connection when its using block ends, so no state is shared between calls. Read methods return
 * either a DataTable filled by a SqlDataAdapter or a TeltaRexBindingList built row by row from a
 * SqlDataReader. ChangeTypes drives the type writers: it walks an edited DataTable, such as one
 * from GetDocTypes, and hands each added, modified or deleted row to AddDocTypes, UpdateDocTypes
 * or DeleteDocTypes, each of which reports success as a bool.
 */
using LormeVan.BusinesLogic;
using LormeVan.UI.Components;
using System;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.Modules.ObleVia
{
    public class MethodsContracts
    {
        /// <summary>
        /// Returns a one-column table with each distinct DocType value stored in Documents, as raw
        /// values not joined to DocumentsTypes names; only SqlException is caught and turned into a
        /// logged null, so any other exception type reaches the caller.
        /// </summary>
        public static DataTable GetUsedDocTypes()
        {
            try
            {
                DataTable dt = new DataTable("UsedDocTypes");

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string query = "SELECT DISTINCT [DocType] FROM [Documents]";
                    connection.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                    // A timeout of 0 removes the time limit, so a slow query waits instead of
                    // failing.
                    adapter.SelectCommand.CommandTimeout = 0;
                    // The table starts with no columns, so Fill builds them from the result
                    // schema.
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Fill accepts changes on the rows it loads by default, so every row starts Unchanged;
        /// later edits mark rows Added, Modified or Deleted, which is what ChangeTypes reads.
        /// </summary>
        public static DataTable GetDocTypes()
        {
            try
            {
                DataTable dt = new DataTable("DocumentsTypes");

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string query = "SELECT [ID], [Name] FROM [DocumentsTypes]";
                    connection.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                    adapter.SelectCommand.CommandTimeout = 0;
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Same query as GetDocTypes, but the rows become DocumentsTypes objects. Every exception
        /// is caught, so a NULL ID, which Convert.ToInt32 rejects, logs and returns null and drops
        /// the rows already read.
        /// </summary>
        public static TeltaRexBindingList<DocumentsTypes> GetDocTypesList()
        {
            try
            {
                TeltaRexBindingList<DocumentsTypes> dt = new TeltaRexBindingList<DocumentsTypes>();
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string query = "SELECT [ID], [Name] FROM [DocumentsTypes]";
                    connection.Open();

                    SqlCommand command = new SqlCommand(query, connection)
                    {
                        CommandTimeout = 0
                    };

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DocumentsTypes type = new DocumentsTypes
                            {
                                ID = Convert.ToInt32(reader["ID"]),
                                Name = reader["Name"].ToString()
                            };

                            dt.Add(type);
                        }
                    }
                    // No rows give an empty list; null only follows a caught exception.
                    return dt;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [MethodsContracts.GetDocTypesList()]");
                return null;
            }
        }

        /// <summary>
        /// Row results are not checked, so a failed row is only logged by the called method.
        /// Unchanged and Detached rows are skipped. Row states are not reset here, so passing the
        /// same table again resends the same rows; for example, an added row would be inserted
        /// twice.
        /// </summary>
        public static void ChangeTypes(DataTable dtTypes)
        {
            // Deleted rows stay in Rows until changes are accepted, which is why this loop still
            // reaches them.
            foreach (DataRow row in dtTypes.Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    // The row's own ID is not sent; the database assigns a new one.
                    AddDocTypes(row["Name"].ToString());
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    UpdateDocTypes(Convert.ToInt32(row["ID"]), row["Name"].ToString());
                }
                else if (row.RowState == DataRowState.Deleted)
                {
                    // Current values of a deleted row cannot be read, so the ID comes from the
                    // Original version.
                    DeleteDocTypes(Convert.ToInt32(row["ID", DataRowVersion.Original]));
                }
            }
        }

        /// <summary>
        /// Returns true when at least one row matched the ID; an unknown ID gives false with no
        /// exception and nothing logged.
        /// </summary>
        public static bool UpdateDocTypes(int id, string name)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string query = "UPDATE [DocumentsTypes] SET [Name] = @Name WHERE [ID] = @ID";

                    connection.Open();

                    SqlCommand command = new SqlCommand(query, connection);
                    command.Parameters.AddWithValue("@Name", name);
                    command.Parameters.AddWithValue("@ID", id);

                    int rowsAffected = command.ExecuteNonQuery();
                    // With a unique ID this is 1 on a match and 0 otherwise.
                    return rowsAffected > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [MethodsContracts.UpdateDocTypes()]");
                return false;
            }
        }

        /// <summary>
        /// False covers both a missing ID and a logged exception, so callers cannot tell them
        /// apart.
        /// </summary>
        public static bool DeleteDocTypes(int id)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string query = "DELETE FROM [DocumentsTypes] WHERE [ID] = @ID";

                    connection.Open();

                    SqlCommand command = new SqlCommand(query, connection);
                    command.Parameters.AddWithValue("@ID", id);

                    int rowsAffected = command.ExecuteNonQuery();
                    return rowsAffected > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [MethodsContracts.DeleteDocTypes()]");
                return false;
            }
        }

        public static bool AddDocTypes(string name)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Two statements in one batch: the insert, then SCOPE_IDENTITY(), which yields
                    // the identity value created in this scope, so ExecuteScalar returns the new
                    // ID rather than a row count.
                    string query = "INSERT INTO [DocumentsTypes] (Name) VALUES (@Name) SELECT SCOPE_IDENTITY()";

                    connection.Open();

                    SqlCommand command = new SqlCommand(query, connection);
                    command.Parameters.AddWithValue("@Name", name);

                    // The variable holds the new ID despite its name; for example, new ID 15 gives
                    // true, and an identity of 0 or below would report false.
                    int rowsAffected = Convert.ToInt32(command.ExecuteScalar());
                    return rowsAffected > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [MethodsContracts.AddDocTypes()]");
                return false;
            }
        }

        /// <summary>
        /// Inserts one document and reports success the same way as AddDocTypes; the new ID is read
        /// only for that check and not returned.
        /// </summary>
        public static bool AddDoc(Documents doc)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string query = "INSERT INTO Documents  " +
                        " ([DocType], [DocNumber], [CreatedUserID], [PartnerID], [OrganizationID], [DocCreatedDate], [DocStartDate], [DocEndDate]) " +
                        " VALUES (@DocType, @DocNumber, @CreatedUserID, @PartnerID, @OrganizationID, @DocCreatedDate, @DocStartDate, @DocEndDate) SELECT SCOPE_IDENTITY()";

                    connection.Open();

                    SqlCommand command = new SqlCommand(query, connection);
                    // Property values are passed through unchanged and AddWithValue infers each
                    // SQL type from the .NET value.
                    command.Parameters.AddWithValue("@DocType", doc.DocType);
                    command.Parameters.AddWithValue("@DocNumber", doc.DocNumber);
                    command.Parameters.AddWithValue("@CreatedUserID", doc.CreatedUserID);
                    command.Parameters.AddWithValue("@PartnerID", doc.PartnerID);
                    command.Parameters.AddWithValue("@OrganizationID", doc.OrganizationID);
                    command.Parameters.AddWithValue("@DocCreatedDate", doc.DocCreatedDate);
                    command.Parameters.AddWithValue("@DocStartDate", doc.DocStartDate);
                    command.Parameters.AddWithValue("@DocEndDate", doc.DocEndDate);

                    int rowsAffected = Convert.ToInt32(command.ExecuteScalar());
                    return rowsAffected > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [MethodsContracts.AddDoc()]");
                return false;
            }
        }

        /// <summary>
        /// Returns all documents whose PartnerID equals the argument. A partner with no documents
        /// gets an empty list, while null means an exception was caught and logged.
        /// </summary>
        public static TeltaRexBindingList<Documents> GetListDocs(int partnerID)
        {
            try
            {
                TeltaRexBindingList<Documents> dt = new TeltaRexBindingList<Documents>();
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string query = "SELECT [ID] , [DocType] , [DocNumber] , [CreatedUserID] , [PartnerID] , [OrganizationID] , [DocCreatedDate] , [DocStartDate] , [DocEndDate] " +
                        " FROM Documents WHERE PartnerID = @partnerID";
                    connection.Open();

                    SqlCommand command = new SqlCommand(query, connection)
                    {
                        CommandTimeout = 0
                    };

                    // The parameter name must match @partnerID in the query text.
                    command.Parameters.AddWithValue("@partnerID", partnerID);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Convert.ToInt32 and Convert.ToDateTime reject a NULL column, so one
                            // document with a NULL date or ID field makes the whole call log and
                            // return null.
                            Documents type = new Documents
                            {
                                CreatedUserID = Convert.ToInt32(reader["CreatedUserID"]),
                                DocType = Convert.ToInt32(reader["DocType"]),
                                DocNumber = reader["DocNumber"].ToString(),
                                OrganizationID = Convert.ToInt32(reader["OrganizationID"]),
                                PartnerID = Convert.ToInt32(reader["PartnerID"]),
                                DocCreatedDate = Convert.ToDateTime(reader["DocCreatedDate"]),
                                DocEndDate = Convert.ToDateTime(reader["DocEndDate"]),
                                DocStartDate = Convert.ToDateTime(reader["DocStartDate"]),
                            };

                            dt.Add(type);
                        }
                    }
                    // Rows arrive in whatever order the server returns them, since the query has
                    // no ORDER BY.
                    return dt;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [MethodsContracts.GetListDocs()]");
                return null;
            }
        }
    }
}
