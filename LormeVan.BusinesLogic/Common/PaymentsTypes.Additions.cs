using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
    public partial class PaymentsTypes
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public override string ToString() => Name;

        /// <summary>
        /// Виды оплаты из [PaymentsTypes] (GetAll)
        /// </summary>
        public static List<PaymentsTypes> AllTypes { get; set; } = new List<PaymentsTypes>();

        /// <summary>
        /// Загрузить виды оплаты в AllTypes; isMessage - показать ошибку пользователю
        /// </summary>
        public static bool GetAll(bool isMessage = true)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    AllTypes = connection.Query<PaymentsTypes>("SELECT [ID], [Name] FROM [PaymentsTypes] ORDER BY [ID]").ToList();
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [PaymentsTypes.GetAll]", ELogStatus.Error, isMessage, true);
                return false;
            }
        }
    }

    public partial class Payments
    {
        /// <summary>Старая форма добавления платежа (импорт из 1С): ещё одна строка перед датой, в её вызове пустая</summary>
        public static int InsertPayment(int OperType, string DocPrefix, int DocNumber, int PartnerID, int ObjectID,
            decimal PaySum, int PayType, int Sign, string PayTransaction, string Note, string MachineName, string info, DateTime DatePay) =>
            InsertPayment(OperType, DocPrefix, DocNumber, PartnerID, ObjectID, PaySum, PayType, Sign, PayTransaction, Note, MachineName, DatePay);

        /// <summary>Добавление платежа с примечанием (знак - по типу операции)</summary>
        public static bool AddPayment(OperationData opData, int MaxDocNumber, decimal paySum, int payType, string note) =>
            AddPayment(opData, MaxDocNumber, paySum, payType, GetSign.SignPay(opData.TypeOperation), note);

        /// <summary>Добавление платежа с заданным знаком и примечанием</summary>
        public static bool AddPayment(OperationData opData, int MaxDocNumber, decimal paySum, int payType, int sign, string note) =>
            InsertPayment(opData.TypeOperation, opData.Object.DocPrefix, MaxDocNumber, opData.Partner.ID, opData.Object.ID,
                paySum, payType, sign, string.Empty, note ?? string.Empty, opData.MachineName, opData.PayDate) > 0;

        /// <summary>
        /// Оплаты документа (вид оплаты с названием и сумма)
        /// </summary>
        public static List<Payment_v2> Get(int operType, int objectId, int docNumber)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    return connection.Query<Payment_v2>(
                        "SELECT P.[PayType], CAST(P.[PaySum] AS DECIMAL(18, 2)) AS [PaySum], ISNULL(PT.[Name], '') AS [Name] FROM [Payments] P " +
                        "LEFT JOIN [PaymentsTypes] PT ON PT.[ID] = P.[PayType] " +
                        "WHERE P.[OperType] = @OperType AND P.[ObjectID] = @ObjectID AND P.[DocNumber] = @DocNumber ORDER BY P.[ID]",
                        new { OperType = operType, ObjectID = objectId, DocNumber = docNumber }).ToList();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Payments.Get]", ELogStatus.Error, false, true);
                return new List<Payment_v2>();
            }
        }
    }

    public partial class ItemType
    {
        public ItemType()
        {
        }

        public ItemType(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public ItemType(string value, string name)
        {
            Value = value;
            Name = name;
        }

        public int ID { get; set; }

        /// <summary>
        /// Системы налогообложения (ETaxSystem)
        /// </summary>
        public static List<ItemType> TaxTypes() =>
            Enum.GetValues(typeof(ETaxSystem)).Cast<ETaxSystem>().Select(t => new ItemType((int)t, Translate_v2.Get(t.ToString()))).ToList();

        /// <summary>
        /// Виды оплаты ([PaymentsTypes])
        /// </summary>
        public static List<ItemType> GetPayTypes()
        {
            PaymentsTypes.GetAll(false);
            return PaymentsTypes.AllTypes.Select(p => new ItemType(p.ID, p.Name)).ToList();
        }

        /// <summary>
        /// Направление записи кассовой книги ([CashBook].[Sign]): 1 - приход, -1 - расход
        /// </summary>
        public static List<ItemType> GetSignPay() => new List<ItemType>
        {
            new ItemType(1, "Приход"),
            new ItemType(-1, "Расход")
        };
    }
}
