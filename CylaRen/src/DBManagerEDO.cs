/*
 * Reads and writes rows of the EdoDocs table using the connection string held in
 * CurrentSettings_v2. GetDocsBase uses Dapper to load every row for one object ID and wraps the
 * rows in a binding list. AddUpdateDoc writes a document's status and operation number, updating
 * the row when its DocID exists and inserting it otherwise. Each method logs failures through
 * AppLogs; GetDocsBase catches every exception and AddUpdateDoc catches only SqlException.
 */
using LormeVan.BusinesLogic;
using CylaRen.Models;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CylaRen
{
    public static class DBManagerEDO
    {
        /// <summary>
        /// Returns null rather than an empty list when the connection or query fails, so callers
        /// must check for null; a query with no matching rows gives an empty list.
        /// </summary>
        public static TeltaRexBindingList<DataBaseDocs> GetDocsBase(int objectID)
        {
            string sql = "Select ID, DocID, ObjectID, OperNumber, StatusInt From EdoDocs Where ObjectID = @ObjectID";
            try
            {
                using (IDbConnection db = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Dapper maps the selected columns onto DataBaseDocs properties by name.
                    IEnumerable<DataBaseDocs> records = db.Query<DataBaseDocs>(sql, new { ObjectID = objectID});
                    return new TeltaRexBindingList<DataBaseDocs>(records.ToList());
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DBManagerEDO.GetDocsBase]");
                return null;
            }
        }
        public static void AddUpdateDoc(int DocId, int StatusInt, int BaseDocNumber)
        {
            string cs = CurrentSettings_v2.ConnectionString;
            SqlConnection conn = new SqlConnection(cs);
            using (conn = new SqlConnection(cs))
            {
                conn.Open();

                SqlCommand command = conn.CreateCommand();
                try
                {
                    // One batch chooses between update and insert: if any row has this DocID,
                    // every such row gets the new values; otherwise one row is inserted. ObjectID
                    // is used only on insert, so an existing row keeps its object.
                    command.CommandText = "if (Select count(*) from edodocs where docid = @DocId)>0" +
    "    Update edodocs set" +
    "    opernumber = @BaseDocNumber, statusint = @StatusInt where docid = @DocId" +
    "    else Insert Into EdoDocs(DocID, opernumber, ObjectID, statusint)" +
    "                values(@DocId, @BaseDocNumber,  @ObjectID, @StatusInt)";
                    command.Parameters.AddWithValue("@BaseDocNumber", BaseDocNumber);
                    command.Parameters.AddWithValue("@StatusInt", StatusInt);
                    command.Parameters.AddWithValue("@DocId", DocId);
                    // ObjectID comes from global settings rather than a parameter, so EDOObject
                    // must be set before this is called.
                    command.Parameters.AddWithValue("@ObjectID", CurrentSettings_v2.EDOObject.ID);
                    command.ExecuteNonQuery();


                }
                catch (SqlException ex)
                {
                    // conn.Open sits outside the try, so a failure to open the connection reaches
                    // the caller; errors while executing are logged as a warning and swallowed.
                    AppLogs.MessageLog(ex, $"MethodName: DataBaseEgaisManager.UpdateOperationsQtty. " + ex.Message, ELogStatus.Warning);
                }
            }

        }
    }
}
