/*
 * Keeps alcohol details per product, stored in the GoodsAlcohol table under the pair of GoodID and
 * AlcoCode and mirrored as a whole in TeltaRexData.Alcohols. GetAll reloads that list with a data
 * reader, but only when the configured country is Russia; in any other country it returns true and
 * leaves the list untouched. Add, Update and Remove each open their own connection and run one
 * parameterized statement built from this object's values. Only Remove writes an application log
 * entry, and none of them change TeltaRexData.Alcohols.
 */
using Dapper;
using LormeVan.Resources;
using System;
using LormeVan.Plugins;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Алкогольная продукция
    /// </summary>
    public class GoodAlcohol
    {
        /// <summary>
        /// Ид
        /// </summary>
        public int GoodID { get; set; }

        /// <summary>
        /// Код Алко
        /// </summary>
        public string AlcoCode { get; set; }

        /// <summary>
        /// Код АП
        /// </summary>
        public int CodeAP { get; set; }

        /// <summary>
        /// Объем тары
        /// </summary>
        public decimal Capacity { get; set; }

        /// <summary>
        /// Объем алкоголя
        /// </summary>
        public decimal Volume { get; set; }

        /// <summary>
        /// Производитель
        /// </summary>
        public string Producer { get; set; } = string.Empty;

        /// <summary>
        /// Импортер
        /// </summary>
        public string Importer { get; set; } = string.Empty;

        /// <summary>
        /// Загрузить данные
        /// </summary>
        /// <returns></returns>
        public static bool GetAll()
        {
            // Outside Russia the load is skipped and reported as success, the same result as a
            // finished load.
            if ((ECountry)CurrentSettings_v2.Country != ECountry.Russia)
            {
                return true;
            }
            // The throwaway instance exists only because GetAllBase is an instance method; none of
            // its fields are read.
            return new GoodAlcohol().GetAllBase();
        }

        /// <summary>
        /// Добавить
        /// </summary>
        /// <returns></returns>
        public bool Add()
        {
            // Add and Update write only to the database. The shared TeltaRexData.Alcohols list
            // shows the change only after the next GetAll.
            return InsertBase();
        }

        /// <summary>
        /// Обновить
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            return UpdateBase();
        }

        /// <summary>
        /// Удалить алкокод
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            // The log entry is written only when a row was actually deleted. A pair that is not in
            // the table returns false without logging.
            if (!RemoveBase())
            {
                return false;
            }
            ApplicationLog.AddRecord(string.Format(Lang.УдаленАлкокодДляТовараID, AlcoCode, GoodID), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Выбрать все данные из таблицы
        /// </summary>
        /// <returns></returns>
        private bool GetAllBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string commandText = @"SELECT [GoodID],
                                              [AlcoCode],
                                              [CodeAP],
                                              [Capacity],
                                              [Volume],
                                              [Producer],
                                              [Importer]
                                              FROM [GoodsAlcohol]";
                    
                    SqlCommand cmd = new SqlCommand(commandText, conn);
                    conn.Open();

                    SqlDataReader reader = cmd.ExecuteReader();

                    // An empty table clears the list and returns true.
                    if (!reader.HasRows)
                    {
                        TeltaRexData.Alcohols.Clear();
                        return true;
                    }

                    // Column positions are looked up by name once, before the loop. The loop then
                    // reads by index, so the order of columns in the SELECT can change freely.
                    int goodID_Index = reader.GetOrdinal("GoodID");
                    int alcoCode_Index = reader.GetOrdinal("AlcoCode");
                    int codeAP_Index = reader.GetOrdinal("CodeAP");
                    int capacity_Index = reader.GetOrdinal("Capacity");
                    int volume_Index = reader.GetOrdinal("Volume");
                    int producer_Index = reader.GetOrdinal("Producer");
                    int importer_Index = reader.GetOrdinal("Importer");

                    // The list is cleared before the rows are read.
                    TeltaRexData.Alcohols.Clear();
                    while (reader.Read())
                    {
                        // GetString, GetInt32 and GetDecimal throw on a NULL value. The catch then
                        // returns false, with the list already cleared and holding only the rows
                        // read so far.
                        GoodAlcohol goodAlco = new GoodAlcohol
                        {
                            GoodID = reader.GetInt32(goodID_Index),
                            AlcoCode = reader.GetString(alcoCode_Index),
                            CodeAP = reader.GetInt32(codeAP_Index),
                            Capacity = reader.GetDecimal(capacity_Index),
                            Volume = reader.GetDecimal(volume_Index),
                            Producer = reader.GetString(producer_Index),
                            Importer = reader.GetString(importer_Index)
                        };

                        TeltaRexData.Alcohols.Add(goodAlco);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodAlcohol.GetAllBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Добавить запись в базу данных
        /// </summary>
        /// <returns>true - если запись успешно создана. false - если произошли ошибки</returns>
        private bool InsertBase()
        {
            try
            {
                // Inserts one row from this object's properties. True means the server reported at
                // least one affected row; any exception, such as a constraint failure, is logged
                // and gives false.
                string commandText = @"INSERT INTO [GoodsAlcohol] ([GoodID],[AlcoCode],[CodeAP],[Capacity],[Volume],[Producer],[Importer])
                                       VALUES(@GoodID,@AlcoCode,@CodeAP,@Capacity,@Volume,@Producer,@Importer)";

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(commandText, conn);

                    cmd.Parameters.AddWithValue("GoodID", GoodID);
                    cmd.Parameters.AddWithValue("AlcoCode", AlcoCode);
                    cmd.Parameters.AddWithValue("CodeAP", CodeAP);
                    cmd.Parameters.AddWithValue("Capacity", Capacity);
                    cmd.Parameters.AddWithValue("Volume", Volume);
                    cmd.Parameters.AddWithValue("Producer", Producer);
                    cmd.Parameters.AddWithValue("Importer", Importer);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodAlcohol.InsertBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Обновить данные записи в базе данных
        /// </summary>
        /// <returns></returns>
        private bool UpdateBase()
        {
            try
            {
                // GoodID and AlcoCode only locate the row and are never changed by this statement.
                // Giving a product a different alcohol code therefore takes Remove followed by
                // Add.
                string commandText = @"UPDATE [GoodsAlcohol] SET [CodeAP] = @CodeAP,[Capacity] = @Capacity,[Volume] = @Volume,[Producer] = @Producer,[Importer] = @Importer
                                       WHERE [GoodID] = @GoodID AND [AlcoCode] = @AlcoCode";

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(commandText, conn);

                    cmd.Parameters.AddWithValue("GoodID", GoodID);
                    cmd.Parameters.AddWithValue("AlcoCode", AlcoCode);
                    cmd.Parameters.AddWithValue("CodeAP", CodeAP);
                    cmd.Parameters.AddWithValue("Capacity", Capacity);
                    cmd.Parameters.AddWithValue("Volume", Volume);
                    cmd.Parameters.AddWithValue("Producer", Producer);
                    cmd.Parameters.AddWithValue("Importer", Importer);

                    // The affected-row count is ignored, so true is returned even when no row
                    // matches the pair. Only an exception gives false.
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodAlcohol.UpdateBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Удалить запись из базы данных
        /// </summary>
        /// <returns>Истина, если запись удалена</returns>
        private bool RemoveBase()
        {
            try
            {
                // Deletes by the same GoodID and AlcoCode pair that UpdateBase matches on. Zero
                // affected rows gives false.
                string commandText = "DELETE FROM [GoodsAlcohol] WHERE [GoodID] = @GoodID AND [AlcoCode] = @AlcoCode";

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(commandText, conn);

                    cmd.Parameters.AddWithValue("GoodID", GoodID);
                    cmd.Parameters.AddWithValue("AlcoCode", AlcoCode);

                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodAlcohol.RemoveBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
    }
}
