/*
 * Keeps loyalty and pricing rules in step between the PricesRules table and the in-memory list
 * TeltaRexData.LoyaltyRules. GetAll reloads that list from the table. Add, Update, UpdateStatus
 * and Remove each run their private database method first, and change the cached list, the
 * object's properties or the application log only when that method reports success. Every database
 * method opens its own connection, catches any exception, logs it through AppLogs and returns
 * false, so callers see a failure only as a false result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Loyalty or pricing rule stored in the PricesRules table and cached in
    /// TeltaRexData.LoyaltyRules; property changes raise PropertyChanged for UI binding.
    /// </summary>
    public class LoyaltySystem : INotifyPropertyChanged
    {
        #region Attributes & Properties

        private string name;

        public int ID { get; set; }

        public string Name
        {
            get => name;
            set
            {
                name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        public string Script { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Defaults to 1, so a rule built in code carries status 1 into the Status column that
        /// AddBase writes unless it is set first.
        /// </summary>
        private byte status = 1;

        /// <summary>
        /// Also raises StatusName because that label is derived from Status.
        /// </summary>
        public byte Status
        {
            get => status;
            set
            {
                status = value;
                RaisePropertyChanged(nameof(Status));
                RaisePropertyChanged(nameof(StatusName));
            }
        }

        private DateTime validityDate;

        public DateTime ValidityDate
        {
            get => validityDate;
            set
            {
                validityDate = value;
                RaisePropertyChanged(nameof(ValidityDate));
            }
        }

        public int ObjectID { get; set; }

        /// <summary>
        /// Resolves ObjectID against the cached TeltaRexData.Objects on every read. An ObjectID of
        /// 0, or one not found in the cache, yields a new empty Object_v3 instead of null.
        /// </summary>
        public Object_v3 Object
        {
            get
            {
                if (this.ObjectID == 0)
                    return new Object_v3();

                return TeltaRexData.Objects.FirstOrDefault(o => o.ID == this.ObjectID) ??
                   new Object_v3();
            }
        }

        private byte typeStart;

        public byte TypeStart
        {
            get => typeStart;
            set
            {
                typeStart = value;
                RaisePropertyChanged(nameof(TypeStart));
            }
        }

        private byte priority;

        public byte Priority
        {
            get => priority;
            set
            {
                priority = value;
                RaisePropertyChanged(nameof(Priority));
            }
        }

        /// <summary>
        /// Any Status other than EStatus.Active, not just 0, shows the disabled label.
        /// </summary>
        public string StatusName =>
            this.Status == (byte)EStatus.Active ? Lang.Включено : Lang.Отключено;

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public static bool IsRulePay { get; set; }

        public static bool GetAll() => GetAllBase();

        /// <summary>
        /// The rule joins LoyaltyRules only after AddBase has filled ID with the new identity, so a
        /// failed insert leaves the cache unchanged.
        /// </summary>
        public bool Add()
        {
            if (!AddBase())
                return false;

            TeltaRexData.LoyaltyRules.Add(this);

            return true;
        }

        /// <summary>
        /// The database is written before the properties change, so on failure the object keeps its
        /// old values. Only Name, ValidityDate, Priority and TypeStart raise PropertyChanged.
        /// Script, ObjectID and Note change without notification, and Status is not touched here.
        /// </summary>
        public bool Update(string name, string script, DateTime validityDate, byte typeStart, byte priority, int objectId, string note)
        {
            if (!UpdateBase(name, script, validityDate, typeStart, priority, objectId, note))
                return false;

            Name = name;
            Script = script;
            ValidityDate = validityDate;
            Priority = priority;
            ObjectID = objectId;
            TypeStart = typeStart;
            Note = note;

            ApplicationLog.Add(Lang.ИзмененоПравилоЛояльности, Name);

            return true;
        }

        /// <summary>
        /// True is stored as 1 and false as 0. Status itself is set inside UpdateStatusBase, and
        /// only when a row was changed.
        /// </summary>
        public bool UpdateStatus(bool isNewStatus)
        {
            if (!UpdateStatusBase(isNewStatus))
                return false;

            ApplicationLog.Add(Lang.ИзмененоСостояниеПравилаЛояльностиIDНа, Name, ID, isNewStatus);

            return true;
        }

        /// <summary>
        /// After the database row is gone, the rule is taken out of both LoyaltyRules and its
        /// OriginalList. The log entry still uses Name, which remains set.
        /// </summary>
        public bool Remove()
        {
            if (!RemoveBase())
                return false;

            ApplicationLog.Add(Lang.УдаленоПравилоЛояльности, Name);

            TeltaRexData.LoyaltyRules.Remove(this);
            TeltaRexData.LoyaltyRules.OriginalList.Remove(this);

            return true;
        }

        #region Методы для Local DB

        private static bool GetAllBase()
        {
            try
            {
                // ISNULL turns a missing ValidityDate into 1900-01-01 and a missing Priority into
                // 0, so GetDateTime and GetByte below get a value. ORDER BY 6 sorts by the sixth
                // selected column, ObjectID.
                var query = @"SELECT [ID], [Name], [Script], [Status], ISNULL([ValidityDate], '1900-01-01') [ValidityDate], [ObjectID], [TypeStart], ISNULL([Priority], 0) [Priority], [Note] FROM [PricesRules] ORDER BY 6";
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    var command = new SqlCommand(query, conn);
                    var reader = command.ExecuteReader();

                    // An empty table returns false before the clear below, so the cache keeps
                    // whatever rules it already held.
                    if (!reader.HasRows)
                        return false;

                    int col00 = reader.GetOrdinal("ID");
                    int col01 = reader.GetOrdinal("Name");
                    int col02 = reader.GetOrdinal("Script");
                    int col03 = reader.GetOrdinal("Status");
                    int col04 = reader.GetOrdinal("ValidityDate");
                    int col05 = reader.GetOrdinal("ObjectID");
                    int col06 = reader.GetOrdinal("TypeStart");
                    int col07 = reader.GetOrdinal("Priority");
                    int col08 = reader.GetOrdinal("Note");

                    // Both lists are emptied only once the query has rows, so a reload replaces
                    // the cache instead of appending to it.
                    TeltaRexData.LoyaltyRules.Clear();
                    TeltaRexData.LoyaltyRules.OriginalList.Clear();

                    while (reader.Read())
                    {
                        var value = new LoyaltySystem
                        {
                            ID = reader.GetInt32(col00),
                            Name = reader.GetString(col01),
                            Script = reader.GetString(col02),
                            Status = reader.GetByte(col03),
                            ValidityDate = reader.GetDateTime(col04),
                            ObjectID = reader.GetInt32(col05),
                            TypeStart = reader.GetByte(col06),
                            Priority = reader.GetByte(col07),
                            Note = reader.GetString(col08)
                        };

                        TeltaRexData.LoyaltyRules.Add(value);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // A connection or read error is logged with the method name and reported as false.
                // Rules already added to the cleared list before the error stay there.
                AppLogs.MessageLog(ex, "Method [LoyaltySystem.GetAllBase]");
                return false;
            }
        }

        private bool AddBase()
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    var query = new StringBuilder();

                    query.Append("INSERT INTO [PricesRules] ([Name],[Script],[ValidityDate],[ObjectID],[TypeStart],[Priority],[Note],[Status])");
                    // SELECT SCOPE_IDENTITY() in the same batch returns the identity generated by
                    // this insert, which ExecuteScalar reads back.
                    query.Append(" VALUES (@Name, @Script, @ValidityDate, @ObjectID, @TypeStart, @Priority, @Note, @Status) SELECT SCOPE_IDENTITY()");

                    var cmd = new SqlCommand(query.ToString(), conn);

                    cmd.Parameters.AddWithValue("Name", Name);
                    // A null Script or Note is stored as an empty string.
                    cmd.Parameters.AddWithValue("Script", Script ?? string.Empty);
                    cmd.Parameters.AddWithValue("ValidityDate", ValidityDate);
                    cmd.Parameters.AddWithValue("ObjectID", ObjectID);
                    cmd.Parameters.AddWithValue("typeStart", TypeStart);
                    cmd.Parameters.AddWithValue("Priority", Priority);
                    cmd.Parameters.AddWithValue("Note", Note ?? string.Empty);
                    cmd.Parameters.AddWithValue("Status", Status);

                    // SCOPE_IDENTITY returns a decimal, so it is converted to int. A result of 0
                    // or less counts as failure.
                    ID = Convert.ToInt32(cmd.ExecuteScalar());

                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        private bool UpdateBase(string name, string script, DateTime validityDate, byte typeStart, byte priority, int objectId, string note)
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // Status is not part of this update and changes only through UpdateStatusBase.
                    // When no row has this ID, zero rows are affected and the method returns
                    // false.
                    var sql = "UPDATE [PricesRules] SET [Name] = @Name, [Script] = @Script, [ValidityDate] = @ValidityDate," +
                              " [ObjectID] = @ObjectID, [TypeStart] = @TypeStart, [Priority] = @Priority, [Note] = @Note WHERE [ID] = @ID";

                    var cmd = new SqlCommand(sql, conn);

                    cmd.Parameters.AddWithValue("ID", ID);
                    cmd.Parameters.AddWithValue("Name", name);
                    cmd.Parameters.AddWithValue("Script", script);
                    cmd.Parameters.AddWithValue("ValidityDate", validityDate);
                    cmd.Parameters.AddWithValue("ObjectID", objectId);
                    cmd.Parameters.AddWithValue("TypeStart", typeStart);
                    cmd.Parameters.AddWithValue("Priority", priority);
                    cmd.Parameters.AddWithValue("Note", note);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        private bool UpdateStatusBase(bool isNewStatus)
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    var sql = "UPDATE [PricesRules] SET [Status] = @Status WHERE [ID] = @ID";

                    var cmd = new SqlCommand(sql, conn);

                    cmd.Parameters.AddWithValue("ID", ID);
                    cmd.Parameters.AddWithValue("Status", Convert.ToInt32(isNewStatus));

                    // When no row matches ID, the in-memory Status is left unchanged.
                    if (cmd.ExecuteNonQuery() == 0)
                        return false;

                    Status = Convert.ToByte(isNewStatus);
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        private bool RemoveBase()
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    var sql = "DELETE FROM [PricesRules] WHERE [ID] = @ID";

                    var cmd = new SqlCommand(sql, conn);

                    cmd.Parameters.AddWithValue("ID", ID);

                    // False when no row had this ID, so Remove then leaves the cache and the log
                    // untouched.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        #endregion
    }
}
