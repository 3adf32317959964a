/*
 * Handles per-good property values from the GoodsProperties table in two forms. The first is raw
 * rows (GoodID, TypeID, Name, Value) cached in TeltaRexData.GoodProperties. The second is a typed
 * object whose properties, such as button colour and font, tax system, alcohol data and partner,
 * are filled from those rows. GetAll loads a row for every good and property type in one query;
 * the goodId constructor filters that cache, and Preparing converts each non-blank Value by its
 * TypeID. Add, Update and the static AddUpdate write straight to the database and leave the cache
 * untouched, so GetAll must run again before the constructor sees their changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Linq;

using Dapper;


namespace LormeVan.BusinesLogic
{
    public class GoodProperty_v3
    {
        #region Переменные
        /// <summary>
        /// 0 both for the per-type template rows of GetAllBase and for good/type pairs that have no
        /// stored row.
        /// </summary>
        public int ID { get; set; }
        public int GoodID { get; set; }
        /// <summary>
        /// Raw text as stored; Preparing converts it according to TypeID.
        /// </summary>
        public string Value { get; set; } = string.Empty;
        public int TypeID { get; set; }
        public string Name { get; set; } = string.Empty;
        [Display(Name = "Товар не для печати")]
        public bool NotPrintGood { get; set; }
        [Display(Name = "Система налогооблажения (Россия)")]
        public int TaxSystem { get; set; } = 6;

        /// <summary>
        /// Depends only on this row's raw TypeID. On an object built by the goodId constructor,
        /// TypeID stays 0, so this is false there.
        /// </summary>
        public bool IsSpecial
        {
            get
            {
                switch (TypeID)
                {
                    case 10:
                    case 13:
                    case 14:
                    case 15:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 24:
                        return true;

                    default:
                        return false;
                }
            }
        }

        [Display(Name = "Цвет для кнопки товара")]
        public Color ButtonColor { get; set; } = Color.AntiqueWhite;
        [Display(Name = "Шрифт для кнопки товара")]
        public Font ButtonFont { get; set; } = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
        [Display(Name = "Цвет шрифта для кнопки товара")]
        public Color ButtonFontColor { get; set; } = Color.Black;
        /// <summary>
        /// Compares only name, size and style with the default, so a font that differs just in
        /// charset or unit still counts as default.
        /// </summary>
        public bool IsButtonFontDefault
        {
            get
            {
                Font defaultFont = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);

                return ButtonFont.Name == defaultFont.Name && ButtonFont.Size == defaultFont.Size && ButtonFont.Style == defaultFont.Style;
            }
        }
        [Display(Name = "Уникальный код (GTIN/Алкокод)")]
        public string CodeUnique { get; set; } = string.Empty;

        #region GoodSubType
        [Display(Name = "Подтип товара")]
        public string GoodType { get; set; } = 0.ToString();
        public EGoodSubType GoodSubType
        {
            get
            {
                return (EGoodSubType)ConvertString.ToInt(GoodType, false);
            }
        }
        #endregion

        #region GoodFPID
        [Display(Name = "Признак предмета расчета (Россия)")]
        public int GoodFPID { get; set; } = 1;
        #endregion

        [Display(Name = "Градусы")]
        public string AlcVolume { get; set; } = string.Empty;
        [Display(Name = "Производитель")]
        public string Producer { get; set; } = string.Empty;
        [Display(Name = "Импортер")]
        public string Importer { get; set; } = string.Empty;
        [Display(Name = "Объём")]
        public string Capacity { get; set; } = string.Empty;
        [Display(Name = "Код вида алкогольной продукции (Россия)")]
        public string CodeAP { get; set; } = string.Empty;

        #region Organization
        public int Organization { get; set; }
        #endregion

        public string AttachFile { get; set; } = string.Empty;
        public string GUID { get; set; } = string.Empty;
        [Display(Name = "Срок годности")]
        public string ShelfLife { get; set; } = string.Empty;
        [Display(Name = "Цвет")]
        public string Colors { get; set; } = string.Empty;
        [Display(Name = "Материал")]
        public string Material { get; set; } = string.Empty;
        [Display(Name = "Размер")]
        public string Size { get; set; } = string.Empty;
        [Display(Name = "Страна")]
        public string Country { get; set; } = string.Empty;

        [Display(Name = "Идентификатор партнёра")]
        public int PartnerId { get; set; }
        /// <summary>
        /// Filled by Preparing from TeltaRexData.Partners; null when the ID is not in that list.
        /// </summary>
        public Partner_v3 Partner { get; set; }

        [Display(Name = "Тариф с предварительной оплатой")]
        public bool RatePrepayment { get; set; }
        public bool Template { get; set; }
        [Display(Name = "Запрос возраста")]
        public bool AskAge { get; set; }


        #endregion

        #region Конструкторы
        public GoodProperty_v3() { }

        /// <summary>
        /// Copies each row's Value into the matching typed property, switching on TypeID cast to
        /// EPropertyType. Blank values are skipped so the defaults survive, and when several rows
        /// share a type the last one wins. Convert.ToInt32 and Convert.ToBoolean throw on bad text,
        /// and that exception escapes the constructor. Organization and Partner use int.TryParse
        /// instead and fall back to 0.
        /// </summary>
        private void Preparing(List<GoodProperty_v3> properties)
        {
            foreach (GoodProperty_v3 goodProperty in properties)
            {
                if (string.IsNullOrWhiteSpace(goodProperty.Value))
                {
                    continue;
                }

                EPropertyType propType = (EPropertyType)goodProperty.TypeID;

                switch (propType)
                {
                    case EPropertyType.GoodFPID:
                        GoodFPID = Convert.ToInt32(goodProperty.Value);
                        break;
                    case EPropertyType.NotPrintGood:
                        NotPrintGood = Convert.ToBoolean(goodProperty.Value);
                        break;
                    case EPropertyType.TaxSystem:
                        TaxSystem = Convert.ToInt32(goodProperty.Value);
                        break;
                    case EPropertyType.CodeUnique:
                        CodeUnique = goodProperty.Value;
                        break;
                    case EPropertyType.GoodType:
                        GoodType = goodProperty.Value;
                        break;
                    case EPropertyType.ButtonColor:
                        // The value is read as an ARGB integer; for example, -16777216 gives
                        // opaque black.
                        ButtonColor = Color.FromArgb(Convert.ToInt32(goodProperty.Value));
                        break;
                    case EPropertyType.ButtonFont:
                        // The stored font is a ';'-separated string, and one part or none gives
                        // the default font. Otherwise the parts are joined again with ';', with
                        // only the part at index 1 first passed through
                        // ConvertString.ChangeSeparator, and the result goes to FontConverter. For
                        // "Arial;10pt;style=Bold" the rebuilt string is "Arial;", then the
                        // converted "10pt", then ";style=Bold".
                        string[] font = goodProperty.Value.Split(';');
                        if (font.Length <= 1)
                        {
                            ButtonFont = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
                        }
                        else
                        {
                            string floatValue = ConvertString.ChangeSeparator(font[1]);
                            int i = 0;
                            string fontString = string.Empty;
                            foreach (string item in font)
                            {
                                // i counts the parts, so only index 1 is swapped for floatValue.
                                if (i == 1)
                                {
                                    fontString += string.IsNullOrWhiteSpace(fontString) ? floatValue : $";{floatValue}";
                                    i++;
                                }
                                else
                                {
                                    fontString += string.IsNullOrWhiteSpace(fontString) ? item : $";{item}";
                                    i++;
                                }
                            }

                            // If the converter returns anything other than a Font, ButtonFont
                            // keeps its current value.
                            if (new FontConverter().ConvertFromString(fontString) is Font newButtonFont)
                            {
                                ButtonFont = newButtonFont;
                            }
                        }
                        break;
                    case EPropertyType.ButtonFontColor:
                        ButtonFontColor = Color.FromArgb(Convert.ToInt32(goodProperty.Value));
                        break;
                    case EPropertyType.AlcoVolume:
                        AlcVolume = goodProperty.Value;
                        break;
                    case EPropertyType.Producer:
                        Producer = goodProperty.Value;
                        break;
                    case EPropertyType.Capacity:
                        Capacity = goodProperty.Value;
                        break;
                    case EPropertyType.CodeAP:
                        CodeAP = goodProperty.Value;
                        break;
                    case EPropertyType.Organization:
                        // Non-numeric text gives 0 through TryParse rather than an exception.
                        int.TryParse(goodProperty.Value, out int orgId);
                        Organization = orgId;
                        break;
                    case EPropertyType.AttachFile:
                        AttachFile = goodProperty.Value;
                        break;
                    case EPropertyType.Importer:
                        Importer = goodProperty.Value;
                        break;
                    case EPropertyType.GUID:
                        GUID = goodProperty.Value;
                        break;
                    case EPropertyType.ShelfLife:
                        ShelfLife = goodProperty.Value;
                        break;
                    case EPropertyType.Colors:
                        Colors = goodProperty.Value;
                        break;
                    case EPropertyType.Material:
                        Material = goodProperty.Value;
                        break;
                    case EPropertyType.Size:
                        Size = goodProperty.Value;
                        break;
                    case EPropertyType.Country:
                        Country = goodProperty.Value;
                        break;
                    case EPropertyType.Partner:
                        int.TryParse(goodProperty.Value, out int partnerId);
                        if (partnerId == 0)
                        {
                            // continue moves on to the next row of the foreach. PartnerId and
                            // Partner stay unchanged for a value of 0 or non-numeric text.
                            continue;
                        }

                        // Loads the partner cache on first need so the lookup below can find the
                        // partner.
                        if (TeltaRexData.Partners.Count == 0)
                        {
                            Partner_v3.GetAll();
                        }

                        PartnerId = partnerId;
                        Partner = TeltaRexData.Partners.FirstOrDefault(p => p.ID == partnerId);
                        break;
                    case EPropertyType.RatePrepayment:
                        RatePrepayment = ConvertString.ToBool(goodProperty.Value);
                        break;
                    case EPropertyType.Template:
                        Template = ConvertString.ToBool(goodProperty.Value);
                        break;
                    case EPropertyType.AskAge:
                        AskAge = ConvertString.ToBool(goodProperty.Value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the typed view of one good from the cached rows. A goodId of 0 returns at once,
        /// which also keeps the template rows (GoodID 0) from being applied.
        /// </summary>
        public GoodProperty_v3(int goodId)
        {
            if (goodId == 0)
            {
                return;
            }
            // Reads from the TeltaRexData.GoodProperties cache, so GetAll must have run first,
            // otherwise everything stays at its default.
            List<GoodProperty_v3> properties = TeltaRexData.GoodProperties.Where(g => g.GoodID == goodId).ToList();
            Preparing(properties);
        }
        #endregion

        /// <summary>
        /// Replaces TeltaRexData.GoodProperties with the full good-by-type table. Run it before
        /// using the goodId constructor, and again after writes.
        /// </summary>
        public static bool GetAll()
        {
            return GetAllBase();
        }

        public bool Add()
        {
            // A blank Value writes nothing and counts as success.
            if (string.IsNullOrWhiteSpace(Value))
            {
                return true;
            }

            return InsertBase();
        }

        /// <summary>
        /// Inserts the row for this GoodID and TypeID if it is absent, otherwise sets its value.
        /// The result is true unless an exception occurred.
        /// </summary>
        public bool Update()
        {
            return InsertUpdateBase();
        }

        /// <summary>
        /// The temporary instance has GoodID 0, so the four-argument InsertUpdateBase always runs
        /// its insert step before the update.
        /// </summary>
        public static bool AddUpdate(int goodId, string value, int typeId, int groupId = 0)
        {
            return new GoodProperty_v3().InsertUpdateBase(goodId, value, typeId, groupId);
        }
        #region overrides

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the same ButtonFont and Partner objects.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion

        #region Методы для работы с базой данных

        /// <summary>
        /// Выполняет получение свойств товара их базы данных
        /// </summary>
        private static bool GetAllBase()
        {
            try
            {
                // The first SELECT yields one template row per property type, with ID 0, GoodID 0
                // and an empty Value. The second crosses every good with every type and left-joins
                // the stored values, so pairs without a row get ID 0 and an empty Value. With 3
                // goods and 20 types that gives 20 + 60 rows. UNION drops identical rows, and the
                // result is sorted by ID, then GoodID.
                string commandString = "SELECT 0 AS [ID], 0 AS [GoodID], PT.[ID] AS [TypeID], PT.[Name], '' AS [Value] FROM [PropertiesTypes] PT "
                                        + "UNION "
                                        + "SELECT ISNULL(GP.[ID], 0) AS [ID], [Data].[ID] AS [GoodID], [Data].[TypeID], [Data].[Name], ISNULL(GP.Value, '') AS [Value] FROM "
                                        + "(SELECT G.[ID], PT.[ID] AS [TypeID], PT.[Name] FROM [Goods] G, [PropertiesTypes] PT) AS [Data] "
                                        + "LEFT JOIN [GoodsProperties] GP ON GP.GoodID = [Data].ID AND GP.TypeID = [Data].TypeID ORDER BY 1, 2";

                // Dapper opens and closes the connection itself when it is passed closed.
                using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Clearing first empties the old list for anyone still holding that list
                    // object. If the query then fails, the cache is left empty.
                    TeltaRexData.GoodProperties.Clear();
                    // commandTimeout 0 removes the time limit for this cross-product query.
                    TeltaRexData.GoodProperties = sqlConnection.Query<GoodProperty_v3>(commandString, commandTimeout: 0).ToList();

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodProperty_v3.GetAllBase]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        /// <summary>
        /// Выполняет добавление свойства товара в базу данных
        /// </summary>
        private bool InsertBase()
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    string commandString = "INSERT INTO [GoodsProperties] ([GoodID], [Value], [TypeID]) VALUES (@GoodID, @ValueProperty, @TypeID)";

                    System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(commandString, sqlConnection);
                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("@ValueProperty", Value);
                    command.Parameters.AddWithValue("@TypeID", TypeID);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodProperty_v3.InsertBase]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        /// <summary>
        /// Выполняет обновление свойства товара в базе данных
        /// </summary>
        private bool UpdateBase()
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    string commandString = "UPDATE [GoodsProperties] SET [Value] = @ValueProperty WHERE [TypeID] = @TypeID AND [GoodID] = @GoodID";

                    System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(commandString, sqlConnection);
                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("@ValueProperty", Value);
                    command.Parameters.AddWithValue("@TypeID", TypeID);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodProperty_v3.UpdateBase]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        /// <summary>
        /// Выполняет добавление\обновление сведений о свойствах товара в базе данных
        /// </summary>
        private bool InsertUpdateBase()
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    System.Data.SqlClient.SqlCommand command = null;

                    string commandString2 = "SELECT [GoodID] FROM [GoodsProperties] WHERE [GoodID] = @GoodID AND [TypeID] = @TypeID";

                    System.Data.SqlClient.SqlCommand command2 = new System.Data.SqlClient.SqlCommand(commandString2, sqlConnection);
                    command2.Parameters.AddWithValue("@GoodID", GoodID);
                    command2.Parameters.AddWithValue("@TypeID", TypeID);

                    // A null or whitespace Value is stored as an empty string.
                    string value = string.IsNullOrWhiteSpace(Value) ? string.Empty : Value;
                    if (command2.ExecuteScalar() == null)
                    {
                        string commandString = "INSERT INTO [GoodsProperties] ([GoodID], [Value], [TypeID]) VALUES (@GoodID, @Value, @TypeID)";

                        command = new System.Data.SqlClient.SqlCommand(commandString, sqlConnection);
                        command.Parameters.AddWithValue("@GoodID", GoodID);
                        command.Parameters.AddWithValue("@Value", value);
                        command.Parameters.AddWithValue("@TypeID", TypeID);
                    }
                    else
                    {
                        // NOT [Value] = @Value skips the write when the value is unchanged.
                        string commandString = "UPDATE [GoodsProperties] SET [Value] = @Value WHERE [GoodID] = @GoodID AND [TypeID] = @TypeID AND NOT [Value] = @Value";

                        command = new System.Data.SqlClient.SqlCommand(commandString, sqlConnection);
                        command.Parameters.AddWithValue("@GoodID", GoodID);
                        command.Parameters.AddWithValue("@Value", value);
                        command.Parameters.AddWithValue("@TypeID", TypeID);
                    }

                    command.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodProperty_v3.InsertUpdateBase]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        /// <summary>
        /// Выполняет добавление\обновление значения свойства товара в базу данных
        /// </summary>
        /// <param name="goodId">ID товара</param>
        /// <param name="value">Значение свойства</param>
        /// <param name="typeId">Тип свойства</param>
        /// <param name="groupId">Группа для поиска</param>
        private bool InsertUpdateBase(int goodId, string value, int typeId, int groupId)
        {
            try
            {
                string commandStringInsert = "INSERT INTO [GoodsProperties] ([GoodID], [Value], [TypeID]) SELECT [ID], @ValueProperty, @TypeID FROM [Goods] WHERE [ID] NOT IN (SELECT [GoodID] FROM [GoodsProperties] WHERE [TypeID] = @TypeID)";

                if (goodId > 0)
                {
                    // goodId and groupId are integers written into the SQL text, and each appended
                    // AND narrows the Goods rows that INSERT ... SELECT copies from.
                    commandStringInsert += $" AND [ID] = {goodId}";
                }

                string commandString = "UPDATE [GoodsProperties] SET [Value] = @ValueProperty, [TypeID] = @TypeID WHERE [GoodID] = @GoodID AND [TypeID] = @TypeID AND ([Value] != @ValueProperty OR [TypeID] != @TypeID)";

                if (groupId > 0)
                {
                    commandStringInsert += $" AND [GroupID] = {groupId}";
                    commandString = $"UPDATE [GoodsProperties] SET [Value] = @ValueProperty WHERE [TypeID] = @TypeID AND NOT [Value] = @ValueProperty AND GoodID IN (SELECT ID FROM Goods WHERE GroupID = {groupId})";
                }

                if (goodId == 0 && groupId == 0)
                {
                    commandString = "UPDATE [GoodsProperties] SET [Value] = @ValueProperty WHERE [TypeID] = @TypeID AND NOT [Value] = @ValueProperty";
                }

                using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    int inserted = 0;
                    // Checks this instance's GoodID, not the goodId argument. For the instance
                    // made by AddUpdate it is 0, so the insert step runs there.
                    if (GoodID == 0)
                    {
                        System.Data.SqlClient.SqlCommand commandInsert = new System.Data.SqlClient.SqlCommand(commandStringInsert, sqlConnection);
                        commandInsert.Parameters.AddWithValue("@ValueProperty", value);
                        commandInsert.Parameters.AddWithValue("@TypeID", typeId);
                        inserted = commandInsert.ExecuteNonQuery();
                    }

                    System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(commandString, sqlConnection);
                    command.Parameters.AddWithValue("@GoodID", goodId);
                    command.Parameters.AddWithValue("@ValueProperty", value);
                    command.Parameters.AddWithValue("@TypeID", typeId);

                    // Returns false when no row was inserted and every row already held the value.
                    return command.ExecuteNonQuery() + inserted > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodProperty_v3.InsertUpdate_v3]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        #endregion
    }
}
