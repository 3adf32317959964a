/*
 * Represents one row of the GoodsStopList table: a good linked to an object, with the user who
 * created the entry, the creation time and a note. It loads or saves all entries of one object.
 * GetStopList fills a new list from a join of stop-list rows with goods, objects and users.
 * SaveStopList replaces an object's entries inside one TransactionScope: it deletes every row for
 * the object, inserts each entry, and completes the scope only when every step reports success. An
 * early false return or an exception therefore leaves the delete rolled back. The private Base
 * methods each open their own connection, which by default enlists in the ambient transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Transactions;

namespace LormeVan.BusinesLogic
{
    public class GoodStopList
    {
        public Good_v2 Good { get; set; }
        /// <summary>
        /// Derived from Good, so GoodID is null while Good is not set; UserID and ObjectID follow
        /// the same pattern.
        /// </summary>
        public int? GoodID => Good?.ID;
        public string GoodName => Good?.DisplayName;
        public Object_v2 Object { get; set; }
        public int? ObjectID => Object?.ID;
        public string ObjectName => Object.DisplayName;
        /// <summary>
        /// Defaults to the local time at construction, so an entry is stamped when it is created,
        /// not when it is saved.
        /// </summary>
        public DateTime CreatedDateTime { get; set; } = DateTime.Now;
        public User_v2 User { get; set; }
        public int? UserID => User?.ID;
        public string UserName => User?.DisplayName;
        public string Note { get; set; } = string.Empty;
        
        public static bool GetStopList(out List<GoodStopList> stopList, int objectID)
        {
            stopList = new List<GoodStopList>();
            // stopList is created before the query, so a caller gets an empty list when the object
            // has no entries. Database exceptions are not caught in GetStopListBase and reach the
            // caller.
            return new GoodStopList().GetStopListBase(stopList, objectID);
        }

        public static bool SaveStopList(List<GoodStopList> stopList, int objectID)
        {
            try
            {
                using TransactionScope scope = TransactionBuilder.CreateReadUncommitted();

                // All existing rows for objectID are removed first; each entry is then inserted
                // with its own ObjectID, not with objectID.
                if (!new GoodStopList().RemoveStopListBase(objectID)) return false;

                foreach (var good in stopList)
                {
                    // Returning here skips Complete, so disposing the scope rolls back the delete
                    // and any inserts made so far.
                    if (!new GoodStopList().InsertStopListBase(good)) return false;
                }

                scope.Complete();
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [SaveStopList]");
                return false;
            }
        }

        private bool InsertStopListBase(GoodStopList goodStop)
        {
            try
            {
                using SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString);
                connection.Open();
                SqlCommand command = new SqlCommand("INSERT INTO [GoodsStopList] ([GoodID], [ObjectID], [CreatedDateTime], [UserID], [Note]) VALUES (@GoodID, @ObjectID, @CreatedDateTime, @UserID, @Note)", connection);
                command.Parameters.AddWithValue("@GoodID", goodStop.GoodID);
                command.Parameters.AddWithValue("@ObjectID", goodStop.ObjectID);
                // Sent as text in ISO form to whole seconds, e.g. a time of 14:05:09.750 is
                // written ending in T14:05:09; fractions of a second are dropped.
                command.Parameters.AddWithValue("@CreatedDateTime", goodStop.CreatedDateTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                command.Parameters.AddWithValue("@UserID", goodStop.UserID);
                command.Parameters.AddWithValue("@Note", goodStop.Note);
                int Result = command.ExecuteNonQuery();
                // False when no row was inserted or when an exception was logged.
                return (Result > 0);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [InsertStopListBase]");
                return false;
            }
        }

        private bool RemoveStopListBase(int objectID)
        {
            try
            {
                using SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString);
                connection.Open();
                SqlCommand command = new SqlCommand("DELETE FROM [GoodsStopList] WHERE [ObjectID] = @ObjectID", connection);
                command.Parameters.AddWithValue("@ObjectID", objectID);
                command.ExecuteNonQuery();
                // True even when the object had no rows to delete.
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [RemoveStopListBase]");
                return false;
            }
        }

        private bool GetStopListBase(List<GoodStopList> stopList, int objectID)
        {
            using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                connection.Open();
                // The WHERE clause works as inner joins, so entries whose good, object or user row
                // no longer exists are not returned.
                SqlCommand command = new SqlCommand(
                    "SELECT GSL.[GoodID], G.[DisplayName] AS [GoodName], GSL.[ObjectID], Ob.[DisplayName] AS [ObjectName], GSL.[CreatedDateTime], GSL.[UserID], U.[DisplayName] AS [UserName], GSL.[Note] FROM [GoodsStopList] GSL, [Goods] G, [Objects] Ob, [Users] U WHERE GSL.[GoodID] = G.[ID] AND GSL.[UserID] = U.[ID] AND GSL.[ObjectID] = Ob.[ID] AND GSL.[ObjectID] = @ObjectID", connection);
                command.Parameters.AddWithValue("@ObjectID", objectID);
                SqlDataReader sqlReader = command.ExecuteReader();

                // No rows counts as success, with an empty list.
                if (!sqlReader.HasRows) return true;

                // Ordinals are looked up once before the loop instead of by column name on every
                // row.
                int iGoodID = sqlReader.GetOrdinal("GoodID");
                int iGoodName = sqlReader.GetOrdinal("GoodName");
                int iObjectID = sqlReader.GetOrdinal("ObjectID");
                int iObjectName = sqlReader.GetOrdinal("ObjectName");
                int iCreatedDateTime = sqlReader.GetOrdinal("CreatedDateTime");
                int iUserID = sqlReader.GetOrdinal("UserID");
                int iUserName = sqlReader.GetOrdinal("UserName");
                int iNote = sqlReader.GetOrdinal("Note");

                // GetInt32, GetString and GetDateTime throw on NULL, so the IDs, joined names,
                // creation time and Note must all be non-NULL for the load to succeed.
                while (sqlReader.Read())
                {
                    //Создаём и инициализируем запись стоп-листа
                    GoodStopList goodStop = new GoodStopList()
                    {
                        Good = new Good_v2
                        {
                            ID = sqlReader.GetInt32(iGoodID),
                            DisplayName = sqlReader.GetString(iGoodName),
                        },
                        Object = new Object_v2
                        {
                            ID = sqlReader.GetInt32(iObjectID),
                            DisplayName = sqlReader.GetString(iObjectName),
                        },
                        CreatedDateTime = sqlReader.GetDateTime(iCreatedDateTime),
                        User = new User_v2
                        {
                            ID = sqlReader.GetInt32(iUserID),
                            DisplayName = sqlReader.GetString(iUserName),
                        },
                        Note = sqlReader.GetString(iNote)
                    };

                    //Добавляем запись в стоп-лист
                    stopList.Add(goodStop);
                }

                return true;
            }
        }
    }
}
