/*
 * Maps rows of PartnersProperties, values attached to a partner, and runs their database reads and
 * writes. When TypeID is 1, Name is deserialized as a PartnerAuto and View shows its brand for
 * display. GetAll loads a partner's Properties list once. Add, Update and Remove each open a
 * connection from the shared ConnectionString, run one parameterized statement and return a bool,
 * and they log any exception through AppLogs instead of throwing it. Update and Remove locate the
 * row by ID, so they act only after Add or a load has set it.
 */
using Dapper;
using LormeVan.BusinesLogic;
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
    /// Дополнительные свойства партнёра
    /// </summary>
    public class PartnerProperty
    {
        #region Properties

        public int ID { get; set; }

        public int PartnerID { get; set; }
        /// <summary>
        /// Code and Name turn null into an empty string on set and on get, so they never return
        /// null.
        /// </summary>
        private string code = string.Empty;
        /// <summary>
        /// Код значения свойства
        /// </summary>
        public string Code
        {
            get { return code ?? string.Empty; }
            set { code = value ?? string.Empty; }
        }
        private string name = string.Empty;
        /// <summary>
        /// Наименование значения свойства
        /// </summary>
        public string Name
        {
            get { return name ?? string.Empty; }
            set { name = value ?? string.Empty; }
        }
        /// <summary>
        /// Display text, recomputed on every read. A blank Name gives an empty string, and a TypeID
        /// other than 1 shows Name as it is: TypeID 2 with Name "Red" shows "Red". For TypeID 1,
        /// Name is deserialized into a PartnerAuto and its Brand is shown, or the raw Name if the
        /// deserializer returns null.
        /// </summary>
        public string View
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Name))
                {
                    return string.Empty;
                }

                if (TypeID != 1)
                {
                    return Name;
                }

                var auto = Serializing_v2.ToDeSerializeJson<PartnerAuto>(Name);
                if (auto == null)
                {
                    return Name;
                }
                return auto.Brand;
            }
        }
        /// <summary>
        /// The default of 1 means View treats a new property as the PartnerAuto kind until TypeID
        /// is changed.
        /// </summary>
        public int TypeID { get; set; } = 1;

        public ListChangedType? ChangedType { get; set; }

        /// <summary>
        /// Reflection covers Code, Name and the computed View. Since View is empty whenever Name is
        /// blank, the result is true when Code and Name are both blank, and false as soon as one
        /// string has visible text.
        /// </summary>
        public bool IsNullOrWhiteSpace
        {
            get
            {
                var partnersDocuments = typeof(PartnerProperty);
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
        /// A non-null list returns true with no reload, and a partner with ID 0 gets an empty list
        /// without a query. Otherwise the call returns GetAllBase's result, which is false when the
        /// partner has no stored rows.
        /// </summary>
        public static bool GetAll(Partner_v3 partner)
        {
            if (partner.Properties != null)
            {
                return true;
            }
            partner.Properties = new BindingList<PartnerProperty>();
            if (partner.ID == 0)
            {
                return true;
            }
            // The new instance only hosts the private query, and none of its own values are used.
            return new PartnerProperty().GetAllBase(partner);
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

        private bool GetAllBase(Partner_v3 partner)
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();

                    string cmd = "SELECT [ID], [Code], [Name], [PartnerID], [TypeID] " +
                        $"FROM [PartnersProperties] " +
                        "WHERE [PartnerID] = @PartnerID";

                    var query = new SqlCommand(cmd, connection);
                    // SqlClient accepts the parameter name with or without the @ prefix, which the
                    // other calls in this class leave off.
                    query.Parameters.AddWithValue("@PartnerID", partner.ID);
                    var readerCommand = query.ExecuteReader();
                    // No rows returns false, and the empty list set by GetAll remains.
                    if (!readerCommand.HasRows)
                    {
                        return false;
                    }

                    // Ordinals are resolved once before the loop so each row is read by index.
                    int IDOrdinal = readerCommand.GetOrdinal("ID");
                    int PartnerIDOrdinal = readerCommand.GetOrdinal("PartnerID");
                    int CodeOrdinal = readerCommand.GetOrdinal("Code");
                    int NameOrdinal = readerCommand.GetOrdinal("Name");
                    int TypeIDOrdinal = readerCommand.GetOrdinal("TypeID");
                    while (readerCommand.Read())
                    {
                        // A NULL Code or Name makes GetString throw. The catch logs it and returns
                        // false, and rows already added stay in the list.
                        var item = new PartnerProperty()
                        {
                            ID = readerCommand.GetInt32(IDOrdinal),
                            PartnerID = readerCommand.GetInt32(PartnerIDOrdinal),
                            Code = readerCommand.GetString(CodeOrdinal),
                            Name = readerCommand.GetString(NameOrdinal),
                            TypeID = readerCommand.GetInt32(TypeIDOrdinal),
                        };
                        partner.Properties.Add(item);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [PartnerProperty.GetAllBase]");
                return false;
            }
        }
        /// <summary>
        /// T-SQL accepts the INSERT and the SELECT without a separating semicolon. With no CAST,
        /// SCOPE_IDENTITY comes back as a decimal, which Convert.ToInt32 converts. A null scalar
        /// converts to 0, so the method returns false, while a DBNull makes the conversion throw
        /// and the catch returns false.
        /// </summary>
        private bool AddBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    string cmd = "INSERT INTO [PartnersProperties] ([Code], [Name], [PartnerID], [TypeID]) " +
                        $"VALUES (@Code, @Name, @PartnerID, @TypeID) SELECT SCOPE_IDENTITY()";
                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("Code", Code);
                    query.Parameters.AddWithValue("Name", Name);
                    query.Parameters.AddWithValue("PartnerID", PartnerID);
                    query.Parameters.AddWithValue("TypeID", TypeID);
                    // The new row's identity is read back into ID.
                    ID = Convert.ToInt32(query.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [PartnerProperty.AddBase]");
                return false;
            }
        }
        /// <summary>
        /// Updates Code, Name and TypeID by ID. PartnerID is not in the SET list, and an ID of 0
        /// matches no row, so the call returns false.
        /// </summary>
        private bool UpdateBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();

                    string cmd = "UPDATE [PartnersProperties] " +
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
                AppLogs.MessageLog(e, "Method [PartnerProperty.UpdateBase]");
                return false;
            }
        }
        /// <summary>
        /// True only when a row with this ID was deleted. The object keeps its ID afterwards.
        /// </summary>
        private bool RemoveBase()
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    string cmd = "DELETE FROM [PartnersProperties] " +
                        $"WHERE [ID] = @ID";
                    var query = new SqlCommand(cmd, connection);
                    query.Parameters.AddWithValue("ID", ID);

                    return query.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [PartnerProperty.RemoveBase]");
                return false;
            }
        }
        #endregion 
        #endregion
    }
}
