/*
 * Represents one accounting document, built from the Operations rows that share a number, prefix,
 * operation type and machine name, together with its Payments rows. The static list queries group
 * those rows into one Document per document. Get and GetFull load the individual rows into Items.
 * UpdateCommonInfo, RevokeRestoreDoc and Remove rewrite or delete every matching Operations and
 * Payments row. Partner, object, organization and user details are looked up by ID in the
 * in-memory TeltaRexData caches. The displayed sum and payment state are recomputed on every read
 * from Status, OperType, Total, PaySum and the price sums, and change events let bound views
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;
using Dapper;
using LormeVan.BusinesLogic.Components;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Класс - Документ
    /// </summary>
    public partial class Document : INotifyPropertyChanged
    {
        #region Реализация интерфейса INotifyPropertyChanged

        /// <summary>
        /// Backing value for SumPriceIn, stored with its sign as loaded or set; the property only
        /// ever exposes its absolute value.
        /// </summary>
        private decimal sumPriceIn;

        /// <summary>
        /// Backing value for SumPriceOut, also stored with its sign and exposed only as an absolute
        /// value.
        /// </summary>
        private decimal sumPriceOut;
        public event PropertyChangedEventHandler PropertyChanged;

        void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising with no subscribers a no-op. The name passed
            // must match a property name exactly for bindings to refresh.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Поля

        /// <summary> 
        /// Примечание в документе
        /// </summary>
        private string note = string.Empty;

        /// <summary> 
        /// Имя компьютера, на котором создан документ
        /// </summary>
        public string MachineName { get; set; } = string.Empty;

        /// <summary>
        /// Вид операции
        /// </summary>
        public ECodeOperationType OperType { get; set; }

        /// <summary>
        /// Номер документа
        /// </summary>
        public int DocNumber { get; set; }

        /// <summary>
        /// Префикс документа
        /// </summary>
        public string DocPrefix { get; set; }

        /// <summary>
        /// Номер чека Z-отчета
        /// </summary>
        public int ReceiptNumber { get; set; }

        /// <summary>
        /// Поставщик
        /// </summary>
        public int PartnerID { get; set; }
        /// <summary>
        /// Информация по поставщику
        /// </summary>
        public Partner_v3 Partner => TeltaRexData.Partners?.FirstOrDefault(p => p.ID == PartnerID) ?? new Partner_v3 { DisplayName = "Не используется" };

        /// <summary> 
        /// Объект
        /// </summary>
        public int ObjectID { get; set; }
        /// <summary> 
        /// Информация по объекту
        /// </summary>
        public Object_v3 Object => TeltaRexData.Objects?.FirstOrDefault(p => p.ID == ObjectID) ?? new Object_v3 { DisplayName = "Не используется" };

        /// <summary> 
        /// ID организации
        /// </summary>
        public int OrganizationID { get; set; }
        /// <summary> 
        /// Информация по организации
        /// </summary>
        public Organization_v3 Organization => TeltaRexData.Organizations?.FirstOrDefault(u => u.ID == OrganizationID) ?? new Organization_v3 { DisplayName = "Не используется" };

        /// <summary>
        /// ID пользователя создавшего документ
        /// </summary>
        public int UserID { get; set; }
        /// <summary>
        /// Информация по пользователю
        /// </summary>
        public User_v3 User => TeltaRexData.Users?.FirstOrDefault(u => u.ID == UserID) ?? new User_v3 { DisplayName = "Не используется" };

        /// <summary>
        /// ID ответственного лица
        /// </summary>
        public int EmployeeID { get; set; }
        /// <summary>
        /// Ответственное лицо
        /// </summary>
        public User_v3 Employee => TeltaRexData.Users?.FirstOrDefault(p => p.ID == EmployeeID) ?? new User_v3();

        /// <summary> 
        /// Сумма учетной цены в документе
        /// </summary>
        public decimal SumPriceIn
        {
            // Returns the magnitude, so a stored -150 reads as 150. DocSum for Inventory therefore
            // never takes a negative value from this property.
            get { return Math.Abs(sumPriceIn); }
            set
            {
                // Dapper fills this property through the setter as well, so loading a document
                // also raises the change event.
                sumPriceIn = value;
                RaisePropertyChanged("SumPriceIn");
            }
        }

        /// <summary> 
        /// Сумма розничной цены в документе
        /// </summary>
        public decimal SumPriceOut
        {
            // Same absolute-value rule as SumPriceIn. For Inventory documents DocSum may report
            // this value, depending on the InventoryPrice setting.
            get { return Math.Abs(sumPriceOut); }
            set
            {
                sumPriceOut = value;
                RaisePropertyChanged("SumPriceOut");
            }
        }

        /// <summary> 
        /// Сумма оплаты документа
        /// </summary>
        public decimal PaySum { get; set; }

        ///<summary> 
        ///Итоговая сумма документ со скидкой
        ///</summary>
        public decimal Total { get; set; }

        ///<summary> 
        ///Дата и время документа
        ///</summary>
        public DateTime CreatedDateTime { get; set; }

        ///<summary>
        ///Дата документа поставщика
        ///</summary>
        public DateTime DocInDate { get; set; }

        ///<summary>
        ///Примечание от поставщика
        ///</summary>
        public string DocInNote { get; set; }

        /// <summary>
        /// Примечание в документе
        /// </summary>
        public string Note
        {
            get { return note; }
            set
            {
                note = value;
                // Among the header fields only Note, SumPriceIn, SumPriceOut and Status raise
                // change events, so a bound view sees an updated note after UpdateCommonInfo.
                RaisePropertyChanged("Note");
            }
        }

        /// <summary>
        /// Состояние документа
        /// </summary>
        public int Status
        {
            get { return status; }
            set
            {
                // Events are raised for StatusType and StatusName because both are derived from
                // status. No event is raised under the name Status itself.
                status = value;
                RaisePropertyChanged("StatusType");
                RaisePropertyChanged("StatusName");
            }
        }

        /// <summary>
        /// Позиции документа
        /// </summary>
        public List<Operation> Items { get; set; } = new List<Operation>();

        /// <summary>
        /// Редактирование документа
        /// </summary>
        public bool IsEdit { get; set; }

        #endregion

        #region Свойства UI

        /// <summary>
        /// Только для чтения
        /// Имя вида операции на основном языке интерфейса программы
        /// </summary>
        public string OperTypeName
        {
            get
            {
                // The translation key is the enum member name, so renaming an ECodeOperationType
                // member changes the text that is looked up.
                return Translate_v2.Get(OperType.ToString());
            }
        }

        /// <summary>
        /// Только для чтения
        /// Сумма документа
        /// </summary>
        public decimal DocSum
        {
            get
            {
                // Chooses which stored figure stands for the document. Trading, transfer, order
                // and refund types use the discounted Total, Inventory uses a price sum, and every
                // other type gets zero.
                switch (OperType)
                {
                    case ECodeOperationType.Purchase:
                    case ECodeOperationType.Sale:
                    case ECodeOperationType.Waste:
                    case ECodeOperationType.Transfer:
                    case ECodeOperationType.TransferIn:
                    case ECodeOperationType.WriteOff:
                    case ECodeOperationType.RequestSupplier:
                    case ECodeOperationType.Invoice:
                    case ECodeOperationType.OrderClient:
                    case ECodeOperationType.ReserveSale:
                    case ECodeOperationType.RefundClient:
                    case ECodeOperationType.RefundSupplier:
                    case ECodeOperationType.Banquet:
                        return Total;
                    case ECodeOperationType.Inventory:
                        // Any nonzero global InventoryPrice setting selects the retail sum, and
                        // zero selects the accounting sum. Both values are absolute.
                        return CurrentSettings_v2.InventoryPrice != 0 ? SumPriceOut : SumPriceIn;
                    case ECodeOperationType.Production:
                    case ECodeOperationType.Cutting:
                    case ECodeOperationType.PriceChange:
                        // Production and Cutting get NotNeedPay from StatusType. PriceChange is
                        // not in that list, so with PaySum 0 it matches PaySum == DocSum and
                        // reports Pay.
                        return decimal.Zero;
                    default:
                        return decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Состояние документа
        /// </summary>
        private int status;

        /// <summary>
        /// The stored Status codes 0, 2 and 3 are checked first and take precedence. Any other code
        /// falls through to a check by operation type and then to a comparison of PaySum with
        /// DocSum.
        /// </summary>
        public EDocStatusType StatusType
        {
            get
            {
                switch (Status)
                {
                    case 0:
                        return EDocStatusType.Revoked;
                    case 2:
                        return EDocStatusType.Draft;
                    case 3:
                        return EDocStatusType.Reserve;
                    default:
                        // Any other Status value lands here, including 1, which RevokeRestoreBase
                        // writes when it restores a document.
                        switch (OperType)
                        {
                            case ECodeOperationType.Waste:
                            case ECodeOperationType.Production:
                            case ECodeOperationType.Transfer:
                            case ECodeOperationType.TransferIn:
                            case ECodeOperationType.WriteOff:
                            case ECodeOperationType.RequestSupplier:
                            case ECodeOperationType.Invoice:
                            case ECodeOperationType.OrderClient:
                            case ECodeOperationType.Cutting:
                            case ECodeOperationType.Banquet:
                                return EDocStatusType.NotNeedPay;
                            // The checks run in order and the first match wins. With DocSum 100, a
                            // PaySum of 0 gives NotPay, 40 gives PartPay, 120 gives Overpay and
                            // 100 gives Pay.
                            default:
                                if (PaySum == decimal.Zero && DocSum > decimal.Zero)
                                {
                                    return EDocStatusType.NotPay;
                                }
                                if (PaySum > decimal.Zero && PaySum < DocSum)
                                {
                                    return EDocStatusType.PartPay;
                                }
                                // With a negative DocSum, any positive PaySum is caught here
                                // before the PayLoss check. For example, DocSum -50 with PaySum 10
                                // gives Overpay.
                                if (PaySum > decimal.Zero && PaySum > DocSum)
                                {
                                    return EDocStatusType.Overpay;
                                }
                                // Also catches a zero-sum document with no payment: DocSum 0 and
                                // PaySum 0 give Pay.
                                if (PaySum == DocSum)
                                {
                                    return EDocStatusType.Pay;
                                }
                                // Reached only when PaySum is zero or negative and DocSum is below
                                // zero, for example DocSum -50 with PaySum 0.
                                if (DocSum < decimal.Zero)
                                {
                                    return EDocStatusType.PayLoss;
                                }
                                // Left for a negative PaySum with a non-negative DocSum that
                                // differs from it, such as PaySum -5 with DocSum 10. The list
                                // queries load PaySum through ABS, so this case needs a value
                                // assigned in code.
                                return EDocStatusType.NotDefined;
                        }
                }
            }

        }

        /// <summary>
        /// Только для чтения
        /// Состояние документа
        /// </summary>
        public string StatusName
        {
            get
            {
                // Turns the derived state into a localized label. The default branch covers
                // NotDefined and any value not listed.
                switch (StatusType)
                {
                    case EDocStatusType.New:
                        return Lang.Аннулирован;
                    case EDocStatusType.Draft:
                        return Lang.Черновик;
                    case EDocStatusType.Reserve:
                        return Lang.ВРезерве;
                    case EDocStatusType.Pay:
                        return Lang.Оплачен;
                    case EDocStatusType.NotPay:
                        return Lang.НетОплат;
                    case EDocStatusType.PartPay:
                        return Lang.ЧастичнаяОплата;
                    case EDocStatusType.Overpay:
                        return Lang.Переплата;
                    case EDocStatusType.PayLoss:
                        return Lang.Потери;
                    case EDocStatusType.NotNeedPay:
                        return Lang.Выполнено;
                    case EDocStatusType.Revoked:
                        return Lang.Аннулирован;
                    default:
                        return Lang.НеОпределен;
                }
            }
        }

        #endregion

        #region Собственные методы

        /// <summary>
        /// Удаляет документ
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            // Deletes only the database rows; this object and its Items stay as they are.
            return RemoveBase();
        }

        #endregion

        #region Методы получения информации из базы данных

        /// <summary>
        /// Только для чтения
        /// Получает список документов из БД
        /// </summary>
        public static void GetDocuments(out FilteredBindingList<Document> documents, DateTime startDate, DateTime endDate, int objectId, int operType)
        {
            // Инициализация
            documents = new FilteredBindingList<Document>();

            // Any failure, including SQL errors, is logged and swallowed. documents then keeps the
            // empty list assigned above, so an error and an empty result look the same to the
            // caller.
            try
            {
                StringBuilder strSql = new StringBuilder();

                // The inner query collapses each document's Operations rows into one row by
                // grouping on the header columns. Rows that differ in any grouped column make the
                // document appear more than once. Sign and Note are taken with MAX and
                // CreatedDateTime with MIN, and Total is forced to 0 for OperType 101.
                strSql.Append(@"SELECT Doc.[OperType], Doc.[DocPrefix], Doc.[DocNumber], ISNULL([Receipt].ReceiptNumber, '') AS [ReceiptNumber],
Doc.[PartnerID] AS [PartnerID], (CASE Doc.[PartnerID] WHEN 0 THEN '' ELSE P.[DisplayName] END) AS [PartnerDisplayName],
ISNULL(Ob.[ID], 0) AS [ObjectID], ISNULL(Ob.[DisplayName], '') AS [ObjectDisplayName], Doc.[OrganizationID], Doc.[Total], Doc.[SumPriceIn], 
Doc.[SumPriceOut], ISNULL(ABS(PayDoc.[PaySum]), 0) AS [PaySum], Doc.[Sign], Doc.[CreatedDateTime],
Doc.[CreatedUserID] AS [UserID], Doc.[EmployeeID], Doc.[DocInNote], Doc.[DocInDate], Doc.[Note], Doc.[MachineName], Doc.[Status]
FROM (SELECT [OperType], [DocPrefix], [DocNumber], MAX([Sign]) AS [Sign], (CASE WHEN OperType = 101 THEN 0 ELSE  SUM([Total] - [RoundSum]) END) AS Total, SUM(ROUND([PriceIn], 2) * [Quantity]) AS [SumPriceIn], ");

                // Only the SumPriceOut expression depends on the requested type. Type 1 ignores
                // Discount, 0 or below ignores it only on rows of OperType 1, and every other type
                // applies it. For example, PriceOut 100, Discount 10, Quantity 2 and RoundSum 0.5
                // give (100 - 10) * 2 - 0.5 = 179.5.
                if (operType == 1)
                {
                    strSql.Append(@"SUM(CAST([PriceOut] AS DECIMAL(30,2)) * CAST([Quantity] AS DECIMAL(30,3)) - [RoundSum]) AS [SumPriceOut], ");
                }
                else if (operType <= 0)
                {
                    strSql.Append(@"SUM(CAST([PriceOut] - [PriceOut] / 100 * (CASE [OperType] WHEN 1 THEN 0 ELSE [Discount] END) AS DECIMAL(30,2)) * CAST([Quantity] AS DECIMAL(30,3)) - [RoundSum]) AS [SumPriceOut], ");
                }
                else
                {
                    strSql.Append(@"SUM(CAST([PriceOut] - [PriceOut] / 100 * [Discount] AS DECIMAL(30,2)) * CAST([Quantity] AS DECIMAL(30,3)) - [RoundSum]) AS [SumPriceOut], ");
                }
                // Rows with OperType 4 are aggregated separately: Total is halved and both price
                // sums are multiplied by Sign, so two rows with Total 60 each yield 60. Payments
                // are summed with their Sign and matched on number, type, object and machine. The
                // receipt number is the highest one of types 2 or 34 on the payment's edited
                // machine name, so a document without payments gets none. WHERE 1=1 lets every
                // later filter begin with AND.
                strSql.Append(@"[PartnerID], [ObjectID], [OrganizationID], MIN([CreatedDateTime]) AS [CreatedDateTime], [CreatedUserID], [EmployeeID], [DocInNote], [DocInDate], MAX([Note]) as [Note], [MachineName], [Status]
FROM Operations
WHERE NOT [OperType] = 4
GROUP BY [OperType], [DocPrefix], [DocNumber], [PartnerID], [ObjectID], [OrganizationID], [CreatedUserID], [EmployeeID], [DocInNote], [DocInDate], [Status], [MachineName]

UNION ALL

SELECT [OperType], [DocPrefix], [DocNumber], 
MAX([Sign]) AS [Sign],SUM(Total)/2, 
SUM(ROUND([PriceIn],2) * [Quantity] * [Sign]) AS [SumPriceIn], 
SUM(ROUND(([PriceOut] - [PriceOut] / 100 * [Discount]) * [Quantity]  * [Sign] - [RoundSum],2)) AS [SumPriceOut],
[PartnerID], [ObjectID], [OrganizationID], MIN([CreatedDateTime]) AS [CreatedDateTime], [CreatedUserID], [EmployeeID], [DocInNote], [DocInDate], MAX([Note]) as [Note], [MachineName], [Status]
FROM Operations
WHERE [OperType] = 4
GROUP BY [OperType], [DocPrefix], [DocNumber], [PartnerID], [ObjectID], [OrganizationID], 
 [CreatedUserID], [EmployeeID], [DocInNote], [DocInDate], [Status], [MachineName]) AS [Doc]
LEFT JOIN (SELECT Pay.[OperType], Pay.[DocNumber], Pay.[ObjectID], SUM(Pay.[PaySum] * Pay.[Sign]) AS [PaySum], Pay.[MachineName], MAX(CASE Pay.[EditedMachineName] WHEN '' THEN Pay.[MachineName] ELSE Pay.[EditedMachineName] END) AS [EditedMachineName]
FROM Payments Pay GROUP BY Pay.[OperType], Pay.[DocNumber], Pay.[ObjectID], Pay.[MachineName]) AS PayDoc ON PayDoc.[DocNumber] = Doc.[DocNumber] AND PayDoc.OperType =  Doc.OperType AND PayDoc.ObjectID = Doc.[ObjectID] AND PayDoc.[MachineName] = Doc.[MachineName]
LEFT JOIN Partners P ON P.[ID] = Doc.[PartnerID]
LEFT JOIN Objects Ob ON Ob.[ID] = Doc.[ObjectID]
LEFT JOIN (SELECT MAX([ReceiptNumber]) AS [ReceiptNumber], [DocNumber], [OperType], [MachineName] FROM [Receipts] WHERE [OperType] IN (2, 34) GROUP BY [DocNumber], [OperType], [MachineName]) AS Receipt ON Receipt.DocNumber = PayDoc.DocNumber AND Receipt.[MachineName] = PayDoc.[EditedMachineName] AND Receipt.OperType = PayDoc.OperType WHERE 1=1");

                // DateTime.MinValue means no lower bound. Otherwise @StartDate is sent as that
                // date at 00:00:00, so the time part of startDate is ignored.
                if (startDate != DateTime.MinValue)
                {
                    strSql.Append(" AND Doc.[CreatedDateTime] >= @StartDate");
                }
                // Likewise @EndDate becomes the end date at 23:59:59, so the range includes both
                // end days in full.
                if (endDate != DateTime.MinValue)
                {
                    strSql.Append(" AND Doc.[CreatedDateTime] <= @EndDate");
                }

                // Type filter by request: 7 or 8 shows both transfer types, 101 shows only 101, -1
                // shows all types except 101, 0 shows every type, and any other value must match
                // exactly. In every case objectId 0 means any object.
                if (operType == 7 || operType == 8)
                {
                    // Если операция является Перемещением или Перемещением Приход, выводим документы обоих видов

                    if (objectId != 0)
                    {
                        // The two enum values are formatted into the SQL text as integers, and the
                        // object condition is repeated in both alternatives.
                        strSql.AppendFormat(" AND ((Doc.[ObjectID] = @ObjectID AND Doc.[OperType] = {0}) OR (Doc.[ObjectID] = @ObjectID AND Doc.[OperType] = {1}))", (int)ECodeOperationType.Transfer, (int)ECodeOperationType.TransferIn);
                    }
                    else
                    {
                        strSql.AppendFormat(" AND (Doc.[OperType] = {0} OR Doc.[OperType] = {1})", (int)ECodeOperationType.Transfer, (int)ECodeOperationType.TransferIn);
                    }
                }

                else if (operType == 101)
                {
                    if (objectId == 0)
                    {
                        strSql.Append(" AND Doc.[OperType] = 101");
                    }
                    else
                    {
                        strSql.Append(" AND (Doc.[ObjectID] = @ObjectID AND Doc.[OperType] = 101)");
                    }
                }
                // Для операции с всеми документами - OperType = -1
                else if (operType == -1)
                {
                    if (objectId == 0)
                    {
                        strSql.AppendFormat(" AND NOT Doc.[OperType] = {0}", 101);
                    }
                    else
                    {
                        strSql.AppendFormat(" AND Doc.[ObjectID] = @ObjectID AND NOT Doc.[OperType] = {0}", 101);
                    }
                }
                else if (operType == 0)
                {
                    // With type 0 only the object and date filters apply, so documents of type 101
                    // are included here, unlike with -1.
                    if (objectId != 0)
                    {
                        strSql.Append(" AND Doc.[ObjectID] = @ObjectID");
                    }
                }
                else
                {
                    if (objectId == 0)
                    {
                        strSql.Append(" AND Doc.[OperType] = @OperType");
                    }
                    else
                    {
                        strSql.Append(" AND Doc.[ObjectID] = @ObjectID AND Doc.[OperType] = @OperType");
                    }
                }

                // Newest first, ordered by the earliest row time of each document.
                strSql.Append(" ORDER BY CreatedDateTime DESC");

                // The connection opens inside the scope from
                // TransactionBuilder.CreateReadUncommitted, so it enlists in that transaction. The
                // scope is never completed; only reading happens inside it.
                using (TransactionBuilder.CreateReadUncommitted())
                {
                    using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        // Both dates are sent as formatted strings, not as DateTime values, and
                        // SQL Server converts them when comparing with CreatedDateTime.
                        object param = new
                        {
                            ObjectId = objectId,
                            OperType = operType,
                            StartDate = startDate.ToString("yyyy-MM-ddT00:00:00"),
                            EndDate = endDate.ToString("yyyy-MM-ddT23:59:59")
                        };

                        // Dapper maps columns onto Document properties by name, going through the
                        // setters, so SumPriceIn, SumPriceOut, Note and Status raise events while
                        // loading.
                        IEnumerable<Document> result = conn.Query<Document>(strSql.ToString(), param);

                        documents = new FilteredBindingList<Document>(result.ToList());
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown.
                AppLogs.MessageLog(e, "Method [Document.GetDocuments]", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Только для чтения
        /// Получает список документов
        /// </summary>
        public static void GetSimpleDocuments(out List<Document> documents, ECodeOperationType operType, int objectId, DateTime dateTime, int receiptNumber = 0)
        {
            // Инициализация
            documents = new List<Document>();

            // As in GetDocuments, errors are logged and swallowed, and the caller receives the
            // empty list assigned before the try.
            try
            {
                StringBuilder strSql = new StringBuilder();

                // Groups the Operations rows directly. Revoked rows (Status 0) and other operation
                // types are excluded. SumPriceOut always applies Discount here, and Total sums the
                // raw row totals without subtracting RoundSum. The payment and receipt joins match
                // those in GetDocuments.
                strSql.Append(@"SELECT Doc.[OperType], Doc.[DocPrefix], Doc.[DocNumber], ISNULL([Receipt].ReceiptNumber, '') AS [ReceiptNumber],
                                       Doc.[PartnerID], Doc.[ObjectID], SUM(CAST(Doc.[PriceOut] - Doc.[PriceOut] / 100 * Doc.[Discount] AS DECIMAL(30,2)) * CAST(Doc.[Quantity] AS DECIMAL(30,3)) - Doc.[RoundSum]) AS [SumPriceOut],
                                       SUM(Doc.[Total]) AS [Total], ISNULL(ABS(PayDoc.[PaySum]), 0) AS [PaySum], Doc.[CreatedDateTime], 
                                       Doc.[CreatedUserID], Doc.[EmployeeID], Doc.[Note], Doc.[MachineName], Doc.[Status]
                                FROM Operations AS [Doc]
                                LEFT JOIN (SELECT Pay.[OperType], Pay.[DocNumber], Pay.[ObjectID], SUM(Pay.[PaySum] * Pay.[Sign]) AS [PaySum],  Pay.[MachineName], MAX(CASE Pay.[EditedMachineName] WHEN '' THEN Pay.[MachineName] ELSE Pay.[EditedMachineName] END) AS [EditedMachineName]
                                FROM Payments Pay 
                                GROUP BY Pay.[OperType], Pay.[DocNumber], Pay.[ObjectID], Pay.[MachineName]) AS PayDoc ON PayDoc.[DocNumber] = Doc.[DocNumber] AND PayDoc.OperType =  Doc.OperType AND PayDoc.ObjectID = Doc.[ObjectID] AND PayDoc.[MachineName] = Doc.[MachineName]
                                LEFT JOIN (SELECT MAX([ReceiptNumber]) AS [ReceiptNumber], [DocNumber], [OperType], [MachineName] FROM [Receipts] WHERE [OperType] IN (2, 34) GROUP BY [DocNumber], [OperType], [MachineName]) AS Receipt ON Receipt.DocNumber = PayDoc.DocNumber AND Receipt.[MachineName] = PayDoc.[EditedMachineName] AND Receipt.OperType = PayDoc.OperType
                                WHERE Doc.[Status] != 0 AND Doc.[OperType] = @OperType ");

                // The date filter covers the single calendar day of dateTime and applies only when
                // no receipt number is given. A search by receipt number therefore spans all
                // dates.
                if (dateTime != DateTime.MinValue && receiptNumber == 0)
                {
                    strSql.Append(" AND Doc.[CreatedDateTime] >= @StartDate AND Doc.[CreatedDateTime] <= @EndDate");
                }
                if (objectId != 0)
                {
                    strSql.Append(" AND (Doc.[ObjectID] = @ObjectID)");
                }
                // A condition on the joined Receipt column makes the receipt match mandatory, so
                // only documents whose highest receipt number equals the given one are returned.
                if (receiptNumber > 0)
                {
                    strSql.Append(" AND Receipt.ReceiptNumber = @ReceiptNumber");
                }


                // The GROUP BY repeats the non-aggregated select expressions, including their
                // ISNULL forms. CreatedDateTime is grouped, so rows of one document with different
                // times become separate entries.
                strSql.Append(@" GROUP BY Doc.[OperType], Doc.[DocPrefix], Doc.[DocNumber], ISNULL([Receipt].ReceiptNumber, ''), Doc.[PartnerID], Doc.[ObjectID], 
                                          Doc.[ObjectID], ISNULL(ABS(PayDoc.[PaySum]), 0), Doc.[CreatedDateTime], Doc.[CreatedUserID], Doc.[EmployeeID], Doc.[Note], Doc.[MachineName], Doc.[Status]");

                strSql.Append(" ORDER BY Doc.[CreatedDateTime] DESC");

                using (TransactionBuilder.CreateReadUncommitted())
                {
                    using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        object param = new
                        {
                            ObjectId = objectId,
                            OperType = (int)operType,
                            StartDate = dateTime.ToString("yyyy-MM-ddT00:00:00"),
                            EndDate = dateTime.ToString("yyyy-MM-ddT23:59:59"),
                            ReceiptNumber = receiptNumber
                        };

                        IEnumerable<Document> result = conn.Query<Document>(strSql.ToString(), param);

                        // The rows are mapped directly into the result list, under the same
                        // enlisted read scope as GetDocuments.
                        documents = new List<Document>(result);
                    }
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Document.GetSimpleDocuments]", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Получает табличную часть документа
        /// </summary>
        /// <returns></returns>
        public bool Get()
        {
            // On failure the method logs the error, returns false and leaves Items unchanged. On
            // success Items is replaced entirely.
            try
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append(@"SELECT Op.[ID], Op.[GoodID], Op.[OperType], Op.[ObjectID],
                       G.[DisplayName], G.[PrintName], G.[MeasureMain] AS [Measure], G.[GroupID], VG.[Code] AS [VatGroupCode], VG.[VatValue],
                       Op.[AttributeID], ISNULL(GA.[Value], '') AS [AttributeValue], Op.[Quantity], Op.[Sign], Op.[PriceIn], Op.[PriceInNotEdit],
                       Op.[PriceOut], Op.[PriceOutNotEdit], Op.[Discount], Op.[PriceFirstSupplier], 
                       Op.[VatIn], Op.[VatInGroupID], Op.[VatInRate], Op.[VatOut], Op.[VatOutGroupID], Op.[VatOutRate], 
                       Op.[CurrencyID], Op.[CurrencyValue], Op.[EmployeeID], Op.[Note], Op.[CreatedUserID], Op.[CreatedDateTime], Op.[DocInNote], Op.[DocInDate], Op.[RoundSum], Op.[IsShipped]
                FROM [Operations] Op
                LEFT JOIN Goods G ON G.ID = Op.[GoodID]
                LEFT JOIN VatsGroups VG ON VG.ID = G.[VatGroupID]
                LEFT JOIN GoodsAttributes GA ON GA.ID=Op.[AttributeID]
                WHERE Op.[DocNumber] = @DocNumber AND Op.[MachineName] = @MachineName ");

                // For transfers, rows of both transfer types with this number and machine name are
                // loaded. Object and prefix are not filtered, so rows of the counterpart object
                // come in too.
                if (OperType == ECodeOperationType.Transfer || OperType == ECodeOperationType.TransferIn)
                {
                    strSql.Append(" AND Op.[OperType] IN (7, 8)");
                }
                else
                {
                    // Every other type is narrowed by type and object. The prefix is not part of
                    // the match here either.
                    strSql.Append(" AND Op.[OperType] = @OperType AND Op.[ObjectID] = @ObjectID");
                }

                strSql.Append(" ORDER BY Op.[ID]");

                // No transaction scope is used here, unlike the list queries.
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    object param = new
                    {
                        DocNumber = DocNumber,
                        ObjectID = ObjectID,
                        OperType = (int)OperType,
                        MachineName = MachineName
                    };

                    var result = conn.Query<Operation>(strSql.ToString(), param);

                    // When the goods cache is null or empty, the rows are kept without Good or VAT
                    // links.
                    if (TeltaRexData.Goods != null && TeltaRexData.Goods.Count > 0)
                    {
                        // This is an inner join. With a non-empty cache, any operation whose
                        // GoodID is not in TeltaRexData.Goods is dropped from Items, and a GoodID
                        // that appears twice in the cache yields the row twice.
                        result = result.Join(TeltaRexData.Goods, op => op.GoodID, good => good.ID, (op, good) =>
                        {
                            op.Good = good;
                            // VAT is set on the goods object taken from the cache, so the
                            // assignment is visible wherever that same object is held.
                            op.Good.VAT = VAT.Get(op.Good.VatGroupID);
                            op.VatInGroup = VAT.Get(op.VatInGroupID);
                            op.VatOutGroup = VAT.Get(op.VatOutGroupID);

                            return op;
                        });
                    }

                    // The query and the join are deferred and run here, which keeps any failure in
                    // the VAT lookups inside the try.
                    Items = new List<Operation>(result);

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Document.Get]", ELogStatus.Information, false, true);

                return false;
            }
        }

        /// <summary>
        /// Получает все позиции документа
        /// </summary>
        /// <returns></returns>
        public bool GetFull()
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                // Unlike Get, rows of OperType 4 are taken only with Sign 1, and the match always
                // includes object, type and machine. GoodTotal falls back to PriceOut * Quantity
                // when the stored Total is 0. For types other than 1, GoodVatTotal removes
                // discount and RoundSum: VatOut 2, Quantity 5, Discount 10 and RoundSum 0.5 give
                // 10 - 1 - 0.5 = 8.5.
                strSql.Append(@"SELECT Op.ID, G.ID AS [GoodID], G.[Code], G.[DisplayName], G.[PrintName], 
G.[MeasureMain] AS [Measure], 
Op.[AttributeID], ISNULL(GA.[Value], '') AS [AttributeValue],
Op.[Quantity], Op.[PriceIn], Op.[PriceInNotEdit], Op.[PriceOut], Op.[PriceOutNotEdit], Op.[Discount],
Op.[VatIn], Op.[VatOut],
(CASE Op.Total WHEN 0 THEN Op.[PriceOut] * Op.[Quantity] ELSE Op.Total END) AS [GoodTotal],
(CASE Op.[OperType] WHEN 1 THEN Op.[VatOut] * Op.[Quantity] ELSE(Op.[VatOut] * Op.[Quantity]) - ((Op.[VatOut] * Op.[Quantity]) * Op.[Discount] / 100) - ISNULL(Op.[RoundSum], 0) END) AS [GoodVatTotal]
FROM (SELECT [ID], [OperType], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID],
             [Quantity], [Sign], [PriceIn], [PriceInNotEdit], [PriceOut], [PriceOutNotEdit], [Discount],
             [VatIn], [VatOut], [Total], [RoundSum], [MachineName], [Status]
             FROM [Operations] WHERE NOT [Opertype] = 4
      UNION ALL
      SELECT [ID], [OperType], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID],
             [Quantity], [Sign], [PriceIn], [PriceInNotEdit], [PriceOut], [PriceOutNotEdit], [Discount],
             [VatIn], [VatOut], [Total], [RoundSum], [MachineName], [Status]
      FROM [Operations] WHERE [Opertype] = 4
      AND [Sign] = 1) Op
LEFT JOIN Goods G ON G.ID = Op.[GoodID] 
LEFT JOIN GoodsAttributes GA ON GA.ID=Op.[AttributeID]
WHERE Op.[DocNumber] = @DocNumber AND Op.[ObjectID] = @ObjectID AND Op.[OperType] = @OperType AND Op.[MachineName] = @MachineName");

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    object param = new
                    {
                        DocNumber = DocNumber,
                        ObjectID = ObjectID,
                        OperType = (int)OperType,
                        MachineName = MachineName
                    };

                    var result = conn.Query<Operation>(strSql.ToString(), param);

                    // Only the Good link is set here; the VAT groups stay unset. The same dropping
                    // of rows without a cached good applies as in Get.
                    if (TeltaRexData.Goods != null && TeltaRexData.Goods.Count > 0)
                    {
                        result = result.Join(TeltaRexData.Goods, op => op.GoodID, good => good.ID, (op, good) =>
                        {
                            op.Good = good;

                            return op;
                        });
                    }

                    Items = new List<Operation>(result);

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [GetFull]", ELogStatus.Information, false, true);

                return false;
            }
        }

        /// <summary>
        /// Обновление общих данных операции
        /// </summary>
        /// <param name="partnerId">ID контрагента</param>
        /// <param name="organizationId">ID организации</param>
        /// <param name="employeeId">ID ответственного</param>
        /// <param name="docInNote">Примечание от поставщика</param>
        /// <param name="docInDate">Дата документа поставщика</param>
        /// <param name="note">Примечение в документе</param>
        /// <returns></returns>
        public bool UpdateCommonInfo(int partnerId, int organizationId, int employeeId, string docInNote, DateTime docInDate, string note)
        {
            // The database is written first, and the in-memory fields change only after that
            // succeeds, so a failure leaves this object unchanged. The base method takes docInDate
            // before docInNote, the reverse of this method's order.
            if (!UpdateCommonInfoBase(partnerId, organizationId, employeeId, docInDate, docInNote, note))
            {
                return false;
            }
            // Logged only after a successful update. The prefix shown comes from the Object
            // lookup, not from DocPrefix.
            ApplicationLog.Add("Изменены основные данные операции {0} №{1}{2}", this.OperTypeName, this.Object?.DocPrefix, this.DocNumber);

            PartnerID = partnerId;
            OrganizationID = organizationId;
            EmployeeID = employeeId;

            DocInNote = docInNote;
            DocInDate = docInDate;

            // Assigned through the property so that Note raises its change event.
            Note = note;

            return true;
        }

        /// <summary>
        /// Обновление общих данных операции
        /// </summary>
        /// <param name="partnerId">ID контрагента</param>
        /// <param name="organizationId">ID организации</param>
        /// <param name="employeeId">ID ответственного</param>
        /// <param name="docInNote">Примечание от поставщика</param>
        /// <param name="docInDate">Дата документа поставщика</param>
        /// <param name="note">Примечение в документе</param>
        /// <returns></returns>
        private bool UpdateCommonInfoBase(int partnerId, int organizationId, int employeeId, DateTime docInDate, string docInNote, string note)
        {
            try
            {
                // Both UPDATE statements run on one connection inside this scope. The scope
                // commits only if Complete is reached before disposal.
                using (TransactionScope myTransaction = TransactionBuilder.CreateReadUncommitted())
                {
                    string strSql = @"UPDATE [Operations] SET [PartnerID] = @PartnerID, [EmployeeID] = @EmployeeID, [OrganizationID] = @OrganizationID, [Note] = @Note, [DocInNote] = @DocInNote, [DocInDate] = @DocInDate
                                      WHERE [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [OperType] = @OperType AND [MachineName] = @MachineName";
                    using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        // Opening the connection inside the scope enlists it in the ambient
                        // transaction.
                        sqlConnection.Open();
                        SqlCommand sqlCommand = new SqlCommand(strSql, sqlConnection);
                        sqlCommand.Parameters.AddWithValue("PartnerID", partnerId);
                        sqlCommand.Parameters.AddWithValue("OrganizationID", organizationId);
                        sqlCommand.Parameters.AddWithValue("EmployeeID", employeeId);
                        sqlCommand.Parameters.AddWithValue("Note", note);
                        sqlCommand.Parameters.AddWithValue("DocInDate", docInDate);
                        sqlCommand.Parameters.AddWithValue("DocInNote", docInNote);
                        sqlCommand.Parameters.AddWithValue("OperType", (int)this.OperType);
                        sqlCommand.Parameters.AddWithValue("DocNumber", this.DocNumber);
                        // Rows are matched by the prefix of the cached Object entry. That prefix
                        // comes from the placeholder object when ObjectID is not in the cache.
                        sqlCommand.Parameters.AddWithValue("DocPrefix", this.Object?.DocPrefix);
                        sqlCommand.Parameters.AddWithValue("MachineName", this.MachineName);

                        // No matching Operations row means no document was found. The method
                        // returns before touching Payments and without calling Complete.
                        if (sqlCommand.ExecuteNonQuery() == 0)
                        {
                            return false;
                        }

                        // Payments are matched by number, prefix, type and machine name.
                        strSql = @"UPDATE [Payments] SET [PartnerID] = @PartnerID WHERE [DocNumber] = @DocNumber  AND [DocPrefix] = @DocPrefix AND [OperType] = @OperType AND [MachineName] = @MachineName";

                        SqlCommand sqlCommandPayment = new SqlCommand(strSql, sqlConnection);
                        sqlCommandPayment.Parameters.AddWithValue("PartnerID", partnerId);
                        sqlCommandPayment.Parameters.AddWithValue("OperType", (int)this.OperType);
                        sqlCommandPayment.Parameters.AddWithValue("DocNumber", this.DocNumber);
                        sqlCommandPayment.Parameters.AddWithValue("DocPrefix", this.Object?.DocPrefix);
                        sqlCommandPayment.Parameters.AddWithValue("MachineName", this.MachineName);
                        // The row count is not checked, so a document with no payments still
                        // succeeds.
                        sqlCommandPayment.ExecuteNonQuery();

                        // Reached only after both statements ran without an exception; the commit
                        // happens when the scope is disposed.
                        myTransaction.Complete();
                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method Document.UpdateCommonInfoBase", ELogStatus.Information, false, true);

                return false;
            }
        }

        #endregion

        #region Методы проверки состояния документа.

        /// <summary>
        /// Разрешает ли состояние документа изменить его состояние на противоположенное.
        /// </summary>
        /// <returns></returns>
        public bool IsCheckChangeStatus()
        {
            // Price change documents follow their own rules; every other type is checked against
            // inventory documents.
            if (OperType == ECodeOperationType.PriceChange)
            {
                // A revoked price change is never allowed to be restored.
                if (StatusType == EDocStatusType.Revoked)
                {
                    AppLogs.MessageLog("Запрещено восстанавливать аннулированный документ переоценки.", ELogStatus.Warning, true);
                    return false;
                }

                // An active price change with no payments reports Pay, because its DocSum is 0 and
                // PaySum 0 equals it. The change is refused when Operations.IsExistDocument finds
                // other price change documents for this object, as the message states. Draft or
                // Reserve price changes pass without any check.
                if ((StatusType == EDocStatusType.New || StatusType == EDocStatusType.Pay)
                    && Operations.IsExistDocument(CreatedDateTime, Object.ID, true, OperType))
                {
                    AppLogs.MessageLog("Невозможно изменить состояние переоценки. Между датой документа и текущей датой имеются другие документы переоценки.", ELogStatus.Warning, true);
                    return false;
                }
            }
            else if (StatusType == EDocStatusType.Revoked)
            {
                // Документ в состоянии аннулирования, можно восстановить
                if (Operations.IsExistDocument(CreatedDateTime, Object.ID, false, ECodeOperationType.Inventory))
                {
                    // Restoring is refused when inventory documents are found. This call passes
                    // false as the third argument, whereas the other checks pass true.
                    AppLogs.MessageLog(Lang.НевозможноИзменитьСостояниеДокументаМеждуДатойДокументаИТекущейДатойИмеютсяСформированныеПереучёты, ELogStatus.Warning, true);
                    return false;
                }
            }
            else
            {
                // Документ не в состоянии аннулирования, можно изменить на аннулирования

                if (OperType == ECodeOperationType.Transfer || OperType == ECodeOperationType.TransferIn)
                {
                    // Finds the object on the other side of the transfer pair, so inventories
                    // there can also block the change.
                    Object_v3 transferObject = Operations.GetObjectTransfer(this.OperType, this.Object.ID, this.DocNumber, this.DocPrefix);

                    // Ошибка поиска по коду
                    if (transferObject == null)
                    {
                        // A failed lookup refuses the change without any message from this method.
                        return false;
                    }

                    if (Operations.IsExistDocument(CreatedDateTime, transferObject.ID, true, ECodeOperationType.Inventory))
                    {
                        AppLogs.MessageLog(string.Format(Lang.НевозможноИзменитьСостояниеДокументаМеждуДатойДокументаИТекущейДатойИмеютсяСформированныеПереучётыНаОбъекте0, transferObject.DisplayName), ELogStatus.Warning, true);
                        return false;
                    }
                }

                // The document's own object is checked for every type except price change,
                // including transfers once their counterpart object has passed.
                if (Operations.IsExistDocument(CreatedDateTime, Object.ID, true, ECodeOperationType.Inventory))
                {
                    AppLogs.MessageLog(Lang.НевозможноИзменитьСостояниеДокументаМеждуДатойДокументаИТекущейДатойИмеютсяСформированныеПереучёты, ELogStatus.Warning, true);
                    return false;
                }
            }

            // No rule blocked the change.
            return true;
        }
        #endregion

        #region Изменение состояния документа

        /// <summary>
        /// Изменение состояния документа
        /// </summary>
        /// <param name="docType">Производится добов состояние вида документа, нужно для коректного удаления переоценки и переучёта</param>
        /// <returns></returns>
        public bool RevokeRestoreDoc(EDocStatusType docType = EDocStatusType.New)
        {
            // Создание транзакции
            using (TransactionScope transaction = TransactionBuilder.CreateReadUncommitted())
            {
                // With the default New the document is revoked (Status 0, payment Sign 0); any
                // other value restores it.
                if (!RevokeRestoreBase(docType))
                {
                    return false;
                }

                // OperationPriceChange.Undo is called only when revoking, and for every operation
                // type. Returning false here skips Complete, so the scope ends uncompleted.
                if (docType == EDocStatusType.New && !OperationPriceChange.Undo(this))
                {
                    return false;
                }

                transaction.Complete();
                return true;
            }
        }

        /// <summary>
        /// Изменить документ
        /// </summary>
        /// <param name="docType"></param>
        /// <returns></returns>
        private bool RevokeRestoreBase(EDocStatusType docType)
        {
            // The defaults describe the revoke case. Status 0 is read by StatusType as Revoked,
            // and payment Sign 0 zeroes their contribution to SUM(PaySum * Sign), so a 500 payment
            // counts as 0.
            int status = 0;
            int signPay = 0;
            string docPrefix = this.DocPrefix;

            string strSql = @"UPDATE [Operations] SET [Status] = @Status 
                              WHERE [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [OperType] = @OperType AND [MachineName] = @MachineName";

            // Документ отменяется
            if (docType != EDocStatusType.New)
            {
                status = 1;
                // Restoring writes Status 1 and the Sign that GetSign.SignPay gives for this type,
                // so the payments count again in the signed sums.
                signPay = GetSign.SignPay((int)this.OperType);
            }

            try
            {
                switch (this.OperType)
                {
                    case ECodeOperationType.Transfer:
                    case ECodeOperationType.TransferIn:
                        {
                            // зависимые операции регистрации(«Перемещение») и оприходования(«Перемещение-Приход») - выполняются парой,
                            // для этого в них указывается один и тот же префикс и номер(только для них), отсюда эти условия.
                            // Аннулировать - обе, отменить - обе.
                            strSql = @"UPDATE [Operations] SET [Status] = @Status 
                                       WHERE [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [OperType] IN (7,8) AND [MachineName] = @MachineName";
                        }
                        break;
                    // For a price change whose ObjectID is 0, the prefix used for matching becomes
                    // the text 101; otherwise the document's own prefix is used.
                    case ECodeOperationType.PriceChange:
                        {
                            // Документ переоценки имеет ноль в префиксе, для идентификации субдоументов при восстановлении
                            docPrefix = this.Object.ID == 0 ? 101.ToString() : docPrefix;
                        }
                        break;
                }

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // An explicit SqlTransaction covers both updates. An exception before Commit
                    // disposes it uncommitted, and the method reports false.
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        using (SqlCommand cmd = connection.CreateCommand())
                        {
                            cmd.Transaction = transaction;
                            cmd.CommandText = strSql;
                            cmd.Parameters.AddWithValue("DocNumber", DocNumber);
                            cmd.Parameters.AddWithValue("DocPrefix", docPrefix);
                            // ObjectID is added now for the Payments statement, which reuses this
                            // parameter collection; the Operations statement does not reference
                            // it.
                            cmd.Parameters.AddWithValue("ObjectID", Object.ID);
                            cmd.Parameters.AddWithValue("Status", status);
                            cmd.Parameters.AddWithValue("OperType", OperType);
                            cmd.Parameters.AddWithValue("MachineName", MachineName);
                            cmd.ExecuteNonQuery();

                            // Payments are matched by ObjectID and by this document's single
                            // OperType. For a transfer pair, only payments under this document's
                            // own type change.
                            cmd.CommandText = @"UPDATE [Payments] SET [Sign]=@SignPay 
                                                WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [ObjectID]=@ObjectID AND [OperType]=@OperType AND [MachineName]=@MachineName";
                            // Added to the existing collection; the DocNumber, DocPrefix,
                            // ObjectID, OperType and MachineName values from the first statement
                            // are reused.
                            cmd.Parameters.AddWithValue("@SignPay", signPay);
                            cmd.ExecuteNonQuery();

                            transaction.Commit();

                            return true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method Document.RevokeRestoreDoc", ELogStatus.Information, false, true);
                return false;
            }
        }

        #endregion

        #region Удаление документа

        /// <summary>
        /// Удаление документа из БД
        /// </summary>
        /// <returns></returns>
        private bool RemoveBase()
        {
            try
            {
                string docPrefix = this.DocPrefix;

                // Operations rows are matched by number, prefix, type and machine name, while the
                // Payments delete omits the prefix.
                string strSql = @"DELETE FROM [Operations] WHERE [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [OperType] = @OperType AND [MachineName] = @MachineName";
                string strSqlPayment = @"DELETE FROM [Payments] WHERE [DocNumber] = @DocNumber AND [OperType] IN (@OperType) AND [MachineName] = @MachineName";

                switch (this.OperType)
                {
                    case ECodeOperationType.Transfer:
                    case ECodeOperationType.TransferIn:
                        {
                            // зависимые операции регистрации(«Перемещение») и оприходования(«Перемещение-Приход») - выполняются парой,
                            // для этого в них указывается один и тот же префикс и номер(только для них), отсюда эти условия.
                            // Аннулировать - обе, отменить - обе.
                            strSql = @"DELETE FROM [Operations] WHERE [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [OperType] IN (7,8) AND [MachineName] = @MachineName";
                            // Both transfer types are deleted together, since the pair shares
                            // number and prefix.
                            strSqlPayment = @"DELETE FROM [Payments] WHERE [DocNumber]=@DocNumber AND [OperType] IN (7,8) AND [MachineName]=@MachineName";
                        }
                        break;
                }

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // Both deletes commit together. A failure in either disposes the transaction
                    // without Commit.
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        using (SqlCommand cmd = connection.CreateCommand())
                        {
                            cmd.Transaction = transaction;
                            cmd.CommandText = strSql;
                            cmd.Parameters.AddWithValue("DocPrefix", docPrefix);
                            cmd.Parameters.AddWithValue("DocNumber", DocNumber);
                            cmd.Parameters.AddWithValue("OperType", (int)OperType);
                            cmd.Parameters.AddWithValue("MachineName", MachineName);
                            cmd.ExecuteNonQuery();

                            // Reuses the same parameters; DocPrefix is not referenced by the
                            // payments statement.
                            cmd.CommandText = strSqlPayment;
                            cmd.ExecuteNonQuery();

                            transaction.Commit();

                            return true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is logged and false is returned. This object is not changed in either
                // case.
                AppLogs.MessageLog(exception, "Method [Document.Remove]", ELogStatus.Information, false, true);
                return false;
            }
        }

        #endregion
    }
}
