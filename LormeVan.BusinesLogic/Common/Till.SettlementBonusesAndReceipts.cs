using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Способ расчёта чека на кассе (OperationData.SettlementMode)
    /// </summary>
    public enum ESettlementMode
    {
        /// <summary>Полный расчёт</summary>
        FullPayment = 0,
        /// <summary>Предоплата: остатки товаров не уменьшаются</summary>
        Prepayment = 1,
    }

    /// <summary>
    /// Бонусная система (настройка BonusesService); 0 - не используется
    /// </summary>
    public enum EBonusesService
    {
        Нет = 0,
        /// <summary>UDS Game</summary>
        UDS_Game = 1,
        /// <summary>Карты TelraTix (MethodsTelraTix)</summary>
        TelraTix = 2,
        /// <summary>Ягода (Yagoda_api)</summary>
        Yagoda = 3,
        /// <summary>Бонусы начисляются только покупателю с картой (не клиенту по умолчанию)</summary>
        ShopForIndividual = 5,
        /// <summary>Бонусы начисляются только клиенту по умолчанию (юр. лицо)</summary>
        ShopForYurYaur = 6,
        /// <summary>Карты Storino: бонусы на кассе не начисляются</summary>
        StorinoCards = 7,
        /// <summary>Внешний сервис: бонусы на кассе не начисляются</summary>
        ExternalServices = 8,
        /// <summary>Промокоды: бонусы на кассе не начисляются</summary>
        PromiumCode = 9,
    }

    /// <summary>
    /// Статусы заказа мобильного приложения в [Orders].[Status] (номера вне значений EOrderStatus)
    /// </summary>
    public enum EMobileAppOrderStatus
    {
        /// <summary>Заказ собирается</summary>
        ASSEMBLE = 40,
        /// <summary>Заказ готов к выдаче</summary>
        READY = 41,
        /// <summary>Заказ выдан</summary>
        ISSUED = 42,
    }

    /// <summary>
    /// Модификатор позиции чека
    /// </summary>
    public class ReceiptModifier
    {
        public int GoodID { get; set; }
        public decimal Quantity { get; set; }
    }

    public partial class OperationData
    {
        /// <summary>Печатать фискальный чек при проведении (снимается, когда чек уже напечатан)</summary>
        public bool IsPrintFP { get; set; } = true;

        /// <summary>Создавать заказ при оплате (CreateOrderInShop сам проверяет режим и настройку IsCreateOrderAfterPayInShop)</summary>
        public bool IsCreateOrder { get; set; } = true;

        /// <summary>Печатать товарный чек после оплаты</summary>
        public bool IsGoodDocPrint { get; set; }

        /// <summary>Изменения пришли из другого окна: заказ не обновлять</summary>
        public bool IsBlockRefresh { get; set; }

        /// <summary>Примечание чека, сохранённое до печати</summary>
        public string NoteCache { get; set; } = string.Empty;

        /// <summary>Способ расчёта чека</summary>
        public ESettlementMode SettlementMode { get; set; } = ESettlementMode.FullPayment;

        /// <summary>Остатки товаров (товар, характеристика) с учётом строк текущего чека</summary>
        public Dictionary<(int goodId, int attributeId), decimal> StoreForChange { get; } = new Dictionary<(int goodId, int attributeId), decimal>();

        /// <summary>Сумма чека в фискальном регистраторе (для окна оплаты)</summary>
        public string InfoTotalSumInFP { get; set; } = string.Empty;

        /// <summary>Сумма чека без фискального регистратора (для окна оплаты)</summary>
        public string InfoSumWithoutFP { get; set; } = string.Empty;

        /// <summary>Строки текущего чека (для окна оплаты)</summary>
        public BindingSource operations { get; set; }
    }

    public partial class Payment_v2
    {
        /// <summary>Оплата только для фискального чека: в платежи документа не записывается</summary>
        public bool IsFiscalOnly { get; set; }
    }

    public partial class Order
    {
        /// <summary>
        /// Записать статус заказа
        /// </summary>
        public bool UpdateStatusOrder(int status) => UpdateStatusOrder(status, -1);

        /// <summary>
        /// Добавить/обновить позицию заказа; isNew - позиция добавлена на кассе (запись та же)
        /// </summary>
        public static bool AddUpdatePosition(Order order, Operation op, bool isNew) => AddUpdatePosition(order, op);
    }

    public partial class ReceiptDetail
    {
        /// <summary>Строка заказа (Operation.ID), к которой относится строка печати</summary>
        public int PositionID { get; set; }

        /// <summary>Комплект, в который входит товар</summary>
        public int SetID { get; set; }

        /// <summary>Модификаторы позиции</summary>
        public List<ReceiptModifier> Modifiers { get; set; }

        /// <summary>Сотрудник, выполняющий позицию</summary>
        public int EmployeeID { get; set; }
    }

    public partial class GoodModifier
    {
        /// <summary>Наименьшее количество модификатора, вводимое кассиром (0 - без ограничения)</summary>
        public decimal MinQuantity { get; set; }

        /// <summary>Наибольшее количество модификатора, вводимое кассиром (0 - без ограничения)</summary>
        public decimal MaxQuantity { get; set; }
    }

    public static partial class Reporting
    {
        /// <summary>
        /// Показать документы из строк PrintManager (printDocuments) с данными printData
        /// </summary>
        public static void PreviewDocumens_v2(BindingSource printDocuments, PrintData printData)
        {
            var listPrint = printDocuments.Cast<DataRowView>().Select(r => new PrintManager_v2 { GUID = r["GUID"].ToString(), DocName = r["DocName"].ToString(), DocFilePath = r["DocFilePath"].ToString() }).ToList();
            using (var report = new FastReport.Report())
            {
                PreviewDocumens_v3(listPrint, printData, report);
                if (printData.IsDesign)
                    report.Design();
                else
                    report.ShowPrepared();
            }
        }
    }

    public static partial class Bonuses
    {
        /// <summary>
        /// Обновить баланс бонусов покупателя чека (opData.Partner.Bonuses) по записям базы
        /// </summary>
        public static bool ChangeBonuses(OperationData opData)
        {
            if (!GetBonuseSum(opData.Partner.ID, out decimal sum))
                return false;
            opData.Partner.Bonuses = sum;
            return true;
        }
    }

    public partial class GoodStore
    {
        /// <summary>
        /// Остаток товара (с характеристикой) объекта из базы
        /// </summary>
        public static decimal Get(int goodID, int attributeID, int objectID) => GetQuantity(GetQuantities(objectID), goodID, attributeID);
    }

    public partial class MethodsOperations
    {
        /// <summary>
        /// Проверка запрещённых дат продажи алкогольной продукции (даты окна «Запрет по датам», AlcoholSaleBan);
        /// алкоголь - товар со свойством вида товара (тип 10) '1', как в CheckAlcoholSaleTime
        /// </summary>
        public bool CheckAlcoholSaleDates(Operation op, ref string message)
        {
            if (CurrentSettings_v2.Country != 0 || op.Good.Property.GoodType != "1") return true;
            if (!AlcoholSaleBan.Load().Contains(DateTime.Today)) return true;
            message = string.Format("Запрещена продажа алкогольной продукции {0:dd.MM.yyyy}.", DateTime.Today);
            return false;
        }
    }

    /// <summary>
    /// Даты запрета продажи алкоголя (окно FAlcoholSaleBan), общая настройка AlcoholSaleBanDates (JSON)
    /// </summary>
    public static class AlcoholSaleBan
    {
        private const string KeyName = "AlcoholSaleBanDates";

        /// <summary>Даты из загруженных настроек; readFromDB - настройки перечитываются из базы</summary>
        public static List<DateTime> Load(bool readFromDB = false)
        {
            if (readFromDB) Configuration_v2.GetAll();
            string json = Configuration_v2.Get(KeyName, 0);
            return json == "NotConf" ? new List<DateTime>() : Newtonsoft.Json.JsonConvert.DeserializeObject<List<DateTime>>(json);
        }

        public static void Save(IEnumerable<DateTime> dates) =>
            Configuration_v2.AddUpdate(KeyName, Newtonsoft.Json.JsonConvert.SerializeObject(dates.Select(d => d.Date).Distinct().OrderBy(d => d)));
    }

    public partial class Document
    {
        /// <summary>
        /// Документ со строками (Get) по номеру, объекту, типу операции и компьютеру
        /// </summary>
        public static Document GetDocument(string docPrefix, int docNumber, int objectID, int operType, string machineName)
        {
            var document = new Document { DocPrefix = docPrefix, DocNumber = docNumber, ObjectID = objectID, OperType = (ECodeOperationType)operType, MachineName = machineName };
            document.Get();
            return document;
        }

        /// <summary>
        /// Товары документа с номером чека receiptNumber (для возврата по чеку)
        /// </summary>
        public static List<Item> GetByReceipt(int receiptNumber, int objectID, int operType)
        {
            var items = new List<Item>();
            GetSimpleDocuments(out List<Document> documents, (ECodeOperationType)operType, objectID, DateTime.MinValue, receiptNumber);
            var document = documents.FirstOrDefault();
            if (document == null || !document.Get())
                return items;
            foreach (Operation op in document.Items.Where(o => o.Good != null))
            {
                var item = new Item(op.Good) { Quantity = op.Quantity, PriceOut = op.PriceOut, Discount = op.Discount };
                if (op.AttributeID > 0)
                    item.Attribute = new GoodAttribute_v3 { ID = op.AttributeID, PriceOut = op.PriceOut, Value = op.AttributeValue };
                items.Add(item);
            }
            return items;
        }
    }

    public partial class Receipts
    {
        /// <summary>
        /// Итоги смены кассы deviceName по чекам [Receipts] после последнего Z-отчёта и оплатам объекта objectID
        /// </summary>
        public bool GetShiftInfo(string deviceName, int objectID)
        {
            const string sql = @"SELECT R.[ReceiptType], R.[ReceiptNumber], R.[TotalSum], R.[CreatedDateTime], R.[OperType], R.[DocNumber], R.[MachineName]
FROM [Receipts] R
WHERE R.[ECR] = @ECR AND R.[CreatedDateTime] > ISNULL((SELECT MAX(Z.[CreatedDateTime]) FROM [Receipts] Z WHERE Z.[ECR] = @ECR AND Z.[ReceiptType] = @ReportZ), '19000101')
ORDER BY R.[CreatedDateTime]";
            const string sqlPay = @"SELECT P.[PayType], SUM(P.[PaySum]) AS [PaySum]
FROM [Payments] P
JOIN [Receipts] R ON R.[DocNumber] = P.[DocNumber] AND R.[OperType] = P.[OperType] AND R.[MachineName] = P.[MachineName]
WHERE R.[ECR] = @ECR AND R.[ReceiptType] = @ReceiptType AND P.[ObjectID] = @ObjectID
  AND R.[CreatedDateTime] > ISNULL((SELECT MAX(Z.[CreatedDateTime]) FROM [Receipts] Z WHERE Z.[ECR] = @ECR AND Z.[ReceiptType] = @ReportZ), '19000101')
GROUP BY P.[PayType]";
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    var rows = conn.Query(sql, new { ECR = deviceName, ReportZ = (int)EReceiptType.ReportZ }).ToList();
                    if (rows.Count == 0)
                        return false;

                    var sales = rows.Where(r => (int)r.ReceiptType == (int)EReceiptType.Payment).ToList();
                    var refunds = rows.Where(r => (int)r.ReceiptType == (int)EReceiptType.Payment34).ToList();
                    var moneyIn = rows.Where(r => (int)r.ReceiptType == (int)EReceiptType.MoneyIn).ToList();
                    var moneyOut = rows.Where(r => (int)r.ReceiptType == (int)EReceiptType.MoneyOut).ToList();
                    var receipts = sales.Concat(refunds).ToList();

                    ShiftOpen = (DateTime)rows.First().CreatedDateTime;
                    ShiftClose = (DateTime)rows.Last().CreatedDateTime;
                    FirstReceiptNumber = receipts.Count > 0 ? receipts.Min(r => (int)r.ReceiptNumber) : 0;
                    LastReceiptNumber = receipts.Count > 0 ? receipts.Max(r => (int)r.ReceiptNumber) : 0;
                    CountSales = sales.Count;
                    CountRefunds = refunds.Count;
                    CountMoneyIn = moneyIn.Count;
                    CountMoneyOut = moneyOut.Count;
                    TotalSale = sales.Sum(r => (decimal)r.TotalSum);
                    TotalRefund = refunds.Sum(r => (decimal)r.TotalSum);
                    TotalMoneyIn = moneyIn.Sum(r => (decimal)r.TotalSum);
                    TotalMoneyOut = moneyOut.Sum(r => (decimal)r.TotalSum);
                    TotalSalePayments = conn.Query<Payment_v2>(sqlPay, new { ECR = deviceName, ReceiptType = (int)EReceiptType.Payment, ObjectID = objectID, ReportZ = (int)EReceiptType.ReportZ }).ToList();
                    TotalRefundPayments = conn.Query<Payment_v2>(sqlPay, new { ECR = deviceName, ReceiptType = (int)EReceiptType.Payment34, ObjectID = objectID, ReportZ = (int)EReceiptType.ReportZ }).ToList();
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Receipts.GetShiftInfo]", ELogStatus.Error, false, true);
                return false;
            }
        }
    }
}
