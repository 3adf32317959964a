/*
 * Manages price groups, which are cached in TeltaRexData.PriceGroups and stored in the
 * PricesGroups table. GetAll reloads the cache from the database, while GetName and GetId answer
 * from the cache or from their arguments without a query. Editing works in two steps: BeginEdit
 * hands out a deep copy of the cache for the caller to change, and EndEdit applies the changes.
 * EndEdit deletes groups missing from the copy, inserts those with ID 0, updates the rest and then
 * reloads the cache. Add, Update and Remove each open their own connection and report success as
 * at least one affected row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Группа цен. Например: Бутик, Универсам, ЦВР, МБ, и т.д.
    /// </summary>
    public class PriceGroup
    {
        /// <summary>
        /// Deep copy made by BeginEdit and read by EndEdit, so BeginEdit must run first on the same
        /// instance.
        /// </summary>
        private List<PriceGroup> copyGroups;

        public int ID { get; set; }
        public string Name { get; set; }
        public decimal Margin { get; set; }
        public byte Status { get; set; }
        /// <summary>
        /// True only for Status 1; the loader maps a null Status to 1.
        /// </summary>
        public bool IsStatus { get { return Status == 1; } }

        public static string GetName(int priceGroupId)
        {
            // An empty cache and an ID that is not found both give an empty string.
            if (TeltaRexData.PriceGroups.Count == 0) { return string.Empty; }

            PriceGroup group = TeltaRexData.PriceGroups.FirstOrDefault(p => p.ID == priceGroupId);

            return group != null ? group.Name : string.Empty;
        }

        /// <summary>
        /// Chooses a price group ID from the partner's group and the object's group, where 2 is the
        /// fallback value and 0 is treated as 2. A partner group other than 2 wins; otherwise the
        /// object's group is used. For example, partner 5 with object 7 gives 5, partner 2 with
        /// object 7 gives 7, and both 0 give 2.
        /// </summary>
        public static int GetId(int operType, int partnerPriceGroupID = 2, int objectPriceGroupID = 2)
        {
            partnerPriceGroupID = partnerPriceGroupID == 0 ? 2 : partnerPriceGroupID;
            objectPriceGroupID = objectPriceGroupID == 0 ? 2 : objectPriceGroupID;

            int priceGroupId = 0;

            if (partnerPriceGroupID != 2 && objectPriceGroupID == 2)
            {
                priceGroupId = partnerPriceGroupID;
            }
            else if (partnerPriceGroupID == 2 && objectPriceGroupID != 2)
            {
                priceGroupId = objectPriceGroupID;
            }
            else if (partnerPriceGroupID != 2 && objectPriceGroupID != 2)
            {
                priceGroupId = partnerPriceGroupID;
            }
            else
            {
                priceGroupId = objectPriceGroupID;
            }

            // Для операции "Перемещение внутреннее" и "Документ возврата"
            if (operType == 1 || operType == 39)
            {
                // These operations ignore the partner: object group 7 gives 7, while object group
                // 1 or 2 gives 2.
                priceGroupId = objectPriceGroupID == 1 ? 2 : objectPriceGroupID;
                return priceGroupId;
            }

            return priceGroupId;
        }

        public static bool GetAll()
        {
            return GetAllBase();
        }

        /// <summary>
        /// The caller edits the returned list; changes reach the database only through EndEdit.
        /// </summary>
        public List<PriceGroup> BeginEdit()
        {
            copyGroups = Serializing_v2.GetDeepClone(TeltaRexData.PriceGroups);
            return copyGroups;
        }

        /// <summary>
        /// Requires BeginEdit first. The results of Remove, Add and Update are not checked, and the
        /// final GetAll reloads the cache so it reflects what the database now holds.
        /// </summary>
        public void EndEdit()
        {
            // удаление групп цен, которых нет в справочнике
            foreach (PriceGroup group in TeltaRexData.PriceGroups)
            {
                if (copyGroups.FirstOrDefault(g => g.ID == group.ID) == null)
                {
                    // Remove deletes only the database row and leaves the cache list untouched, so
                    // this loop can keep enumerating it.
                    group.Remove();
                }
            }

            foreach (PriceGroup priceGroup in copyGroups)
            {
                // ID 0 marks a group created during the edit.
                if (priceGroup.ID == 0)
                {
                    priceGroup.Add();
                }
                else
                {
                    priceGroup.Update();
                }
            }

            GetAll();
        }

        public bool Add()
        {
            return InsertBase();
        }

        public bool Update()
        {
            return UpdateBase();
        }

        public bool Remove()
        {
            return RemoveBase();
        }

        private static bool GetAllBase()
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // A null Status is read as 1, matching IsStatus.
                    SqlCommand command = new SqlCommand(@"SELECT [ID], [Name], [Margin], ISNULL([Status], 1) AS [Status] FROM [PricesGroups]", conn);
                    conn.Open();

                    SqlDataReader reader = command.ExecuteReader();

                    // No rows returns false and keeps the existing cache; the cache is cleared
                    // only once rows are known to exist.
                    if (!reader.HasRows) { return false; }

                    // Ordinals are looked up once instead of for every row.
                    int idIndex = reader.GetOrdinal("ID");
                    int nameIndex = reader.GetOrdinal("Name");
                    int marginIndex = reader.GetOrdinal("Margin");
                    int statusIndex = reader.GetOrdinal("Status");

                    TeltaRexData.PriceGroups.Clear();

                    while (reader.Read())
                    {
                        PriceGroup group = new PriceGroup
                        {
                            ID = reader.GetInt32(idIndex),
                            Name = reader.GetString(nameIndex),
                            Margin = reader.GetDecimal(marginIndex),
                            Status = reader.GetByte(statusIndex)
                        };

                        TeltaRexData.PriceGroups.Add(group);
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [GetAllBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        ///<summary>
        /// Метод создает новую запись в базе данных
        ///<para>При успешном создании возвращает True, иначе False</para>
        ///</summary>
        private bool InsertBase()
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    var command = new SqlCommand(
                        @"INSERT INTO [PricesGroups] (Name, Margin, Status) VALUES (@Name, @Margin, @Status) SELECT SCOPE_IDENTITY()"
                        , conn);

                    command.Parameters.AddWithValue("@Name", Name);
                    command.Parameters.AddWithValue("Margin", Margin);
                    command.Parameters.AddWithValue("@Status", Status);

                    // Success is judged from the rows affected by the INSERT. The new ID is not
                    // read back, so this instance keeps ID 0.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [InsertBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        ///<summary>
        /// Метод обновляет запись в таблице базы данных
        /// <para>При успешном выполнении возвращает True, иначе False</para>
        ///</summary>
        private bool UpdateBase()
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // The extra condition skips rows whose values already match, so saving an
                    // unchanged group returns false although nothing failed.
                    var command = new SqlCommand(
                        @"UPDATE [PricesGroups] SET [Name] = @Name, [Margin] = @Margin, [Status] = @Status WHERE [ID] = @ID AND ([Name] <> @Name OR [Margin] <> @Margin OR [Status] <> @Status)"
                        , conn);


                    command.Parameters.AddWithValue("@Name", Name);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.Parameters.AddWithValue("Margin", Margin);
                    command.Parameters.AddWithValue("@Status", Status);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [UpdateBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        ///<summary>
        /// Метод удаляет запись в базе данных
        ///<para>При успешном удалении возвращает True, иначе False</para>
        ///</summary>
        private bool RemoveBase()
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    var command = new SqlCommand(@"DELETE FROM [PricesGroups] WHERE ID = @ID", conn);
                    command.Parameters.AddWithValue("@ID", ID);
                    // False when no row has this ID.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [RemoveBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
    }
}
