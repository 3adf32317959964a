/*
 * Reads and writes rows of the Certificates table, where each row adds or subtracts a Value for a
 * code and good according to Sign. Get works out a code's remaining balance per good; IsSale
 * checks whether any row exists for a good and code; Add inserts a new movement and stores its
 * identity.
 */
using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    public class Certificate
    {
        #region Свойства
        public int ID { get; set; } = 0;
        public int GoodID { get; set; } = 0;
        public string Code { get; set; }
        public decimal Value { get; set; } = 0;
        /// <summary>
        /// Defaults to -1 with the parameterless constructor, but to 1 with the parameterized one
        /// unless a sign is passed.
        /// </summary>
        public short Sign { get; set; } = -1;
        public DateTime CreatedDateTime { get; set; } = DateTime.Now;
        public string Note { get; set; } = string.Empty;
        #endregion Свойства
        #region Конструкторы
        public Certificate() { }

        public Certificate(int goodId, string code, decimal value, short sign = 1)
        {
            GoodID = goodId;
            Code = code;
            Value = value;
            Sign = sign;
        }

        #endregion Конструкторы
        #region Методы
        #region Static Methods
        /// <summary>
        /// A blank code returns false without a query; cer is always a new instance carrying the
        /// code, and its GoodID and Value are filled only when a positive balance is found.
        /// </summary>
        public static bool Get(out Certificate cer, string code)
        {
            cer = new Certificate {Code = code};
            return string.IsNullOrWhiteSpace(code) ? false : GetBase(cer);
        }
        public static bool IsSale(int goodId, string code) => IsSaleBase(goodId, code);
        #endregion Static Methods
        public bool Add() => InsertBase();
        #endregion Методы
        #region Private Methods
        private static bool GetBase(Certificate cert)
        {
            try
            {
                // Nets each good's movements: rows of +100 (sign 1) and 30 (sign -1) give 70.
                // Groups that net to zero or below are dropped.
                const string baseCommandText = "SELECT" +
                                               " [GoodID]" +
                                               ", SUM([Value]*[Sign]) AS [Value]" +
                                               " FROM [Certificates]" +
                                               " WHERE [Code] = @Code" +
                                               " GROUP BY [GoodID]" +
                                               " HAVING SUM([Value]*[Sign]) > 0";
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var command = new SqlCommand(baseCommandText, sqlConnection);
                    command.Parameters.AddWithValue("Code", cert.Code);
                    var reader = command.ExecuteReader();
                    if (reader.HasRows == false) return false;
                    // Only the first group is read, so if a code has a positive balance for
                    // several goods, only one of them is returned.
                    if (reader.Read())
                    {
                        var ordinalGoodId = reader.GetOrdinal("GoodID");
                        var ordinalValue = reader.GetOrdinal("Value");
                        cert.GoodID = reader.GetInt32(ordinalGoodId);
                        cert.Value = reader.GetDecimal(ordinalValue);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Certificate.GetBase]", ELogStatus.Information);
                return false;
            }
        }
        /// <summary>
        /// True when any row links the good and code, whatever its sign or the net balance; on an
        /// exception it logs and returns true.
        /// </summary>
        private static bool IsSaleBase(int goodId, string code)
        {
            try
            {
                const string baseCommandText = "SELECT DISTINCT ID" +
                                               " FROM [Certificates]" +
                                               " WHERE [GoodID] = @GoodID" +
                                               " AND [Code] = @Code";
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var command = new SqlCommand(baseCommandText, sqlConnection);
                    command.Parameters.AddWithValue("Code", code);
                    command.Parameters.AddWithValue("GoodID", goodId);
                    return command.ExecuteReader().HasRows;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Certificate.IsSaleBase]", ELogStatus.Information);
                return true;
            }
        }
        /// <summary>
        /// The insert and SELECT SCOPE_IDENTITY() run as one batch, so ExecuteScalar returns the
        /// new ID, which is stored on this instance.
        /// </summary>
        private bool InsertBase()
        {
            try
            {
                const string baseCommandText = "INSERT INTO [Certificates]" + 
                                               " ([GoodID], [Code], [Value], [Sign], [CreatedDateTime], [Note])" + 
                                               " VALUES (@GoodID, @Code, @Value, @Sign, @CreatedDateTime, @Note)" + 
                                               " SELECT SCOPE_IDENTITY()";
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var command = new SqlCommand(baseCommandText, sqlConnection);
                    command.Parameters.AddWithValue("GoodID", GoodID);
                    command.Parameters.AddWithValue("Code", Code);
                    command.Parameters.AddWithValue("Value", Value);
                    command.Parameters.AddWithValue("Sign", Sign);
                    command.Parameters.AddWithValue("CreatedDateTime", CreatedDateTime);
                    command.Parameters.AddWithValue("Note", Note);
                    ID = Convert.ToInt32(command.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Certificate.InsertBase]", ELogStatus.Information);
                return false;
            }
        }
        #endregion Private Methods
    }
}
