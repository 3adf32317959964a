/*
 * Reads and changes documents that are stored as groups of rows in the Operations table, with
 * their payment rows in Payments, keyed by document number, prefix, operation type and machine
 * name. Each method opens and disposes its own SqlConnection built from
 * CurrentSettings_v2.ConnectionString and runs parameterised SQL. On a SqlException it logs
 * through AppLogs and returns a fallback: null, false or the sign it already computed. Reads
 * aggregate a whole period into one row per document, or return the lines of a single document.
 * Writes that touch more than one statement share one transaction. Operation types 7 and 8 are
 * often matched together as a pair.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
namespace LormeVan
{
    /// <summary>
    /// Has no fields, so calls share no state; each method works on its own short-lived connection.
    /// </summary>
    class Documents
    {
        /// <summary>
        /// Возвращает весь список документов по 3-м входным параметрам: периуд, торговая точка / склад и вид операции.
        /// </summary>
        /// <param ID="StartDate">Дата начала периода документов</param>
        /// <param ID="EndDate">Дата конца периода документов</param>
        /// <param ID="ObjectID">ID объекта(Торговая точка/склад)</param>
        /// <param ID="OperType">Вид операции</param>
        /// <returns></returns>
        public DataTable GetDocuments(DateTime StartDate, DateTime EndDate, int ObjectID, int OperType)
        {
            // Only SqlException is caught here; any other exception reaches the caller.
            try
            {
                DataTable dt = new DataTable("Documents");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    StringBuilder selectCommand = new StringBuilder();
                    // The inner query folds the Operations rows of each document into one row,
                    // grouped by type, prefix, number, partner, object, users, incoming-document
                    // fields, status and machine. Total is forced to 0 for type 101. SumPriceIn
                    // rounds each PriceIn to 2 decimals before multiplying by Quantity. The outer
                    // select turns missing joins into '' or 0, and it shows an empty partner name
                    // whenever PartnerID is 0.
                    selectCommand.Append("SELECT Doc.[OperType], Doc.[DocPrefix], Doc.[DocNumber], ISNULL([Receipt].ReceiptNumber, '') AS [ReceiptNumber], Doc.[PartnerID] AS [PartnerID], (CASE Doc.[PartnerID] WHEN 0 THEN '' ELSE P.[DisplayName] END) AS [PartnerDisplayName], ISNULL(Ob.[ID], 0) AS [ObjectID], ISNULL(Ob.[DisplayName], '') AS [ObjectDisplayName], Doc.[Total], Doc.[SumPriceIn], Doc.[SumPriceOut], ISNULL(ABS(PayDoc.[PaySum]), 0) AS [PaySum], Doc.[Sign], Doc.[CreatedDateTime], Doc.[CreatedUserID], ISNULL(U.[DisplayName], '') AS [UserDisplayName], Doc.[EmployeeID], ISNULL(Emp.[DisplayName], '') AS [EmployeeDisplayName], Doc.[DocInNote], Doc.[DocInDate], Doc.[Note], Doc.[MachineName], Doc.[Status] FROM (SELECT [OperType], [DocPrefix], [DocNumber], MAX([Sign]) AS [Sign], Case when opertype = 101 then 0 else SUM(Total) end as Total, SUM(ROUND([PriceIn], 2) * [Quantity]) AS [SumPriceIn], ");
                    // The SumPriceOut formula depends on the type filter. Type 1 ignores Discount.
                    // OperType <= 0 applies Discount to every type except rows of type 1. Any
                    // other type always applies it. Example: PriceOut 100, Discount 10, Quantity
                    // 2, RoundSum 0.5 gives 90.00 * 2 - 0.5 = 179.5, because RoundSum is
                    // subtracted on each row inside the SUM.
                    if (OperType == 1)
                    {
                        selectCommand.Append("SUM(CAST([PriceOut] AS DECIMAL(30,2)) * CAST([Quantity] AS DECIMAL(30,3)) - [RoundSum]) AS [SumPriceOut], ");
                    }
                    else if (OperType <= 0)
                    {
                        selectCommand.Append("SUM(CAST([PriceOut] - [PriceOut] / 100 * (CASE [OperType] WHEN 1 THEN 0 ELSE [Discount] END) AS DECIMAL(30,2)) * CAST([Quantity] AS DECIMAL(30,3)) - [RoundSum]) AS [SumPriceOut], ");
                    }
                    else
                    {
                        selectCommand.Append("SUM(CAST([PriceOut] - [PriceOut] / 100 * [Discount] AS DECIMAL(30,2)) * CAST([Quantity] AS DECIMAL(30,3)) - [RoundSum]) AS [SumPriceOut], ");
                    }
                    // Type 4 documents go through a separate UNION ALL branch. Their Total is
                    // SUM(Total)/2, PriceIn and PriceOut are multiplied by Sign so rows of
                    // opposite sign offset each other, and each row's PriceOut is rounded to 2
                    // decimals. Payments are summed with Sign per type, number, object and
                    // machine, then joined on number, type and object. The receipt number is the
                    // largest one of type 2 or 34, joined through PayDoc, so a document without
                    // payments gets ''. The date range is tested against the group's earliest
                    // CreatedDateTime.
                    selectCommand.Append("[PartnerID], [ObjectID], MIN([CreatedDateTime]) AS [CreatedDateTime], [CreatedUserID], [EmployeeID], [DocInNote], [DocInDate], MAX([Note]) as [Note], [MachineName], [Status] FROM Operations WHERE NOT [OperType] = 4 GROUP BY [OperType], [DocPrefix], [DocNumber], [PartnerID], [ObjectID], [CreatedUserID], [EmployeeID], [DocInNote], [DocInDate], [Status], [MachineName] UNION ALL SELECT [OperType], [DocPrefix], [DocNumber], MAX([Sign]) AS [Sign],SUM(Total)/2, SUM(ROUND([PriceIn],2) * [Quantity] * [Sign]) AS [SumPriceIn], SUM(ROUND(([PriceOut] - [PriceOut] / 100 * [Discount]) * [Quantity]  * [Sign] - [RoundSum],2)) AS [SumPriceOut], [PartnerID], [ObjectID], MIN([CreatedDateTime]) AS [CreatedDateTime], [CreatedUserID], [EmployeeID], [DocInNote], [DocInDate], MAX([Note]) as [Note], [MachineName], [Status] FROM Operations WHERE [OperType] = 4 GROUP BY [OperType], [DocPrefix], [DocNumber], [PartnerID], [ObjectID], [CreatedUserID], [EmployeeID], [DocInNote], [DocInDate], [Status], [MachineName]) AS [Doc] LEFT JOIN (SELECT Pay.[OperType], Pay.[DocNumber], Pay.[ObjectID], SUM(Pay.[PaySum] * Pay.[Sign]) AS [PaySum], Pay.[MachineName] FROM Payments Pay GROUP BY Pay.[OperType], Pay.[DocNumber], Pay.[ObjectID], Pay.[MachineName]) AS PayDoc ON PayDoc.[DocNumber] = Doc.[DocNumber] AND PayDoc.OperType= Doc.OperType AND PayDoc.ObjectID= Doc.[ObjectID] LEFT JOIN Partners P ON P.[ID]= Doc.[PartnerID] LEFT JOIN Objects Ob ON Ob.[ID] = Doc.[ObjectID] LEFT JOIN Users U ON U.ID = Doc.[CreatedUserID] LEFT JOIN Users Emp ON Emp.ID = Doc.[EmployeeID] LEFT JOIN (SELECT MAX([ReceiptNumber]) AS [ReceiptNumber], [DocNumber], [OperType] FROM [Receipts] WHERE [OperType] IN (2, 34) GROUP BY [DocNumber], [OperType]) AS Receipt ON Receipt.DocNumber = PayDoc.DocNumber AND Receipt.OperType = PayDoc.OperType WHERE Doc.[CreatedDateTime] >= @StartDate AND Doc.[CreatedDateTime] <= @EndDate");
                    // ObjectID 0 means all objects. Otherwise, documents of type 101 are kept
                    // whatever their object is.
                    if (ObjectID != 0)
                    {
                        selectCommand.Append(" AND (Doc.[ObjectID] = @ObjectID OR Doc.[OperType] = 101)");
                    }
                    // A positive OperType selects exactly that type, and -1 selects every type
                    // except 101. 0 and any other negative value add no type filter.
                    if (OperType > 0)
                    {
                        selectCommand.Append(" AND Doc.[OperType] = @OperType");
                    }
                    else if (OperType == -1)
                    {
                        selectCommand.Append(" AND NOT Doc.[OperType] = 101");
                    }
                    SqlDataAdapter adapter = new SqlDataAdapter(selectCommand.ToString(), sqlConnection);
                    // The dates are passed as ISO text that covers whole days. StartDate starts at
                    // 00:00:00 and EndDate ends at 23:59:59, so equal start and end dates return
                    // that single day.
                    adapter.SelectCommand.Parameters.AddWithValue("@StartDate", StartDate.ToString("yyyy-MM-ddT00:00:00"));
                    adapter.SelectCommand.Parameters.AddWithValue("@EndDate", EndDate.ToString("yyyy-MM-ddT23:59:59"));
                    // Both parameters are always supplied, even when the built text does not
                    // reference them. Unreferenced parameters are accepted by the server.
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    adapter.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
                    // A timeout of 0 makes the command wait without limit.
                    adapter.SelectCommand.CommandTimeout = 0;
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                // Callers get null, not an empty table, after a SQL error and must check for it.
                return (DataTable)null;
            }
        }

        /// <summary>
        /// Возвращает список строк в документе по 5-ти входным параметрам: номер документа, префикс документа, ID объекта, вид операции, название устройства.
        /// </summary>
        /// <param name="DocPrefix">Префикс документа</param>
        /// <param name="DocNumber">Номер документа</param>
        /// <param name="ObjectID">ID объекта(Торговая точка/Склад)</param>
        /// <param name="OperType">Операция</param>
        /// <param name="MachineName">Название устройства</param>
        /// <returns></returns>
        public DataTable GetDocument(string DocPrefix, int DocNumber, int ObjectID, int OperType, string MachineName, bool IsDocuments = false)
        {
            try
            {
                // Returns every line of one document with its good, VAT group and attribute value.
                // The lines are always matched by number and machine name, and the IsDocuments
                // branch below decides how type and object are matched.
                string sql = "SELECT Op.[OperType], Op.[ObjectID], Op.[PartnerID], Op.[GoodID], G.[DisplayName], G.[PrintName], G.[MeasureMain], G.[GroupID], VG.[Code] AS [VatGroupCode], VG.[VatValue], Op.[AttributeID], ISNULL(GA.[Value], '') AS [AttributeValue], Op.[Quantity], Op.[Sign], Op.[PriceIn], Op.[PriceOut], Op.[PriceOutNotEdit], Op.[Discount], Op.[VatIn], Op.[VatOut], Op.[CurrencyID], Op.[CurrencyValue], Op.[EmployeeID], Op.[Note], Op.[CreatedUserID], Op.[CreatedDateTime], Op.[DocInNote], Op.[DocInDate], Op.[RoundSum] FROM [Operations] Op LEFT JOIN Goods G ON G.ID = Op.[GoodID] LEFT JOIN VatsGroups VG ON VG.ID = G.[VatGroupID] LEFT JOIN GoodsAttributes GA ON GA.ID=Op.[AttributeID] WHERE Op.[DocNumber] = @DocNumber AND Op.[MachineName] = @MachineName ";
                if (IsDocuments)
                {
                    // For a type 7 or 8 document opened from the document list, rows of both types
                    // are returned without an object filter, so the lines of every object in the
                    // pair come back together.
                    if (OperType == 7 || OperType == 8)
                        sql += " AND Op.[OperType] IN (7, 8)";
                    else
                        sql += " AND Op.[OperType] = @OperType AND Op.[ObjectID] = @ObjectID";
                }
                else
                    sql += " AND Op.[OperType] = @OperType AND Op.[ObjectID] = @ObjectID";
                // Rows come back in ascending Operations ID order.
                sql += " ORDER BY Op.[ID]";
                DataTable dt = new DataTable("Document");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(sql, sqlConnection);
                    adapter.SelectCommand.Parameters.AddWithValue("@DocNumber", DocNumber);
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    adapter.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
                    adapter.SelectCommand.Parameters.AddWithValue("@MachineName", MachineName);
                    adapter.SelectCommand.CommandTimeout = 0;
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                return (DataTable)null;
            }
        }

        /// <summary>
        /// Возвращает список строк для предварительного просмотра в документе по 5-ти входным параметрам: номер документа, префикс документа, ID объекта, вид операции, название устройства.
        /// </summary>
        /// <param name="DocPrefix">Префикс документа</param>
        /// <param name="DocNumber">Номер документа</param>
        /// <param name="ObjectID">ID объекта(Торговая точка/Склад)</param>
        /// <param name="OperType">Операция</param>
        /// <param name="MachineName">Название устройства</param>
        /// <returns></returns>
        public DataTable GetDocumentPreview(string DocPrefix, int DocNumber, int ObjectID, int OperType, string MachineName)
        {
            try
            {
                DataTable dt = new DataTable("Document");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // Type 4 rows are limited to Sign = 1, while other types keep all their rows.
                    // GoodTotal is PriceOut * Quantity for type 1. For every other type it
                    // subtracts Discount percent and RoundSum (NULL counts as 0). Example:
                    // PriceOut 50, Quantity 3, Discount 10, RoundSum 0 gives 150 - 15 = 135.
                    // GoodVatTotal uses the same formula on VatOut and also subtracts RoundSum.
                    // All five keys, including the prefix, must match.
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT G.[Code], G.[DisplayName], G.[PrintName], G.[MeasureMain] AS [Measure], Op.[AttributeID], ISNULL(GA.[Value], '') AS [AttributeValue], Op.[Quantity], Op.[PriceIn], Op.[PriceOut], Op.[PriceOutNotEdit], Op.[Discount], Op.[VatIn], Op.[VatOut], (CASE Op.[OperType] WHEN 1 THEN Op.[PriceOut] * Op.[Quantity] ELSE (Op.[PriceOut] * Op.[Quantity]) - ((Op.[PriceOut] * Op.[Quantity]) * Op.[Discount]/100) - ISNULL(Op.[RoundSum],0) END) AS [GoodTotal], (CASE Op.[OperType] WHEN 1 THEN Op.[VatOut] * Op.[Quantity] ELSE(Op.[VatOut] * Op.[Quantity]) - ((Op.[VatOut] * Op.[Quantity]) * Op.[Discount] / 100) - ISNULL(Op.[RoundSum], 0) END) AS[GoodVatTotal] FROM (SELECT [OperType], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign], [PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum],[MachineName],[Status] FROM [Operations] WHERE NOT [Opertype] = 4 UNION ALL SELECT [OperType], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign], [PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum],[MachineName],[Status] FROM [Operations] WHERE [Opertype] = 4 AND [Sign] = 1) Op LEFT JOIN Goods G ON G.ID = Op.[GoodID] LEFT JOIN GoodsAttributes GA ON GA.ID=Op.[AttributeID] WHERE Op.[DocPrefix]=@DocPrefix AND Op.[DocNumber]=@DocNumber AND Op.[ObjectID]=@ObjectID AND Op.[OperType]=@OperType AND Op.[MachineName] = @MachineName", sqlConnection);
                    adapter.SelectCommand.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    adapter.SelectCommand.Parameters.AddWithValue("@DocNumber", DocNumber);
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    adapter.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
                    adapter.SelectCommand.Parameters.AddWithValue("@MachineName", MachineName);
                    adapter.SelectCommand.CommandTimeout = 0;
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                return (DataTable)null;
            }
        }
        /// <summary>
        /// Возвращает список строк в документе по 3-м входным параметрам: номер чека, ID объекта, вид операции.
        /// </summary>
        /// <param name="ReceiptNumber">Номер чека</param>
        /// <param name="ObjectID">ID объекта(Торговая точка/Склад)</param>
        /// <param name="OperType">Операция</param>
        /// <returns></returns>
        public DataTable GetDocumentByReceipt(int ReceiptNumber, int ObjectID, int OperType)
        {
            try
            {
                DataTable dt = new DataTable("Document");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // The document number is the smallest DocNumber in Receipts with this
                    // ReceiptNumber. The subquery does not check the receipt's type or object,
                    // which are applied only to Operations. If no receipt matches, the subquery
                    // yields NULL and no rows are returned. TypeGoodFPID comes from the good's
                    // property of type 13 and is 1 when the good has none.
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT Op.[GoodID], G.[Code], G.[DisplayName], G.[PrintName], G.[MeasureMain], G.[TypeID], G.[GroupID], ISNULL(GP.[Value], 1) AS [TypeGoodFPID], VG.[Code] AS [VatGroupCode], VG.[VatValue], Op.[AttributeID], ISNULL(GA.[Value], '') AS [AttributeValue], Op.[Quantity], Op.[PriceIn], Op.[PriceOut], Op.[PriceOutNotEdit], Op.[Discount], Op.[VatIn], Op.[VatOut], Op.[CurrencyID], Op.[CurrencyValue], Op.[EmployeeID], Op.[Note] FROM [dbo].[Operations] Op LEFT JOIN Goods G ON G.ID = Op.[GoodID] LEFT JOIN VatsGroups VG ON VG.ID = G.[VatGroupID] LEFT JOIN GoodsAttributes GA ON GA.ID = Op.[AttributeID] LEFT JOIN GoodsProperties GP ON GP.[GoodID] = Op.[GoodID] AND GP.TypeID=13 WHERE Op.[ObjectID] = @ObjectID AND Op.[OperType] = @OperType AND Op.DocNumber = (SELECT MIN(DocNumber) FROM Receipts WHERE ReceiptNumber = @ReceiptNumber)", sqlConnection);
                    adapter.SelectCommand.Parameters.AddWithValue("@ReceiptNumber", ReceiptNumber);
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    adapter.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
                    // A timeout of 0 makes the command wait without limit.
                    adapter.SelectCommand.CommandTimeout = 0;
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                return (DataTable)null;
            }
        }
        /// <summary>
        /// Изменение признака, зарезервирован товар или нет при выдаче.
        /// </summary>
        /// <param name="DocNumber">Номер документа</param>
        /// <param name="DocPrefix">Префикс документа</param>
        /// <param name="OperType">Операция</param>
        /// <param name="MachineName">Название устройства</param>
        /// <param name="eDocStatusType">Признак</param>
        /// <returns></returns>
        public bool ChangeDocReserve(
          int DocNumber,
          string DocPrefix,
          int OperType,
          string MachineName,
          EDocStatusType eDocStatusType = EDocStatusType.Pay)
        {
            try
            {
                // Only type 2 documents are changed; any other type returns false without touching
                // the database.
                if (OperType != 2)
                    return false;
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // Sets Status on every row of the document to the integer value of
                    // eDocStatusType, which defaults to Pay. ObjectID is not part of the match.
                    new SqlCommand("UPDATE [Operations] SET [Status] = @Status WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [OperType]=@OperType AND [MachineName]=@MachineName", sqlConnection)
                    {
                        Parameters = {
              {
                "@Status",
                (object) (int) eDocStatusType
              },
              {
                "@DocNumber",
                (object) DocNumber
              },
              {
                "@DocPrefix",
                (object) DocPrefix
              },
              {
                "@OperType",
                (object) OperType
              },
              {
                "@MachineName",
                (object) MachineName
              }
            }
                    }.ExecuteNonQuery();
                    // Returns true even when no rows matched, because the affected-row count is
                    // not checked.
                    return true;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Sets Sign to 0 and Status to 2 on every row of the document, matched by number, prefix,
        /// type and machine name. It returns true whatever the number of rows changed, and false
        /// only after a logged SQL error.
        /// </summary>
        public bool ChangeDocStatus(int DocNumber, string DocPrefix, int OperType, string MachineName)
        {
            try
            {
                string sql = "UPDATE [Operations] SET [Sign] = 0, [Status] = @Status WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [OperType]=@OperType AND [MachineName]=@MachineName";
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // For types 7 and 8, the rows of both types under this number, prefix and
                    // machine name are changed together.
                    if (OperType == 7 || OperType == 8)
                        sql = "UPDATE [Operations] SET [Sign]=0, [Status] = @Status WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [OperType] IN (7,8) AND [MachineName]=@MachineName";
                    new SqlCommand(sql, sqlConnection)
                    {
                        // @OperType is always added, although the 7/8 text does not use it.
                        Parameters = {
              {
                "@DocNumber",
                (object) DocNumber
              },
              {
                "@DocPrefix",
                (object) DocPrefix
              },
              {
                "@OperType",
                (object) OperType
              },
              {
                "@MachineName",
                (object) MachineName
              },
              {
                "@Status",
                2
              }
            }
                    }.ExecuteNonQuery();
                    return true;
                }


            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                return false;
            }
        }
        /// <summary>
        /// Изменение статуса и знака в операциях и платежах документа при проведении/отмене проведения
        /// </summary>
        /// <param name="DocNumber">Номер документа</param>
        /// <param name="DocPrefix">Префикс документа</param>
        /// <param name="ObjectID">ID объекта</param>
        /// <param name="OperType">Операция</param>
        /// <param name="MachineName">Название устройства</param>
        /// <returns></returns>
        public int RevokeRestoreDoc(
          int DocNumber,
          string DocPrefix,
          int ObjectID,
          int OperType,
          string MachineName,
          EDocStatusType DocType = default(EDocStatusType))
        {
            // With the default DocType, Status and both signs stay 0. Any other DocType value sets
            // Status 1 and takes the signs from GetSign for OperType; its exact value is not
            // otherwise used.
            int Status = 0;
            int signPay = 0;
            int SignDoc = 0;
            if (DocType != default(EDocStatusType))
            {
                Status = 1;
                SignDoc = GetSign.SignDoc(OperType);
                signPay = GetSign.SignPay(OperType);
            }
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // Both updates run in one transaction, so an error in either leaves both
                    // tables unchanged once the connection is disposed without Commit.
                    SqlTransaction sqlTransaction = sqlConnection.BeginTransaction();
                    SqlCommand sqlCommand = sqlConnection.CreateCommand();
                    sqlCommand.Transaction = sqlTransaction;
                    // This statement sets only Status on the document's Operations rows. ObjectID
                    // is not part of its match.
                    sqlCommand.CommandText = "UPDATE [Operations] SET [Status] = @Status WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [OperType]=@OperType AND [MachineName]=@MachineName";
                    sqlCommand.Parameters.AddWithValue("@DocNumber", DocNumber);
                    sqlCommand.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    sqlCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    sqlCommand.Parameters.AddWithValue("@Status", Status);
                    sqlCommand.Parameters.AddWithValue("@SignDoc", SignDoc);
                    sqlCommand.Parameters.AddWithValue("@OperType", OperType);
                    sqlCommand.Parameters.AddWithValue("@MachineName", MachineName);
                    sqlCommand.ExecuteNonQuery();
                    // The same command object is reused, so the parameters added above stay
                    // attached. The Payments rows are additionally matched by ObjectID.
                    sqlCommand.CommandText = "UPDATE [Payments] SET [Sign]=@SignPay WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [ObjectID]=@ObjectID AND [OperType]=@OperType AND [MachineName]=@MachineName";
                    sqlCommand.Parameters.AddWithValue("@SignPay", signPay);
                    sqlCommand.ExecuteNonQuery();
                    sqlTransaction.Commit();
                    return SignDoc;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                // The value already computed is returned on a SQL error too, so the return value
                // alone does not show whether the update succeeded.
                return SignDoc;
            }
        }
        /// <summary>
        /// Изменение статуса и знака в операциях документа при проведении/отмене проведения
        /// </summary>
        /// <param name="DocNumber">Номер документа</param>
        /// <param name="DocPrefix">Префикс документа</param>
        /// <param name="ObjectID">ID объекта</param>
        /// <param name="OperType">Операция</param>
        /// <param name="MachineName">Название устройства</param>
        /// <returns></returns>
        public int SaveApplyDocNotPayBase(
          int DocNumber,
          string DocPrefix,
          int ObjectID,
          int OperType,
          string MachineName)
        {
            // Status and sign are set before the try, so the same sign is returned after a logged
            // SQL error.
            int status = 1;
            int signDoc = GetSign.SignDoc(OperType);
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    SqlTransaction sqlTransaction = sqlConnection.BeginTransaction();
                    SqlCommand sqlCommand = sqlConnection.CreateCommand();
                    sqlCommand.Transaction = sqlTransaction;
                    // Sets Status 1, the sign from GetSign and an edit stamp of the active user
                    // and the server's current time on every Operations row of the document.
                    // Payments are not touched.
                    sqlCommand.CommandText = "UPDATE [Operations] SET [Status] = @Status, [Sign] = @SignDoc, [EditedUserID] = @EditedUserID, [EditedDateTime] = GetDate() WHERE [DocNumber] = @DocNumber AND [DocPrefix] = @DocPrefix AND [OperType] = @OperType AND [MachineName] = @MachineName";
                    sqlCommand.Parameters.AddWithValue("@DocNumber", DocNumber);
                    sqlCommand.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    sqlCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    sqlCommand.Parameters.AddWithValue("@Status", status);
                    sqlCommand.Parameters.AddWithValue("@SignDoc", signDoc);
                    sqlCommand.Parameters.AddWithValue("@EditedUserID", CurrentSettings_v2.ActiveUser.ID);
                    sqlCommand.Parameters.AddWithValue("@OperType", OperType);
                    sqlCommand.Parameters.AddWithValue("@MachineName", MachineName);
                    sqlCommand.ExecuteNonQuery();
                    sqlTransaction.Commit();
                    return signDoc;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                return signDoc;
            }
        }
        /// <summary>
        /// Удаление документа из БД
        /// </summary>
        /// <param name="DocNumber">Номер документа</param>
        /// <param name="DocPrefix">Префикс документа</param>
        /// <param name="OperType">Операция</param>
        /// <param name="MachineName">Название устройства</param>
        /// <returns></returns>
        public bool RemoveDoc(int DocNumber, string DocPrefix, int OperType, string MachineName)
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    SqlTransaction sqlTransaction = sqlConnection.BeginTransaction();
                    SqlCommand sqlCommand = sqlConnection.CreateCommand();
                    sqlCommand.Transaction = sqlTransaction;
                    // Types 7 and 8 are deleted as a pair, so every row of either type under this
                    // number, prefix and machine name goes.
                    sqlCommand.CommandText = "DELETE FROM [Operations] WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [OperType]=@OperType  AND [MachineName]=@MachineName";
                    if (OperType == 7 || OperType == 8)
                        sqlCommand.CommandText = "DELETE FROM [Operations] WHERE [DocNumber]=@DocNumber AND [DocPrefix]=@DocPrefix AND [OperType] IN (7,8) AND [MachineName]=@MachineName";
                    sqlCommand.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    sqlCommand.Parameters.AddWithValue("@DocNumber", DocNumber);
                    sqlCommand.Parameters.AddWithValue("@OperType", OperType);
                    sqlCommand.Parameters.AddWithValue("@MachineName", MachineName);
                    sqlCommand.ExecuteNonQuery();
                    // Payments are matched by number, type and machine name only, without the
                    // prefix. IN with the single parameter acts as equality.
                    sqlCommand.CommandText = "DELETE FROM [Payments] WHERE [DocNumber]=@DocNumber AND [OperType] IN (@OperType) AND [MachineName]=@MachineName";
                    if (OperType == 7 || OperType == 8)
                        sqlCommand.CommandText = "DELETE FROM [Payments] WHERE [DocNumber]=@DocNumber AND [OperType] IN (7,8) AND [MachineName]=@MachineName";
                    sqlCommand.ExecuteNonQuery();
                    // Both deletes are committed together; if either fails, neither is applied.
                    sqlTransaction.Commit();
                    return true;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                return false;
            }
        }
        /// <summary>
        /// Возвращает список магазинов, участвующих в документе передачи.
        /// </summary>
        /// <param name="DocPrefix">Префикс документа</param>
        /// <param name="DocNumber">Номер документа</param>
        /// <param name="OperType">Операция </param>
        /// <returns></returns>
        public DataTable GetDocTransfer(string DocPrefix, int DocNumber, int OperType)
        {

            try
            {
                DataTable dt = new DataTable("DocTransfer");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // Returns one row per distinct object and prefix that has lines in this
                    // document. The inner join to Objects drops rows whose ObjectID has no Objects
                    // record.
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT DISTINCT Ob.[ID] AS [ObjectID], Ob.[DisplayName] AS [ObjectDisplayName], Op.[DocPrefix] FROM [dbo].[Operations] Op, [dbo].[Objects] Ob WHERE Op.[ObjectID] = Ob.[ID] AND Op.[DocPrefix] = @DocPrefix AND Op.[DocNumber] = @DocNumber AND Op.[OperType] = @OperType", sqlConnection);
                    adapter.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
                    adapter.SelectCommand.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    adapter.SelectCommand.Parameters.AddWithValue("@DocNumber", DocNumber);
                    // A timeout of 0 makes the command wait without limit.
                    adapter.SelectCommand.CommandTimeout = 0;
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog((Exception)ex, "", ELogStatus.Error);
                return (DataTable)null;
            }
        }
    }
}
