/*
 * Holds one timed message tied to an object by ObjectID, along with its type and the period in
 * which it applies, and stores it in the Notifications table. GetAll and GetAllActive read rows
 * into a new list on every call rather than filling a shared cache, and the active variant has the
 * database filter by its own current time. Add and Remove each run a single statement on a new
 * connection and log the result, with errors logged and turned into false. ObjectName resolves a
 * display name from the TeltaRexData.Objects cache, so it depends on that cache having been
 * loaded.
 */
namespace LormeVan.BusinesLogic
{
    #region usings

    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using LormeVan.Resources;

    #endregion

    /// <summary>
    /// Уведомление
    /// </summary>
    public class Notification
    {
        #region Construction

        /// <summary>
        /// Получение всех уведомлений
        /// </summary>
        /// <returns></returns>
        public static List<Notification> GetAll()
        {
            // The success flag is discarded; on no rows or any error the caller gets an empty list
            // and never null, because GetAllBase assigns the list before its try block.
            new Notification().GetAllBase(out var notifications);

            return notifications;
        }

        /// <summary>
        /// Получение всех активных уведомлений
        /// </summary>
        /// <returns></returns>
        public static List<Notification> GetAllActive()
        {
            // Only notifications whose period includes the database server's current time are
            // returned.
            new Notification().GetAllBase(out var notifications, true);

            return notifications;
        }

        #endregion

        #region Данные

        /// <summary>
        /// ИД
        /// </summary>
        public int ID { get; set; }

        public int ObjectID { get; set; }

        public byte TypeID { get; set; }

        /// <summary>
        /// Текст сообщения
        /// </summary>
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Дата начала
        /// </summary>
        public DateTime StartDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Дата завершения
        /// </summary>
        public DateTime EndDate { get; set; } = DateTime.Now;

        /// <summary>
        /// The object is looked up each time this is read; a null cache and an ObjectID with no
        /// matching object both give an empty string.
        /// </summary>
        public string ObjectName
        {
            get
            {
                if (TeltaRexData.Objects == null) return string.Empty;

                var obj = TeltaRexData.Objects.FirstOrDefault(o => o.ID == ObjectID);
                if (obj == null) return string.Empty;

                return obj.DisplayName;
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Добавление уведомления
        /// </summary>
        /// <returns></returns>
        public bool Add()
        {
            // InsertBase writes the generated ID back into ID, but no cache is updated, so lists
            // fetched earlier by GetAll do not contain the new notification.
            if (!this.InsertBase())
            {
                AppLogs.MessageLog(Lang.СозданиеУведомленияЗавершилосьНеУспешно, ELogStatus.Warning, true);
                return false;
            }

            ApplicationLog.AddRecord(string.Format(Lang.СозданоУведомление, this.Message), ELogStatus.Information, "TeltaRex Commerce");

            return true;
        }

        /// <summary>
        /// Удаление уведомления
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            // A delete that matches no row, such as an unsaved notification with ID 0, counts as
            // failure just like a database error.
            if (!this.RemoveBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьУдалитьУведомление, ELogStatus.Warning, true);
                return false;
            }

            ApplicationLog.AddRecord(string.Format(Lang.УведомлениеУдалено, this.Message), ELogStatus.Information, "TeltaRex Commerce");

            return true;
        }

        /// <summary>
        /// Получение всех уведомлений
        /// </summary>
        /// <param name="notifications">Полученные уведомления</param>
        /// <param name="isActive">Признак необходимости получения только активных уведомлений</param>
        /// <returns></returns>
        private bool GetAllBase(out List<Notification> notifications, bool isActive = false)
        {
            notifications = new List<Notification>();

            try
            {
                var commandText = "SELECT [ID], [ObjectID], [TypeID], [Message], [StartDate], [EndDate] FROM [Notifications]";

                // Both ends are inclusive and use GETDATE() on the server: a notification running
                // from the 1st at 09:00 to the 10th at 18:00 is returned at exactly either moment,
                // and the client's clock plays no part.
                if (isActive) commandText += " WHERE [StartDate] <= GETDATE() AND [EndDate] >= GETDATE()";
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    var command = new SqlCommand(commandText, connection);
                    var reader = command.ExecuteReader();

                    // An empty result returns false with an empty list, and callers going through
                    // GetAll or GetAllActive cannot tell this apart from an error.
                    if (!reader.HasRows) return false;

                    var indexId = reader.GetOrdinal("ID");
                    var indexObjectID = reader.GetOrdinal("ObjectID");
                    var indexTypeID = reader.GetOrdinal("TypeID");
                    var indexMessage = reader.GetOrdinal("Message");
                    var indexStartDate = reader.GetOrdinal("StartDate");
                    var indexEndDate = reader.GetOrdinal("EndDate");

                    while (reader.Read())
                    {
                        // GetByte needs a tinyint TypeID column and GetString a non-null Message;
                        // a NULL or type mismatch throws and is caught, leaving only the rows read
                        // before it in the list.
                        var d = new Notification
                        {
                            ID = reader.GetInt32(indexId),
                            ObjectID = reader.GetInt32(indexObjectID),
                            TypeID = reader.GetByte(indexTypeID),
                            Message = reader.GetString(indexMessage),
                            StartDate = reader.GetDateTime(indexStartDate),
                            EndDate = reader.GetDateTime(indexEndDate),
                        };

                        notifications.Add(d);
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Notification.GetAllBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Добавление уведомления
        /// </summary>
        /// <returns></returns>
        private bool InsertBase()
        {
            // SCOPE_IDENTITY() in the same batch returns the identity of this insert, which is
            // read below as the new ID.
            string commandText = "INSERT INTO [Notifications] ([ObjectID], [TypeID], [Message], [StartDate], [EndDate]) VALUES (@ObjectID, @TypeId, @Message, @StartDate, @EndDate) SELECT SCOPE_IDENTITY()";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(commandText, connection);

                    command.Parameters.AddWithValue("@ObjectID", this.ObjectID);
                    command.Parameters.AddWithValue("@TypeID", this.TypeID);
                    command.Parameters.AddWithValue("@Message", this.Message);
                    command.Parameters.AddWithValue("@StartDate", this.StartDate);
                    command.Parameters.AddWithValue("@EndDate", this.EndDate);

                    // An ID of 0 or less is treated as a failed insert.
                    this.ID = Convert.ToInt32(command.ExecuteScalar());
                    return (this.ID > 0);
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Notification.InsertBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Удаление уведомления
        /// </summary>
        /// <returns></returns>
        private bool RemoveBase()
        {
            var commandText = "DELETE FROM [Notifications] WHERE [ID] = @ID";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(commandText, connection);

                    command.Parameters.AddWithValue("@ID", this.ID);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Notification.RemoveBase]", ELogStatus.Information);
                return false;
            }
        }

        #endregion
    }
}
