/*
 * Reads and updates documents stored in the Operations table, where a document is not a row of its
 * own but the set of operation rows sharing a document number, prefix, operation type and machine
 * name. GetDocuments groups those rows into one summary row per document and joins in payment
 * totals, receipt numbers and names. GetDocument, GetDocumentByReceipt and GetDocTransfer return
 * the lines or objects of a single document, and the Change and SaveApply methods rewrite Status
 * and Sign on every row of a document. Each method opens its own connection from
 * CurrentSettings_v2.ConnectionString, and the read methods log a SqlException and return null
 * instead of throwing, so callers must check for null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace LormeVan.BusinesLogic
{
    public class Documents
    {
        /// <summary>
        /// Returns one summary row per document in the date window, optionally narrowed by object,
        /// operation type and receipt number. OperType also decides how SumPriceOut is computed,
        /// and the values 7 and 8 are treated as one combined type in both filtering and reading.
        /// </summary>
        public DataTable GetDocuments(DateTime StartDate, DateTime EndDate, int ObjectID, int OperType, string filter = "")
        {
            try
            {
                DataTable dt = new DataTable("Documents");
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // The query is built in pieces because the SumPriceOut expression depends on
                    // OperType. The derived table Doc unions two grouped selects: rows of every
                    // type except 4, where Total is SUM(Total - RoundSum) except that type 101
                    // always gets 0, and type-4 rows, whose sums are multiplied by Sign and whose
                    // Total is halved. ObjectID is part of the grouping, so a document spread over
                    // several objects yields one row per object.
                    StringBuilder query = new StringBuilder();

                    //Выбираем информацию из таблицы Операций для документов типов: Постув., Возвр.пок., Перемещ., Реализ., Списание, Сторно постув., Брак, Возвр.пост., Сторно возвр. пост.
                    //Для получения суммы закупки и продажи, берем сумму поструплений и реализаций без учета скидок, т.к. в документах операции распределяют плашующее значениена все операции и итоговая сумма по итогам операций будет совпадать с платежом
                    query.Append("SELECT Doc.[OperType], Doc.[DocPrefix], Doc.[DocNumber], ISNULL([Receipt].ReceiptNumber, '') AS [ReceiptNumber], Doc.[PartnerID] AS [PartnerID], (CASE Doc.[PartnerID] WHEN 0 THEN '' ELSE P.[DisplayName] END) AS [PartnerDisplayName], ISNULL(Ob.[ID], 0) AS [ObjectID], ISNULL(Ob.[DisplayName], '') AS [ObjectDisplayName], Doc.[Total], Doc.[SumPriceIn], Doc.[SumPriceOut], ISNULL(ABS(PayDoc.[PaySum]), 0) AS [PaySum], Doc.[Sign], Doc.[CreatedDateTime], Doc.[CreatedUserID], ISNULL(U.[DisplayName], '') AS [UserDisplayName], Doc.[EmployeeID], ISNULL(Emp.[DisplayName], '') AS [EmployeeDisplayName], Doc.[DocInNote], Doc.[DocInDate], Doc.[Note], Doc.[MachineName], Doc.[Status] FROM " +
                                "(SELECT [OperType], [DocPrefix], [DocNumber], MAX([Sign]) AS [Sign], Case when opertype = 101 then 0 else SUM([Total] - [RoundSum]) END AS [Total], SUM(ROUND([PriceIn], 2) * [Quantity]) AS [SumPriceIn], ");
                    //Исходя из операции определяем по какой цене идет дальнейший расчет 
                    if (OperType == 1)
                    {
                        // Type 1 ignores the Discount column: PriceOut 10.00, Quantity 3 and
                        // RoundSum 0.05 give 10.00 × 3 - 0.05 = 29.95 for that row before the SUM.
                        query.Append("SUM(CAST([PriceOut] AS DECIMAL(30,2)) * CAST([Quantity] AS DECIMAL(30,3)) - [RoundSum]) AS [SumPriceOut], ");
                    }
                    else if (OperType <= 0)
                    {
                        // For 0 or negative OperType, discount is applied to every row except rows
                        // whose own type is 1, so type-1 documents total the same as when they are
                        // selected alone. PriceOut 10, Discount 15 and Quantity 2 give 10 - 1.5 =
                        // 8.50, then 8.50 × 2 = 17.00.
                        query.Append("SUM(CAST([PriceOut] - [PriceOut] / 100 * (CASE [OperType] WHEN 1 THEN 0 ELSE [Discount] END) AS DECIMAL(30,2)) * CAST([Quantity] AS DECIMAL(30,3)) - [RoundSum]) AS [SumPriceOut], ");
                    }
                    else
                    {
                        // Any other specific type always applies the discount. The DECIMAL(30,2)
                        // cast rounds the discounted unit price before it is multiplied by
                        // quantity: 9.99 with a 33% discount is 6.6933, which becomes 6.69 per
                        // unit.
                        query.Append("SUM(CAST([PriceOut] - [PriceOut] / 100 * [Discount] AS DECIMAL(30,2)) * CAST([Quantity] AS DECIMAL(30,3)) - [RoundSum]) AS [SumPriceOut], ");
                    }
                    //[CreatedDateTime] - время создания документа = минимум к-а время операций
                    query.Append("[PartnerID], [ObjectID], MIN([CreatedDateTime]) AS [CreatedDateTime], [CreatedUserID], MAX([EmployeeID]) as [EmployeeID], [DocInNote], [DocInDate], MAX([Note]) as [Note], [MachineName], [Status] FROM Operations WHERE NOT [OperType] = 4 AND [CreatedDateTime] >= @StartDate AND [CreatedDateTime] <= @EndDate " +
                                // [CreatedDateTime] - время создания докуменита = минимум к-а время операции + во внимание документ распределется по отелам(а было по опретипу и номеру документа)
                                "GROUP BY [OperType], [DocPrefix], [DocNumber], [PartnerID], [ObjectID], [CreatedUserID], [DocInNote], [DocInDate], [Status], [MachineName] " +
                                // Выбираем информацию из таблицы Операций для документов типа Акт переоценки
                                "UNION ALL " +
                                // Для операции переоценки суммы учитываем со знаком
                                "SELECT [OperType], [DocPrefix], [DocNumber], MAX([Sign]) AS [Sign],SUM(Total)/2, SUM(ROUND([PriceIn],2) * [Quantity] * [Sign]) AS [SumPriceIn], SUM(ROUND(([PriceOut] - [PriceOut] / 100 * [Discount]) * [Quantity]  * [Sign] - [RoundSum],2)) AS [SumPriceOut], [PartnerID], [ObjectID], MIN([CreatedDateTime]) AS [CreatedDateTime], [CreatedUserID], MAX([EmployeeID]) as [EmployeeID], [DocInNote], [DocInDate], MAX([Note]) as [Note], [MachineName], [Status] FROM Operations WHERE [OperType] = 4 AND [CreatedDateTime] >= @StartDate AND [CreatedDateTime] <= @EndDate " +
                                "GROUP BY [OperType], [DocPrefix], [DocNumber], [PartnerID], [ObjectID], [CreatedUserID], [DocInNote], [DocInDate], [Status], [MachineName]) AS [Doc] " +
                                // Информация о сумме проплат - показываем от куда может прийти сторно платежа (печать)
                                // Берем сумму всех платежей
                                "LEFT JOIN " +
                                "(SELECT Pay.[OperType], Pay.[DocNumber], Pay.[ObjectID], SUM(Pay.[PaySum] * Pay.[Sign]) AS [PaySum], Pay.[MachineName], MAX(CASE Pay.[EditedMachineName] WHEN '' THEN Pay.[MachineName] ELSE Pay.[EditedMachineName] END) AS [EditedMachineName] FROM Payments Pay GROUP BY Pay.[OperType], Pay.[DocNumber], Pay.[ObjectID], Pay.[MachineName]) AS PayDoc ON PayDoc.[DocNumber] = Doc.[DocNumber] AND PayDoc.OperType =  Doc.OperType AND PayDoc.ObjectID = Doc.[ObjectID] AND PayDoc.[MachineName] = Doc.[MachineName] " +
                                // Получаем наименование партнера
                                "LEFT JOIN Partners P ON P.[ID] = Doc.[PartnerID] " +
                                "LEFT JOIN Objects Ob ON Ob.[ID] = Doc.[ObjectID] " +
                                "LEFT JOIN Users U ON U.ID = Doc.[CreatedUserID] " +
                                "LEFT JOIN Users Emp ON Emp.ID = Doc.[EmployeeID] " +
                                "LEFT JOIN (SELECT MAX([ReceiptNumber]) AS [ReceiptNumber], [DocNumber], [OperType], [MachineName] FROM [Receipts] WHERE [OperType] IN (2, 34) GROUP BY [DocNumber], [OperType], [MachineName]) AS Receipt ON Receipt.DocNumber = PayDoc.DocNumber AND Receipt.[MachineName] = PayDoc.[EditedMachineName] AND Receipt.OperType = PayDoc.OperType " +
                                "WHERE 1=1");

                    // The inner selects already filter on the raw operation times. These outer
                    // conditions apply to the grouped MIN(CreatedDateTime) of each document.
                    if (StartDate != DateTime.MinValue)
                    {
                        query.Append(" AND Doc.[CreatedDateTime] >= @StartDate");
                    }
                    if (StartDate != DateTime.MinValue)
                    {
                        query.Append(" AND Doc.[CreatedDateTime] <= @EndDate");
                    }
                    // An ObjectID of 0 means all objects. Otherwise type-101 documents are kept
                    // whatever their object.
                    if (ObjectID != 0)
                    {
                        query.Append(" AND (Doc.[ObjectID] = @ObjectID OR Doc.[OperType] = 101)");
                    }
                    // Receipt is joined through PayDoc, not through Doc. A receipt-number filter
                    // therefore drops every document that has no payment row or no matching
                    // receipt.
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        query.Append(" AND Receipt.ReceiptNumber = @filter");
                    }
                    // A positive type other than 7 or 8 selects exactly that type. A 7 or 8
                    // selects both types, -1 excludes type 101, and 0 or any other negative value
                    // adds no type condition.
                    if (OperType > 0 && OperType != 8 && OperType != 7)
                    {
                        query.Append(" AND Doc.[OperType] = @OperType");
                    }
                    else if (OperType == 8 || OperType == 7)
                    {
                        query.Append(" AND Doc.[OperType] in (7,8)");
                    }
                    else if (OperType == -1)
                    {
                        query.Append(" AND NOT Doc.[OperType] = 101");
                    }
                    SqlDataAdapter sda = new SqlDataAdapter(query.ToString(), conn);
                    // The dates are sent as text with the time part fixed, and SQL Server converts
                    // them. The window therefore runs from midnight of StartDate's day to 23:59:59
                    // of EndDate's day, whatever times the callers pass.
                    sda.SelectCommand.Parameters.AddWithValue("@StartDate", StartDate.ToString("yyyy-MM-ddT00:00:00"));
                    sda.SelectCommand.Parameters.AddWithValue("@EndDate", EndDate.ToString("yyyy-MM-ddT23:59:59"));
                    sda.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    sda.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
                    sda.SelectCommand.Parameters.AddWithValue("@filter", filter);
                    // A timeout of 0 lets the command run with no time limit.
                    sda.SelectCommand.CommandTimeout = 0;
                    sda.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException exception)
            {
                // The SQL error is logged and callers receive null instead of a table.
                AppLogs.MessageLog(exception);
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of one document, each with the good's name and attribute value joined
        /// in, ordered by row ID.
        /// </summary>
        public DataTable GetDocument(string DocPrefix, int DocNumber, int ObjectID, int OperType, string MachineName, bool IsDocuments = false)
        {
            try
            {
                string query = "SELECT Op.[ID], Op.[OperType], Op.[ObjectID], Op.[PartnerID], Op.[GoodID], G.[DisplayName], " +
                                "G.[PrintName], G.[MeasureMain], G.[GroupID], Op.[AttributeID], ISNULL(GA.[Value], '') AS [AttributeValue], " +
                                "Op.[Quantity], Op.[Sign], Op.[PriceIn], Op.[PriceInNotEdit], Op.[PriceOut], Op.[PriceOutNotEdit], Op.[Discount], Op.[PriceFirstSupplier], " +
                                "Op.[VatInGroupID], Op.[VatInRate], Op.[VatIn], Op.[VatOutGroupID], Op.[VatOutRate], Op.[VatOut], Op.[CurrencyID], Op.[CurrencyValue], " +
                                "Op.[EmployeeID], Op.[Note], Op.[CreatedUserID], Op.[CreatedDateTime], Op.[DocInNote], Op.[DocInDate], Op.[RoundSum], Op.[IsShipped] " +
                                "FROM [Operations] Op " +
                                "LEFT JOIN Goods G ON G.ID = Op.[GoodID] " +
                                "LEFT JOIN GoodsAttributes GA ON GA.ID=Op.[AttributeID] " +
                                "WHERE Op.[DocNumber] = @DocNumber AND Op.[MachineName] = @MachineName ";
                // When IsDocuments is set and the type is 7 or 8, both types are read as one
                // document and the object condition is dropped, so lines from every object come
                // back. In every other case both the type and the object must match.
                if (IsDocuments && (OperType == 7 || OperType == 8))
                    query += " AND Op.[OperType] IN (7, 8)";
                else
                    query += " AND Op.[OperType] = @OperType AND Op.[ObjectID] = @ObjectID";

                query += " ORDER BY Op.[ID]";

                DataTable dt = new DataTable("Document");
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    SqlDataAdapter sda = new SqlDataAdapter(query, conn);
                    sda.SelectCommand.Parameters.AddWithValue("@DocNumber", DocNumber);
                    sda.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    sda.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
                    sda.SelectCommand.Parameters.AddWithValue("@MachineName", MachineName);
                    sda.SelectCommand.CommandTimeout = 0;
                    sda.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException exception)
            {
                AppLogs.MessageLog(exception);
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of the document paid by a receipt. The subquery takes the smallest
        /// DocNumber among receipts with this number and one of the two payment receipt types, and
        /// the outer query returns that document's rows for the given object and type. When no
        /// receipt matches, MIN yields NULL, the comparison fails and the table comes back empty.
        /// TypeGoodFPID falls back to 1 when the good has no property of type 13.
        /// </summary>
        public DataTable GetDocumentByReceipt(int ReceiptNumber, int ObjectID, int OperType)
        {
            try
            {
                DataTable dt = new DataTable("Document");
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // The two receipt types are formatted into the SQL text as integer literals.
                    // ReceiptNumber, ObjectID and OperType are bound as parameters below.
                    SqlDataAdapter sda = new SqlDataAdapter(string.Format("SELECT Op.[GoodID], G.[Code], G.[DisplayName], G.[PrintName], G.[MeasureMain], G.[TypeID], " +
                        "G.[GroupID], ISNULL(GP.[Value], 1) AS [TypeGoodFPID], VG.[Code] AS [VatGroupCode], VG.[VatValue], " +
                        "Op.[AttributeID], ISNULL(GA.[Value], '') AS [AttributeValue], Op.[Quantity], Op.[PriceIn], Op.[PriceInNotEdit], " +
                        "Op.[PriceOut], Op.[PriceOutNotEdit], Op.[Discount], Op.[VatIn], Op.[VatOut], Op.[CurrencyID], Op.[CurrencyValue], Op.[EmployeeID], " +
                        "Op.[Note] FROM [dbo].[Operations] Op LEFT JOIN Goods G ON G.ID = Op.[GoodID] LEFT JOIN VatsGroups VG ON VG.ID = G.[VatGroupID] " +
                        "LEFT JOIN GoodsAttributes GA ON GA.ID = Op.[AttributeID] LEFT JOIN GoodsProperties GP ON GP.[GoodID] = Op.[GoodID] AND GP.TypeID=13 " +
                        "WHERE Op.[ObjectID] = @ObjectID AND Op.[OperType] = @OperType AND Op.DocNumber = (SELECT MIN(DocNumber) FROM Receipts " +
                        "WHERE ReceiptNumber = @ReceiptNumber AND [ReceiptType] IN ({0}, {1}))", (int)EReceiptType.Payment, (int)EReceiptType.Payment34), conn);
                    sda.SelectCommand.Parameters.AddWithValue("@ReceiptNumber", ReceiptNumber);
                    sda.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    sda.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
                    sda.SelectCommand.CommandTimeout = 0;
                    sda.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException exception)
            {
                AppLogs.MessageLog(exception);
                return null;
            }
        }

        /// <summary>
        /// Sets Status on every row of a sale document. Any other OperType returns false without
        /// touching the database. A result of true means the UPDATE ran, even if it matched no
        /// rows.
        /// </summary>
        public bool ChangeDocReserve(int DocNumber, string DocPrefix, int OperType, string MachineName, EDocStatusType eDocStatusType = EDocStatusType.Reserve)
        {
            try
            {
                if (OperType != (int)ECodeOperationType.Sale)
                    return false;
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("UPDATE [Operations] SET [Status] = @Status " +
                        "WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [OperType]=@OperType AND [MachineName]=@MachineName", conn);

                    cmd.Parameters.AddWithValue("@Status", (int)eDocStatusType);
                    cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                    cmd.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    cmd.Parameters.AddWithValue("@OperType", OperType);
                    cmd.Parameters.AddWithValue("@MachineName", MachineName);
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (SqlException exception)
            {
                AppLogs.MessageLog(exception);
                return false;
            }
        }

        /// <summary>
        /// Sets Sign to 0 and Status to 2 on every row of a document. Unlike the read methods, it
        /// catches any exception, logs it with the method name and returns false.
        /// </summary>
        public bool ChangeDocStatus(int DocNumber, string DocPrefix, int OperType, string MachineName)
        {
            try
            {
                string query = "UPDATE [Operations] SET [Sign] = 0, [Status] = @Status WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [OperType]=@OperType AND [MachineName]=@MachineName";
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // Types 7 and 8 are updated together, consistent with the way GetDocuments and
                    // GetDocument treat them as one document.
                    if (OperType == 7 || OperType == 8)
                    {
                        query = "UPDATE [Operations] SET [Sign]=0, [Status] = @Status WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [OperType] IN (7,8) AND [MachineName]=@MachineName";
                    }
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                        cmd.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                        cmd.Parameters.AddWithValue("@OperType", OperType);
                        cmd.Parameters.AddWithValue("@MachineName", MachineName);
                        cmd.Parameters.AddWithValue("@Status", 2);
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [Documents.ChangeDocStatus]");
                return false;
            }
        }

        /// <summary>
        /// Sets Status 1 on all rows of a document, along with the sign that GetSign.SignDoc gives
        /// for its type, and stamps the active user and the server time as the edit.
        /// </summary>
        public bool SaveApplyDocNotPayBase(int docNumber, string docPrefix, int objectID, int operType, string machineName)
        {
            int status = 1;
            // This is computed before the try block, so anything thrown here reaches the caller
            // instead of being logged.
            int signDoc = GetSign.SignDoc(operType, (int)ESign.None, (int)ESign.Plus);

            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    
                    conn.Open();
                    // The single UPDATE runs inside a transaction that is committed right after
                    // it. If ExecuteNonQuery throws, Commit is skipped, and disposing the
                    // connection rolls the open transaction back.
                    SqlTransaction transaction = conn.BeginTransaction();
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.Transaction = transaction;
                    cmd.CommandText = "UPDATE [Operations] SET [Status] = @Status, [Sign] = @SignDoc, [EditedUserID] = @EditedUserID, [EditedDateTime] = GetDate() " +
                                      "WHERE [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [OperType] = @OperType AND [MachineName] = @MachineName";
                    cmd.Parameters.AddWithValue("@DocNumber", docNumber);
                    cmd.Parameters.AddWithValue("@DocPrefix", docPrefix);
                    cmd.Parameters.AddWithValue("@ObjectID", objectID);
                    cmd.Parameters.AddWithValue("@Status", status);
                    cmd.Parameters.AddWithValue("@SignDoc", signDoc);
                    cmd.Parameters.AddWithValue("@EditedUserID", CurrentSettings_v2.ActiveUser.ID);
                    cmd.Parameters.AddWithValue("@OperType", operType);
                    cmd.Parameters.AddWithValue("@MachineName", machineName);
                    cmd.ExecuteNonQuery();
                    transaction.Commit();
                    return true;
                }
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [Documents.SaveApplyDocNotPayBase]");
                return false;
            }
        }

        /// <summary>
        /// Lists the distinct objects that hold rows of one document, matched by prefix, number and
        /// type. The inner join leaves out rows whose ObjectID has no entry in Objects.
        /// </summary>
        public DataTable GetDocTransfer(string DocPrefix, int DocNumber, int OperType)
        {
            try
            {
                DataTable dt = new DataTable("DocTransfer");
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlDataAdapter sda = new SqlDataAdapter("SELECT DISTINCT Ob.[ID] AS [ObjectID], Ob.[DisplayName] AS [ObjectDisplayName], " +
                        "Op.[DocPrefix] FROM [dbo].[Operations] Op, [dbo].[Objects] Ob WHERE Op.[ObjectID] = Ob.[ID] AND Op.[DocPrefix] = @DocPrefix " +
                        "AND Op.[DocNumber] = @DocNumber AND Op.[OperType] = @OperType", conn);
                    sda.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
                    sda.SelectCommand.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    sda.SelectCommand.Parameters.AddWithValue("@DocNumber", DocNumber);
                    sda.SelectCommand.CommandTimeout = 0;
                    sda.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException exception)
            {
                AppLogs.MessageLog(exception);
                return null;
            }
        }
    }
}
