/*
 * Describes one VAT rate and loads every rate from the VatsGroups table into the shared
 * TeltaRexData.VATs cache. Get looks a rate up in that cache by ID, so GetAll has to run first for
 * stored rates to be found.
 */
#region usings

using System;
using System.ComponentModel.DataAnnotations;
#endregion

namespace LormeVan.BusinesLogic
{
    using System.Data.SqlClient;
    using System.Linq;

    #region usings

    #endregion

    /// <summary>
    /// Значения ставки НДС
    /// </summary>
    public class VAT
    {
        #region Поля

        /// <summary>
        /// Таблица в БД
        /// </summary>
        const string TableName = "VatsGroups";

        #endregion

        #region Свойства

        /// <summary>
        /// ИД
        /// </summary>
        [Display(Name = "ID")] 
        public int ID { get; set; }

        /// <summary>
        /// Код
        /// </summary>
        [Display(Name = "Код")] 
        public int Code { get; set; }

        /// <summary>
        /// Название
        /// </summary>
        [Display(Name = "Название")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Значение
        /// </summary>
        [Display(Name = "Значение")]
        public decimal VatValue { get; set; }

        #endregion

        #region Методы

        /// <summary>
        /// Получить максимальный код справочника
        /// </summary>
        /// <returns>Код</returns>
        public string GetMaxCode()
        {
            // Delegates to a shared helper, passing this class's table name, and returns the
            // result as a string.
            return Dictionarу.GetMaxCodeBase_v2(TableName, 0);
        }

        /// <summary>
        /// Получить значения ставок НДС из БД
        /// </summary>
        /// <returns>Да - получено, Нет - не получено</returns>
        public static bool GetAll()
        {
            return GetAllBase();
        }

        /// <summary>
        /// Получить ставку НДС
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static VAT Get(int id)
        {
            var vat = TeltaRexData.VATs.FirstOrDefault(v => v.ID == id);
            // An unknown ID, including 0, yields a new placeholder with ID 0 and a localized name,
            // so callers never get null; the placeholder is not added to the cache, and its Code
            // and VatValue are 0.
            if (vat == null)
                return new VAT { ID = 0, DisplayName = Resources.Lang.НеУказана };
            else
                return vat;
        }

        /// <summary>
        /// Получить значения ставок НДС из БД
        /// </summary>
        /// <returns>Да - получено, Нет - не получено</returns>
        private static bool GetAllBase()
        {
            const string CommandText = "SELECT [ID], [Code], [DisplayName], [VatValue] FROM [VatsGroups]";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlCommand select = new SqlCommand(CommandText, connection);

                    connection.Open();

                    var reader = select.ExecuteReader();

                    // An empty table returns false and leaves the cache untouched.
                    if (!reader.HasRows)
                        return false;

                    int indexId = reader.GetOrdinal("ID");
                    int indexCode = reader.GetOrdinal("Code");
                    int indexDisplayName = reader.GetOrdinal("DisplayName");
                    int indexVatValue = reader.GetOrdinal("VatValue");

                    // Both the list and its OriginalList are cleared before rows are added; a read
                    // error after this point is caught and leaves only the rows read so far.
                    TeltaRexData.VATs.Clear();
                    TeltaRexData.VATs.OriginalList.Clear();
                    while (reader.Read())
                    {
                        // VatValue comes from a floating-point column and is converted to decimal,
                        // for example 20.0 becomes 20; Convert.ToDecimal rounds a double to at
                        // most 15 significant digits.
                        var vat = new VAT
                        {
                            ID = reader.GetInt32(indexId),
                            Code = reader.GetInt32(indexCode),
                            DisplayName = reader.GetString(indexDisplayName),
                            VatValue = Convert.ToDecimal(reader.GetDouble(indexVatValue))
                        };

                        TeltaRexData.VATs.Add(vat);
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Shallow copy: every member is a value type or an immutable string, so the copy can be
        /// edited without affecting this instance.
        /// </summary>
        public object Clone()
        {
            return (VAT)MemberwiseClone();
        }

        #endregion
    }
}
