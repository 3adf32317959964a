/*
 * Manages the object property types held in TeltaRexData.PropertyTypes and kept in the
 * PropertiesTypes table. Editing works on a deep copy: BeginEdit gives the caller a clone of the
 * shared list to add to, rename or remove from, and EndEdit compares that copy with the shared
 * list to delete, insert and update rows, then reloads the list from the database. Types with IDs
 * 13, 14, 15 and 17 are skipped in both passes, so this path never deletes, renames or re-adds
 * them. Each database call opens its own connection and turns errors into a logged false result.
 */
namespace LormeVan.BusinesLogic
{
    #region usings

    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;

    #endregion

    /// <summary>
    /// Типы свойств
    /// </summary>
    public class PropertyType
    {
        #region Поля

        /// <summary>
        /// Копируемые данные
        /// </summary>
        private List<PropertyType> copyTypes;

        #endregion

        #region Свойства

        /// <summary>
        /// ИД типа свойства
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Имя типа свойства (отражается в пользовательском интерфейсе)
        /// </summary>
        public string Name { get; set; }

        #endregion

        #region Методы

        /// <summary>
        /// Получение списка всех типов свойств объектов
        /// </summary>
        /// <returns></returns>
        public static bool GetAll()
        {
            // Reloads the shared TeltaRexData.PropertyTypes cache from the database; returns false
            // on an empty table or any error, and on an empty table the cache keeps its old rows.
            return GetAllBase();
        }

        /// <summary>
        /// Редактировать список
        /// </summary>
        public List<PropertyType> BeginEdit()
        {
            // Because of the deep clone, edits to the returned list do not reach the shared list
            // until EndEdit; the copy is kept in copyTypes for that call.
            copyTypes = Serializing_v2.GetDeepClone<List<PropertyType>>(TeltaRexData.PropertyTypes);
            return copyTypes;
        }

        /// <summary>
        /// Завершить редактирование
        /// </summary>
        public void EndEdit()
        {
            // EndEdit reads copyTypes, so BeginEdit must have run on the same instance first.
            // Remove only runs a DELETE and leaves the shared list as it is, so iterating that
            // list while removing does not change the collection.
            foreach (var type in TeltaRexData.PropertyTypes)
            {
                // Эти тоиы не можно никак меняить
                if (type.ID == 13 || type.ID == 14 || type.ID == 15 || type.ID == 17) continue;

                // A shared type whose ID no longer appears in the edited copy was dropped from it,
                // so its row is deleted.
                if (copyTypes.FirstOrDefault(g => g.ID == type.ID) == null)
                {
                    type.Remove();
                }
            }

            foreach (PropertyType propertyType in copyTypes)
            {
                // Эти тоиы не можно никак меняить
                if (propertyType.ID == 13 || propertyType.ID == 14 || propertyType.ID == 15 || propertyType.ID == 17) continue;

                // Entries added to the copy keep ID 0, which is how they are told apart from
                // existing types that only need an update.
                if (propertyType.ID == 0)
                {
                    propertyType.Add();
                }
                else
                {
                    // The results of Add, Update and Remove are ignored; the reload below makes
                    // the shared list match whatever the database now holds.
                    propertyType.Update();
                }
            }

            // The reload replaces the shared list with database rows, including the IDs the
            // inserts received.
            GetAll();
        }

        /// <summary>
        /// Добавление типа свойств объекта
        /// </summary>
        /// <returns></returns>
        public bool Add()
        {
            return this.InsertBase();
        }

        /// <summary>
        /// Обновление данных типа свойств объекта
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            return this.UpdateBase();
        }

        /// <summary>
        /// Удаление типа свойств объекта
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            return this.RemoveBase();
        }

        /// <summary>
        /// Получение списка всех типов свойств объектов
        /// </summary>
        /// <returns></returns>
        private static bool GetAllBase()
        {
            string commandText = "SELECT [ID], [Name] FROM [PropertiesTypes]";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlCommand command = new SqlCommand(commandText, connection);
                    connection.Open();
                    SqlDataReader reader = command.ExecuteReader();

                    if (!reader.HasRows)
                        return false;

                    int idIndex = reader.GetOrdinal("ID");
                    int nameIndex = reader.GetOrdinal("Name");

                    // Clearing happens only after rows were found; a failure while reading rows is
                    // caught and leaves just the rows read so far.
                    TeltaRexData.PropertyTypes.Clear();

                    while (reader.Read())
                    {
                        var mu = new PropertyType
                            {
                                ID = reader.GetInt32(idIndex),
                                Name = reader.GetString(nameIndex)
                            };

                        TeltaRexData.PropertyTypes.Add(mu);
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [PropertyType.GetAllBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Добавление типа свойств объекта
        /// </summary>
        /// <returns></returns>
        private bool InsertBase()
        {
            // The new ID is computed in the same statement as one more than the current maximum,
            // for example 18 when the highest ID is 17. The instance's own ID stays 0, and the
            // real value appears only after the reload in EndEdit.
            string commandText = "INSERT INTO [PropertiesTypes] ([ID], [Name]) (SELECT MAX([ID])+1, @Name FROM [PropertiesTypes])";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(commandText, connection);
                    command.Parameters.AddWithValue("Name", Name);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [InsertBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Обновление данных типа свойств объекта
        /// </summary>
        /// <returns></returns>
        private bool UpdateBase()
        {
            // The extra condition skips a row whose name is already equal, so an unchanged type
            // returns false even though nothing went wrong.
            string commandText = "UPDATE [PropertiesTypes] SET [Name] = @Name WHERE [ID] = @ID AND NOT [Name] = @Name";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(commandText, connection);
                    command.Parameters.AddWithValue("ID", ID);
                    command.Parameters.AddWithValue("Name", Name);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [UpdateBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Удаление типа свойств объекта
        /// </summary>
        /// <returns></returns>
        private bool RemoveBase()
        {
            string commandText = "DELETE FROM [PropertiesTypes] WHERE [ID] = @ID";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(commandText, connection);
                    command.Parameters.AddWithValue("ID", ID);

                    // An ID that is not in the table also gives false, without an exception.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [RemoveBase]", ELogStatus.Information);
                return false;
            }
        }

        #endregion
    }
}
