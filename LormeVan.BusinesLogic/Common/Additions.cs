using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

// Members that callers of these 017 classes use and the classes lack (written from the callers).
namespace LormeVan.BusinesLogic
{
    public partial class Operation
    {
        /// <summary>Знак движения строки (GetSign.SignDoc)</summary>
        public int Sign { get; set; }

        /// <summary>Набор (комплект), из которого строка</summary>
        public Set Set { get; set; }

        /// <summary>Сотрудник строки</summary>
        public User_v3 Employee { get; set; }

        public VAT VatInGroup { get; set; } = new VAT();

        public VAT VatOutGroup { get; set; } = new VAT();

        public int VatInGroupID { get; set; }

        public int VatOutGroupID { get; set; }

        /// <summary>Приходная цена до ручного изменения</summary>
        public decimal PriceInNotEdit { get; set; }

        /// <summary>Первая приходная цена поставщика</summary>
        public decimal PriceFirstSupplier { get; set; }

        /// <summary>Сумма строки по цене продажи</summary>
        public decimal TotalPriceOut => GoodTotal;

        /// <summary>Строка отгружена</summary>
        public bool IsShipped { get; set; }
    }

    public partial class OperationData
    {
        /// <summary>Пользователь, проводящий операцию</summary>
        public User_v3 User { get; set; } = CurrentSettings_v2.ActiveUser;

        public string DocPrefix { get; set; } = string.Empty;
    }

    public partial class Good_v2
    {
        public GoodProperty_v3 Property { get; set; } = new GoodProperty_v3();
    }

    public static partial class Operations
    {
        /// <summary>
        /// Есть ли на объекте документ типа operType, созданный после date (isActive - только проведённые)
        /// </summary>
        public static bool IsExistDocument(DateTime date, int objectId, bool isActive, ECodeOperationType operType)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    string query = "SELECT COUNT([ID]) FROM [Operations] WHERE [OperType] = @OperType AND [ObjectID] = @ObjectID AND [CreatedDateTime] >= @Date AND [CreatedDateTime] <= GETDATE()"
                        + (isActive ? " AND [Status] = 1" : string.Empty);
                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@ObjectID", objectId);
                        cmd.Parameters.AddWithValue("@OperType", (int)operType);
                        cmd.Parameters.AddWithValue("@Date", date.AddSeconds(1));
                        return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return true;
            }
        }

        /// <summary>
        /// Второй объект документа перемещения (тот же номер и префикс на другом объекте)
        /// </summary>
        public static Object_v3 GetObjectTransfer(ECodeOperationType operType, int objectId, int docNumber, string docPrefix)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    using (SqlCommand cmd = new SqlCommand("SELECT TOP 1 [ObjectID] FROM [Operations] WHERE [OperType] IN (@Transfer, @TransferIn) AND [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [ObjectID] <> @ObjectID", con))
                    {
                        cmd.Parameters.AddWithValue("@Transfer", (int)ECodeOperationType.Transfer);
                        cmd.Parameters.AddWithValue("@TransferIn", (int)ECodeOperationType.TransferIn);
                        cmd.Parameters.AddWithValue("@DocNumber", docNumber);
                        cmd.Parameters.AddWithValue("@DocPrefix", docPrefix ?? string.Empty);
                        cmd.Parameters.AddWithValue("@ObjectID", objectId);
                        object id = cmd.ExecuteScalar();
                        if (id == null || id == DBNull.Value)
                            return null;
                        return TeltaRexData.Objects.FirstOrDefault(o => o.ID == Convert.ToInt32(id));
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return null;
            }
        }

        /// <summary>
        /// Удалить строки переучёта со статусом 3 (задание Hangfire)
        /// </summary>
        public static int DeleteRevision()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    using (SqlCommand cmd = new SqlCommand("DELETE FROM [Operations] WHERE [CreatedDateTime] <= @Limit AND [Status] = 3", con) { CommandTimeout = 120 })
                    {
                        cmd.Parameters.AddWithValue("@Limit", DateTime.Now);
                        return cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return 0;
            }
        }
    }

    public static partial class Excises
    {
        /// <summary>
        /// Записать марку со статусом
        /// </summary>
        public static int AddExcise(string excise, EStatusExcise status, int objectId, int goodId)
            => UpdateExciseStatus(excise, (int)status, objectId, goodId);

        /// <summary>
        /// Сколько уже списано по марке (кеге) на объекте
        /// </summary>
        public static decimal GetWrittenOffQuantity(string excise, int goodId, int objectId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    using (SqlCommand cmd = new SqlCommand("SELECT ISNULL(SUM([Quantity]), 0) FROM [EGAISExcise] WHERE [Excise] = @Excise AND [GoodID] = @GoodID AND [ObjectID] = @ObjectID AND [Status] = @Status", con))
                    {
                        cmd.Parameters.AddWithValue("@Excise", excise);
                        cmd.Parameters.AddWithValue("@GoodID", goodId);
                        cmd.Parameters.AddWithValue("@ObjectID", objectId);
                        cmd.Parameters.AddWithValue("@Status", (int)EStatusExcise.WriteBeerTap);
                        return Convert.ToDecimal(cmd.ExecuteScalar());
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return 0;
            }
        }
    }

    public static partial class MarkProduction
    {
        public static long GetGTIN(string dataMatrix, EMarkCodeType markCodeType) => GetGTIN(dataMatrix);

        public static string GetSerial(string dataMatrix, EMarkCodeType markCodeType) => GetSerial(dataMatrix);

        /// <summary>
        /// Разобрать отсканированный код: тип, значение и GTIN
        /// </summary>
        public static ItemMark ToMarkType(string code, out long gtin)
        {
            EMarkCodeType type = GetCodeType(code);
            gtin = type == EMarkCodeType.None ? 0 : GetGTIN(code);
            return new ItemMark
            {
                MarkCodeType = type,
                Value = code,
                ShortValue = type == EMarkCodeType.None ? string.Empty : $"01{gtin:D14}21{GetSerial(code)}",
            };
        }

        /// <summary>
        /// Товар продаётся только с проверкой марки
        /// </summary>
        public static bool IsRequiredMark(Good_v3 good) => good != null && good.Property != null && good.Property.GoodSubType != EGoodSubType.Common;
    }

    public static partial class Bonuses
    {
        /// <summary>
        /// Удалить бонусы партнёра
        /// </summary>
        public static bool RemoveBonuses(int partnerId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    using (SqlCommand cmd = new SqlCommand("DELETE FROM [Bonuses] WHERE [PartnerID] = @PartnerID", con))
                    {
                        cmd.Parameters.AddWithValue("@PartnerID", partnerId);
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                AppLogs.MessageLog(sqlEx, "", ELogStatus.Information, false);
                return false;
            }
        }
    }

    public partial class DictionaryGroups
    {
        /// <summary>
        /// Группы товаров
        /// </summary>
        public static bool GetAll(out List<DictionaryGroups> groups)
        {
            groups = GetGroupsList(ECodeDataType.Goods) ?? new List<DictionaryGroups>();
            return true;
        }
    }

    public partial class Table
    {
        /// <summary>
        /// Загрузить столы в TeltaRexData.Tables
        /// </summary>
        public static bool GetTables_v2()
        {
            List<Table> tables = GetTables(0);
            TeltaRexData.Tables.Clear();
            TeltaRexData.Tables.OriginalList.Clear();
            TeltaRexData.Tables.AddRange(tables ?? new List<Table>());
            return tables != null;
        }

        /// <summary>
        /// Стол из TeltaRexData.Tables с этим ID
        /// </summary>
        public Table GetTable() => TeltaRexData.Tables.FirstOrDefault(t => t.ID == ID) ?? this;
    }
}

namespace LormeVan.BusinesLogic
{
    public partial class Good_v3
    {
        /// <summary>Характеристика (атрибут) товара в строке</summary>
        public int AttributeID { get; set; }
    }
}
