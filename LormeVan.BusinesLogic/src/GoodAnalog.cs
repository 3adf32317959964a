/*
 * Represents a link from a product (GoodID) to an analog product (AnalogID), stored as pairs in
 * the GoodsAnalogs table and cached in TeltaRexData.Analogs by GetAll. Reading DisplayName looks
 * up the analog through Good_v3.Get and, as a side effect, fills MeasureMain. The overloads that
 * take ids act on their arguments, while Add() and Update use GoodID from the instance; Update
 * rewrites one pair in place. None of the write methods change the cached list or write an
 * application log entry.
 */
using Dapper;
using LormeVan.Resources;
using System;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Аналог
    /// </summary>
    public class GoodAnalog
    {
        /// <summary>
        /// ID
        /// </summary>
        public int GoodID { get; set; }

        /// <summary>
        /// ID Аналога
        /// </summary>
        public int AnalogID { get; set; }

        /// <summary>
        /// Отображаемое имя
        /// </summary>
        public string DisplayName
        {
            get
            {
                // When Good_v3.Get returns false, the result is empty and MeasureMain keeps its
                // previous value, which is null on a new object.
                if (!Good_v3.Get(AnalogID, out Good_v3 good))
                {
                    return string.Empty;
                }
                // MeasureMain has no other setter in this class, so it holds a value only after
                // DisplayName has been read for an analog that was found.
                MeasureMain = good.MeasureMain;
                return good.DisplayName;
            }
        }

        /// <summary>
        /// Основная единица измерения аналога
        /// </summary>
        public string MeasureMain { get; private set; }

        /// <summary>
        /// GetAll uses this constructor to reach the instance GetAllBase; GoodID and AnalogID stay
        /// 0.
        /// </summary>
        public GoodAnalog()
        {

        }

        /// <summary>
        /// Создание аналога
        /// </summary>
        /// <param name="goodId">ID Номенклатуры</param>
        /// <param name="analogId">ID Номенклатура-аналог</param>
        public GoodAnalog(int goodId, int analogId)
        {
            GoodID = goodId;
            AnalogID = analogId;
        }

        /// <summary>
        /// Получить информацию из БД
        /// </summary>
        /// <returns></returns>
        public static bool GetAll()
        {
            return new GoodAnalog().GetAllBase();
        }

        /// <summary>
        /// Добавить запись в базу данных
        /// </summary>
        /// <returns></returns>
        public bool Add()
        {
            // Inserts the pair held in GoodID and AnalogID without checking whether it already
            // exists, unlike the overload that takes ids.
            return InsertBase();
        }

        /// <summary>
        /// Добавить запись в таблицу
        /// </summary>
        /// <param name="goodId">ID Номенклатуры</param>
        /// <param name="analogId">ID аналога</param>
        /// <returns></returns>
        public bool Add(int goodId, int analogId)
        {
            // Skips the insert when the pair already exists. True means a new row was written, and
            // false covers both an existing pair and an error.
            return InsertBase(goodId, analogId);
        }

        /// <summary>
        /// Обновить аналог
        /// </summary>
        /// <param name="analogId">ID Нового аналога</param>
        /// <param name="oldAnalogId">ID Старого аналога</param>
        public bool Update(int analogId, int oldAnalogId)
        {
            // GoodID comes from this object. If no row has this GoodID together with oldAnalogId,
            // nothing changes and the result is false.
            return UpdateBase(analogId, oldAnalogId);
        }

        /// <summary>
        /// Удалить записть
        /// </summary>
        /// <param name="goodId">ID Номенклатуры</param>
        /// <param name="analogId">ID аналога</param>
        /// <returns></returns>
        public bool Remove(int goodId, int analogId)
        {
            // Uses the arguments only; this object's GoodID and AnalogID are ignored.
            return RemoveBase(goodId, analogId);
        }

        /// <summary>
        /// Получить информацию из БД
        /// </summary>
        /// <returns></returns>
        private bool GetAllBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string commandText = @"SELECT [GoodID],
                                              [AnalogID]
                                              FROM [GoodsAnalogs]";

                    SqlCommand cmd = new SqlCommand(commandText, conn);
                    conn.Open();

                    SqlDataReader reader = cmd.ExecuteReader();

                    // An empty table clears the list and returns true.
                    if (!reader.HasRows)
                    {
                        TeltaRexData.Analogs.Clear();
                        return true;
                    }

                    // Both ordinals are looked up once, outside the loop, and the loop reads by
                    // index.
                    int goodID_Index = reader.GetOrdinal("GoodID");
                    int analogID_Index = reader.GetOrdinal("AnalogID");

                    TeltaRexData.Analogs.Clear();
                    while (reader.Read())
                    {
                        // GetInt32 throws on a NULL id, and the catch turns that into false after
                        // the list has already been cleared.
                        TeltaRexData.Analogs.Add(new GoodAnalog(reader.GetInt32(goodID_Index), reader.GetInt32(analogID_Index)));
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodAnalog.GetAllBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Добавить запись в базу данных
        /// </summary>
        /// <returns>Истина, если запись успешно создана</returns>
        private bool InsertBase()
        {
            try
            {
                // No existence check is made here, unlike InsertBase(goodId, analogId).
                string commandText = "INSERT INTO [GoodsAnalogs] ([GoodID], [AnalogID]) VALUES (@GoodID, @AnalogID)";

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand(commandText, conn);

                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@AnalogID", AnalogID);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodAnalog.InsertBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Добавить запись в базу данных
        /// </summary>
        /// <param name="goodId">ID Номенклатуры</param>
        /// <param name="analogId">ID аналога</param>
        /// <returns></returns>
        private bool InsertBase(int goodId, int analogId)
        {
            try
            {
                // The SELECT yields a row only when the count of matching pairs is 0. For a stored
                // pair such as GoodID 5 and AnalogID 7 it yields no row, so nothing is inserted,
                // ExecuteNonQuery returns 0 and the method returns false.
                string commandText = @"INSERT INTO [GoodsAnalogs] ([GoodID], [AnalogID])  
                                       (SELECT @GoodID, @AnalogID WHERE (SELECT COUNT([GoodID]) FROM [GoodsAnalogs] WHERE [GoodID] = @GoodID AND [AnalogID] = @AnalogID) = 0)";
                
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand(commandText, conn);

                    cmd.Parameters.AddWithValue("@GoodID", goodId);
                    cmd.Parameters.AddWithValue("@AnalogID", analogId);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Метод [Good_v2.InsertBase({goodId}, {analogId})]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Обновить аналог
        /// </summary>
        /// <param name="analogId">ID Нового аналога</param>
        /// <param name="oldAnalogId">ID Старого аналога</param>
        private bool UpdateBase(int analogId, int oldAnalogId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // Replaces the analog of the single pair made of GoodID and oldAnalogId. Other
                    // analogs of the same product are untouched.
                    string commandText = "UPDATE [GoodsAnalogs] SET [AnalogID] = @AnalogID WHERE [GoodID] = @GoodID AND [AnalogID] = @OldAnalogID";

                    SqlCommand cmd = new SqlCommand(commandText, conn);

                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@AnalogID", analogId);
                    cmd.Parameters.AddWithValue("@OldAnalogID", oldAnalogId);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [GoodAnalog.UpdateBase({analogId}, {oldAnalogId})]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Удалить запись из базы данных
        /// </summary>
        /// <param name="goodId">ID Номенклатуры</param>
        /// <param name="analogId">ID аналога</param>
        private bool RemoveBase(int goodId, int analogId)
        {
            try
            {
                // Both ids must match, so only that one pair is deleted. Other analogs of the
                // product stay, and a missing pair gives false.
                string commandText = "DELETE FROM [GoodsAnalogs] WHERE [AnalogID] = @AnalogID AND [GoodID] = @GoodID";

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand(commandText, conn);

                    cmd.Parameters.AddWithValue("@AnalogID", analogId);
                    cmd.Parameters.AddWithValue("@GoodID", goodId);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [GoodAnalog.Remove({goodId}, {analogId})]", ELogStatus.Information, false, true);
                return false;
            }
        }
    }
}
