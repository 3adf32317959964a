/*
 * Writes payment rows to dbo.Payments in bulk and computes outstanding debt for a chosen set of
 * documents. PreparingTablePayments defines the in-memory table whose columns BulkPayments maps to
 * the server, so the two must stay in step. For debt, GetDebtSum and GetDocsWithDebt create an
 * instance, let FillDataDebtFilter turn the BulkPay list into comma-separated ID lists, a
 * document-number filter and a price column, and pass these to a query that totals Quantity times
 * that price per document from Operations and sets it against the payments recorded for the same
 * document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static LormeVan.BusinesLogic.AppLogs;

namespace LormeVan.BusinesLogic
{
  public partial class Payment_v2
  {
    public static void PreparingTablePayments(out DataTable dtPayments)
    {
      // These column names are the source names in BulkPayments' mappings; a mismatch shows up
      // only when WriteToServer runs, as a logged false result.
      dtPayments = new DataTable("Payments");
      dtPayments.Columns.Add("OperType", typeof(int));
      dtPayments.Columns.Add("DocPrefix", typeof(string));
      dtPayments.Columns.Add("DocNumber", typeof(int));
      dtPayments.Columns.Add("PartnerID", typeof(int));
      dtPayments.Columns.Add("ObjectID", typeof(int));
      dtPayments.Columns.Add("PaySum", typeof(double));
      dtPayments.Columns.Add("PayType", typeof(int));
      dtPayments.Columns.Add("Sign", typeof(int));
      dtPayments.Columns.Add("CreatedDate", typeof(DateTime));
      dtPayments.Columns.Add("CreatedUserID", typeof(int));
      dtPayments.Columns.Add("EditedDate", typeof(DateTime));
      dtPayments.Columns.Add("EditedUserID", typeof(int));
      dtPayments.Columns.Add("PayTransaction", typeof(string));
      dtPayments.Columns.Add("Note", typeof(string));
      dtPayments.Columns.Add("MachineName", typeof(string));
    }

    /// <summary>
    /// Returns true only when WriteToServer completes; SQL and mapping errors are logged and turned
    /// into false, so the caller must check the result to know whether the payments were stored.
    /// </summary>
    public static bool BulkPayments(DataTable dtPayments)
    {
      //запись платежа
      try
      {
        // FireTriggers makes the server run the dbo.Payments insert triggers, which a bulk insert
        // skips by default.
        using (SqlBulkCopy bulk = new SqlBulkCopy(CurrentSettings_v2.ConnectionString, SqlBulkCopyOptions.FireTriggers))
        {
          //Определяет имя конечной таблицы
          bulk.DestinationTableName = "dbo.Payments";
          //Без ограничения времени ожидания
          bulk.BulkCopyTimeout = 0;

          bulk.ColumnMappings.Add("OperType", "OperType");
          bulk.ColumnMappings.Add("DocPrefix", "DocPrefix");
          bulk.ColumnMappings.Add("DocNumber", "DocNumber");
          bulk.ColumnMappings.Add("PartnerID", "PartnerID");
          bulk.ColumnMappings.Add("ObjectID", "ObjectID");
          bulk.ColumnMappings.Add("PaySum", "PaySum");
          bulk.ColumnMappings.Add("PayType", "PayType");
          bulk.ColumnMappings.Add("Sign", "Sign");
          bulk.ColumnMappings.Add("CreatedDate", "CreatedDate");
          bulk.ColumnMappings.Add("CreatedUserID", "CreatedUserID");
          bulk.ColumnMappings.Add("EditedDate", "EditedDate");
          bulk.ColumnMappings.Add("EditedUserID", "EditedUserID");
          bulk.ColumnMappings.Add("PayTransaction", "PayTransaction");
          bulk.ColumnMappings.Add("Note", "Note");
          bulk.ColumnMappings.Add("MachineName", "MachineName");
          bulk.WriteToServer(dtPayments);

          return true;
        }
      }
      catch (SqlException ex)
      {
        MessageLog(ex, "Ошибка записи в Payments");
        return false;
      }
      catch (Exception ex)
      {
        MessageLog(ex, "Ошибка записи в Payments");
        return false;
      }
    }

    /// <summary>
    /// Получение суммы долга клиента и его объекта по выбранным документам
    /// </summary>
    /// <param name="BulkPays">документы по которым необходимо показать сумму долга</param>
    /// <param name="dtStart">дата начала</param>
    /// <param name="dtEnd">дата окончания</param>
    public static decimal GetDebtSum(List<BulkPay> BulkPays, DateTime dtStart, DateTime dtEnd)
    {
      // An instance is created only to reach the private helpers; it keeps no state between the
      // two calls.
      Payment_v2 p = new Payment_v2();
      // BulkPays must hold at least one item, or reading the first element in FillDataDebtFilter
      // throws.
      p.FillDataDebtFilter(BulkPays, out string PartnersID, out string ObjectsID, out string Docs, out int TypeOperation, out string QueryPrice);

      // A database error inside GetDebtSumBase yields 0, which looks the same as having no debt.
      return p.GetDebtSumBase(TypeOperation, PartnersID, ObjectsID, Docs, dtStart, dtEnd, QueryPrice);
    }

    /// <summary>
    /// Получение документов с долгом клиента и его объекта по выбранным документам
    /// </summary>
    /// <param name="BulkPays">документы по которым необходимо показать долг</param>
    /// <param name="dtStart">дата начала</param>
    /// <param name="dtEnd">дата окончания</param>
    public static DataTable GetDocsWithDebt(List<BulkPay> BulkPays, DateTime dtStart, DateTime dtEnd)
    {
      Payment_v2 p = new Payment_v2();
      p.FillDataDebtFilter(BulkPays, out string PartnersID, out string ObjectsID, out string Docs, out int TypeOperation, out string QueryPrice);

      // On a database error this returns null rather than an empty table, so callers check for
      // null before binding.
      return p.GetDocsWithDebtBase(TypeOperation, PartnersID, ObjectsID, Docs, dtStart, dtEnd, QueryPrice);
    }

    /// <summary>
    /// Заполнение данных для запроса дебиторки
    /// </summary>
    /// <param name="BulkPays">документы</param>
    private void FillDataDebtFilter(List<BulkPay> BulkPays, out string PartnersID, out string ObjectsID, out string Docs, out int TypeOperation, out string QueryPrice)
    {
      PartnersID = string.Empty;
      ObjectsID = string.Empty;
      Docs = string.Empty;
      // Only the first item's operation type drives the whole query, so every item is expected to
      // share it.
      TypeOperation = BulkPays[0].TypeOperation;
      // Sales, invoices, client orders and client refunds are valued at [PriceOut]; any other code
      // falls to [PriceIn].
      switch ((ECodeOperationType)TypeOperation)
      {
        case ECodeOperationType.Sale:
        case ECodeOperationType.Invoice:
        case ECodeOperationType.OrderClient:
        case ECodeOperationType.RefundClient:
          QueryPrice = "[PriceOut]";
          break;
        default:
          QueryPrice = "[PriceIn]";
          break;
      }

      // Each list keeps duplicates and input order: items (partner 5, object 2, doc 10) and (5, 3,
      // 11) give PartnersID "5, 5", ObjectsID "2, 3" and Docs "AND [DocNumber] IN (10, 11)" after
      // the final step. The three IN filters apply independently, so partner 5, object 3, document
      // 10 also matches. With a single item Docs becomes empty, so the query covers every document
      // of that partner and object in the date range, not just the one given.
      foreach (BulkPay bulketItem in BulkPays)
      {
        PartnersID = string.IsNullOrEmpty(PartnersID) ? bulketItem.PartnerID.ToString() : string.Format("{0}, {1}", PartnersID, bulketItem.PartnerID);
        ObjectsID = string.IsNullOrEmpty(ObjectsID) ? bulketItem.ObjectID.ToString() : string.Format("{0}, {1}", ObjectsID, bulketItem.ObjectID);
        Docs = string.IsNullOrEmpty(Docs) ? bulketItem.DocNumber.ToString() : string.Format("{0}, {1}", Docs, bulketItem.DocNumber);
      }

      //формируем фильтр дебиторки по документам для отправки клиенту
      Docs = BulkPays.Count == 1 ? string.Empty : "AND [DocNumber] IN (" + Docs + ")";
    }

    /// <summary>
    /// Получение документов с долгом клиента и его объекта по выбранным документам
    /// </summary>
    /// <param name="TypeOperation">тип документа</param>
    /// <param name="PartnersID">ID клиентов</param>
    /// <param name="ObjectsID">ID объектов</param>
    /// <param name="Docs">номера документов</param>
    /// <param name="dtStart">дата начала</param>
    /// <param name="dtEnd">дата окончания</param>
    private DataTable GetDocsWithDebtBase(int TypeOperation, string PartnersID, string ObjectsID, string Docs, DateTime dtStart, DateTime dtEnd, string QueryPrice = "[PriceIn]")
    {
      // Only SqlException is caught; on it the error is logged and null is returned.
      try
      {
        using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
        {
          connection.Open();

          // The ID lists and price column are spliced into the SQL text, so they must stay numeric
          // lists and a known column name. Payments are matched to documents by DocPrefix, DocNumber,
          // PartnerID and ObjectID and are not date-filtered. Only documents paid less than their
          // total are returned.
          SqlDataAdapter dataAdapter = new SqlDataAdapter(
            "SELECT Op.[DocPrefix], Op.[DocNumber], Op.[OperType], Op.[Sum] AS [OpSum], ISNULL(Pay.[Sum], 0) AS [PaySum], Op.[ObjectID], Op.[PartnerID] " +
            "FROM (SELECT SUM([Quantity] * " + QueryPrice + ") AS [Sum], [DocPrefix], [DocNumber], [ObjectID], [PartnerID], [OperType] FROM [Operations] " +
            "WHERE [Status] = 1 AND [OperType] = @OperType AND [PartnerID] IN (" + PartnersID + ") AND [ObjectID] IN (" + ObjectsID + ") AND [CreatedDateTime] BETWEEN @StartDate AND @EndDate " + Docs + " " +
            "GROUP BY [DocPrefix], [DocNumber], [ObjectID], [PartnerID], [OperType]) AS Op " +
            "LEFT JOIN(SELECT [DocPrefix], [DocNumber], [PartnerID], [ObjectID], SUM(PaySum) AS [Sum] FROM [Payments] WHERE [OperType] = @OperType AND [PartnerID] IN (" + PartnersID + ") AND [ObjectID] IN (" + ObjectsID + ") " + Docs + " GROUP BY [DocPrefix], [DocNumber], [PartnerID], [ObjectID]) AS Pay " +
            "ON ISNULL(Pay.[DocPrefix], '') = ISNULL(Op.[DocPrefix], '') AND Pay.[DocNumber] = Op.[DocNumber] AND Pay.[PartnerID] = Op.[PartnerID] AND Pay.[ObjectID] = Op.[ObjectID] WHERE ISNULL(Pay.[Sum], 0) < Op.[Sum]", connection);

          dataAdapter.SelectCommand.Parameters.AddWithValue("@OperType", TypeOperation);
          // The dates go as text with the time forced to the start of dtStart's day and the end of
          // dtEnd's day, so BETWEEN covers both whole days whatever times the caller passes in.
          dataAdapter.SelectCommand.Parameters.AddWithValue("@StartDate", dtStart.ToString("yyyy-MM-ddT00:00:00"));
          dataAdapter.SelectCommand.Parameters.AddWithValue("@EndDate", dtEnd.ToString("yyyy-MM-ddT23:59:59"));
          // 0 disables the command timeout, so a wide date range waits as long as the server
          // needs.
          dataAdapter.SelectCommand.CommandTimeout = 0;

          DataSet dataSet = new DataSet("TeltaRex");
          DataTable paymentsTable = new DataTable("CurrentPayments");
          dataSet.Tables.Add(paymentsTable);

          dataAdapter.Fill(dataSet.Tables["CurrentPayments"]);

          return dataSet.Tables["CurrentPayments"];
        }
      }
      catch (SqlException ex)
      {
        MessageLog(ex, "");
        return null;
      }
    }

    /// <summary>
    /// Получение суммы долга клиента и его объекта по выбранным документам
    /// </summary>
    /// <param name="TypeOperation">тип документа</param>
    /// <param name="PartnersID">ID клиентов</param>
    /// <param name="ObjectsID">ID объектов</param>
    /// <param name="Docs">номера документов</param>
    /// <param name="dtStart">дата начала</param>
    /// <param name="dtEnd">дата окончания</param>
    private decimal GetDebtSumBase(int TypeOperation, string PartnersID, string ObjectsID, string Docs, DateTime dtStart, DateTime dtEnd, string QueryPrice = "[PriceIn]")
    {
      try
      {
        // Adds up, over documents not fully paid, the document total minus what was paid on it;
        // documents paid in full or overpaid drop out through the WHERE clause, so an overpayment
        // does not lower the debt. With no matching documents SUM yields NULL and the outer ISNULL
        // makes it 0. For example, documents of 1000 and 500 with payments of 400 and 600 give
        // 600, because the second is excluded.
        string getDebts = "SELECT ISNULL(SUM(ISNULL(Op.[Sum], 0) - ISNULL(Pay.[Sum], 0)), 0) AS [Debt] " +
          "FROM(SELECT SUM([Quantity] * " + QueryPrice + ") AS [Sum], [DocPrefix], [DocNumber], [ObjectID], [PartnerID], [OperType] FROM [Operations] " +
          "WHERE [Status] = 1 AND [OperType] = @OperType AND [CreatedDateTime] BETWEEN @StartDate AND @EndDate AND [PartnerID] IN (" + PartnersID + ") AND [ObjectID] IN (" + ObjectsID + ") " + Docs + " " +
          "GROUP BY [DocPrefix], [DocNumber], [ObjectID], [PartnerID], [OperType]) AS Op " +
          "LEFT JOIN(SELECT [DocPrefix], [DocNumber], [PartnerID], [ObjectID], SUM(PaySum) AS [Sum] FROM [Payments] WHERE [OperType] = @OperType AND [PartnerID] IN (" + PartnersID + ") AND [ObjectID] IN (" + ObjectsID + ") " + Docs + " GROUP BY [DocPrefix], [DocNumber], [PartnerID], [ObjectID]) AS Pay " +
          "ON ISNULL(Pay.[DocPrefix], '') = ISNULL(Op.[DocPrefix], '') AND Pay.[DocNumber] = Op.[DocNumber] AND Pay.[PartnerID] = Op.[PartnerID] AND Pay.[ObjectID] = Op.[ObjectID] WHERE ISNULL(Pay.[Sum], 0) < Op.[Sum]";

        using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
        {
          connection.Open();

          // No CommandTimeout is set, so this query runs under the 30-second default, unlike
          // GetDocsWithDebtBase.
          SqlCommand command = new SqlCommand(getDebts, connection);
          command.Parameters.AddWithValue("@OperType", TypeOperation);
          command.Parameters.AddWithValue("@StartDate", dtStart.ToString("yyyy-MM-ddT00:00:00"));
          command.Parameters.AddWithValue("@EndDate", dtEnd.ToString("yyyy-MM-ddT23:59:59"));

          // The aggregate without GROUP BY returns exactly one row, and the ISNULL wrappers make
          // its value a number rather than DBNull.
          decimal payment = Convert.ToDecimal(command.ExecuteScalar());

          return payment;
        }
      }
      catch (SqlException ex)
      {
        MessageLog(ex, "");
        return decimal.Zero;
      }
    }

  }
}
