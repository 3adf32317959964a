/*
 * Reads, inserts, updates and deletes single rows of the Payments table, each call opening and
 * closing its own connection from CurrentSettings_v2.ConnectionString. Inserts and updates go
 * through the stored procedures named in the constants, while reads and deletes use inline
 * parameterized SQL. AddPayment wraps InsertPayment for payments made right after a document is
 * posted, taking prefix, partner, object, machine and pay date from OperationData. The methods
 * that reach the database catch only SqlException, log it through MessageLog, and turn it into
 * null, 0 or a silent return.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using static LormeVan.BusinesLogic.AppLogs;

namespace LormeVan.BusinesLogic
{
  /// <summary>Работа с платежами</summary>
  public partial class Payments
  {
    #region Константы
    /// <summary>Добавление платежа</summary>
    const string spInsertPayment = "sp_InsertPayment";

    /// <summary>Корректировка платежа</summary>
    const string spUpdatePayment = "sp_UpdatePayment";
    #endregion

    /// <summary>Получение списка платежей</summary>
    public static DataTable GetPayments(int DocNumber, int ObjectID, int OperType, int PartnerID)
    {
      // The filter uses all four arguments and not DocPrefix; rows come back oldest first by
      // CreatedDate, a document without payments gives an empty table, and a database error gives
      // null.
      try
      {
        using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
        {
          connection.Open();

          SqlDataAdapter dataAdapter = new SqlDataAdapter(
            "SELECT [ID], [PaySum], [CreatedDate], [PayType], [Note] " +
            @"FROM [Payments] " +
            @"WHERE DocNumber=@DocNumber AND ObjectID=@ObjectID AND OperType=@OperType AND PartnerID=@PartnerID " +
            @"ORDER BY [CreatedDate]", connection);

          dataAdapter.SelectCommand.Parameters.AddWithValue("@DocNumber", DocNumber);
          dataAdapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
          dataAdapter.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
          dataAdapter.SelectCommand.Parameters.AddWithValue("@PartnerID", PartnerID);
          dataAdapter.SelectCommand.CommandTimeout = 0;

          DataSet dataSet = new DataSet("TeltaRex");
          DataTable paymentsTable = new DataTable("CurrentPayments");
          dataSet.Tables.Add(paymentsTable);

          //Запись результата выборки в таблицу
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

    /// <summary>Расчитывает сумму наличными и картой документа</summary>
    public static DataTable GetPayDoc(int OperType, int ObjectID, int DocNumber)
    {
      // Returns one row per payment type used on the document, with the type's name and summed
      // PaySum; types with no payments are absent rather than shown as 0, and PartnerID is not
      // part of the filter.
      try
      {
        using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
        {
          connection.Open();

          // The comma join with the WHERE equality acts as an inner join, so payments whose
          // PayType has no row in PaymentsTypes are left out of the sums.
          SqlDataAdapter dataAdapter = new SqlDataAdapter("SELECT PT.[ID], PT.[Name], SUM(Pay.[PaySum]) AS [Sum] " +
            "FROM [Payments] Pay, [PaymentsTypes] PT " +
            "WHERE Pay.[PayType] = PT.[ID] AND Pay.[OperType] = @OperType AND Pay.[ObjectID] = @ObjectID AND Pay.[DocNumber] = @DocNumber " +
            "GROUP BY PT.[ID], PT.[Name] ORDER BY PT.[ID]", connection);
          dataAdapter.SelectCommand.CommandTimeout = 300;
          dataAdapter.SelectCommand.Parameters.AddWithValue("@OperType", OperType);
          dataAdapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
          dataAdapter.SelectCommand.Parameters.AddWithValue("@DocNumber", DocNumber);

          DataSet dataSet = new DataSet("TeltaRex");
          dataSet.Tables.Add(new DataTable("PayDoc"));

          dataAdapter.Fill(dataSet.Tables["PayDoc"]);

          return dataSet.Tables["PayDoc"];
        }
      }
      catch (SqlException ex)
      {
        MessageLog(ex, "");
        return null;
      }
    }

    /// <summary>Добавление платежа в БД после проведения документа</summary>
    public static bool AddPayment(OperationData opData, int MaxDocNumber, decimal paySum, int payType)
    {
      // The sign is not passed in but taken from GetSign.SignPay for the operation type, and
      // transaction details and note are left empty; opData.Object and opData.Partner must be set,
      // since their fields are read here.
      int result = InsertPayment(opData.TypeOperation, opData.Object.DocPrefix, MaxDocNumber, opData.Partner.ID, opData.Object.ID,
        paySum, payType, GetSign.SignPay(opData.TypeOperation), string.Empty, string.Empty, opData.MachineName, opData.PayDate);

      // True only for a positive new ID; InsertPayment returns 0 after a database error.
      return result > 0;
    }

    /// <summary>Добавление платежа в БД после проведения документа</summary>
    public static bool AddPayment(OperationData opData, int MaxDocNumber, decimal paySum, int payType, int sign)
    {
      // Same as the overload above except that the caller supplies the sign, for cases where it
      // must differ from the one derived from the operation type.
      int result = InsertPayment(opData.TypeOperation, opData.Object.DocPrefix, MaxDocNumber, opData.Partner.ID, opData.Object.ID,
        paySum, payType, sign, string.Empty, string.Empty, opData.MachineName, opData.PayDate);

      return result > 0;
    }

    /// <summary>Добавление платежа</summary>
    /// <param name="OperType">Тип документа</param>
    /// <param name="DocPrefix">Префикс документа</param>
    /// <param name="DocNumber">Номер документа</param>
    /// <param name="PartnerID">ИД клиента</param>
    /// <param name="ObjectID">ИД объекта</param>
    /// <param name="PaySum">Сумма платежа</param>
    /// <param name="PayType">Тип платежа: нал->1 или безнал->2</param>
    /// <param name="Sign">Знак платежа</param>
    /// <param name="PayTransaction">Реквизиты транзакции</param>
    /// <param name="Note">Примечание</param>
    /// <param name="MachineName">имя рабочей станции</param>
    /// <param name="DatePay">Дата оплаты</param>
    /// <returns>Результат операции</returns>
    public static int InsertPayment(int OperType, string DocPrefix, int DocNumber, int PartnerID, int ObjectID,
      decimal PaySum, int PayType, int Sign, string PayTransaction = "", string Note = "", string MachineName = "",
      DateTime? DatePay = null)
    {
      // Starts at 0 so that a SqlException caught below returns 0 as the failure value.
      int newPaymentID = 0;

      // A missing DatePay dates the payment now; it is sent as @CreatedDate, while @EditedDate
      // always gets the current time.
      DatePay = !DatePay.HasValue ? DateTime.Now : DatePay;

      try
      {
        // An empty or whitespace-only machine name is replaced by this computer's name, so a blank
        // caller value never reaches the table.
        MachineName = string.IsNullOrWhiteSpace(MachineName) ? Environment.MachineName : MachineName;

        using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
        {
          connection.Open();

          SqlCommand command = new SqlCommand(spInsertPayment, connection);
          command.CommandType = CommandType.StoredProcedure;
          command.Parameters.AddWithValue("@OperType", OperType);
          command.Parameters.AddWithValue("@DocPrefix", DocPrefix);
          command.Parameters.AddWithValue("@DocNumber", DocNumber);
          command.Parameters.AddWithValue("@PartnerID", PartnerID);
          command.Parameters.AddWithValue("@ObjectID", ObjectID);
          command.Parameters.AddWithValue("@PaySum", PaySum);
          command.Parameters.AddWithValue("@PayType", PayType);
          command.Parameters.AddWithValue("@Sign", Sign);
          command.Parameters.AddWithValue("@CreatedDate", DatePay);
          command.Parameters.AddWithValue("@CreatedUserID", CurrentSettings_v2.ActiveUserID);
          command.Parameters.AddWithValue("@EditedDate", DateTime.Now);
          command.Parameters.AddWithValue("@EditedUserID", CurrentSettings_v2.ActiveUserID);
          command.Parameters.AddWithValue("@PayTransaction", PayTransaction);   //Реквизиты транзакции
          command.Parameters.AddWithValue("@Note", Note);
          command.Parameters.AddWithValue("@MachineName", MachineName);

          // The stored procedure's first result value is taken as the new payment ID and converted
          // to int.
          newPaymentID = Convert.ToInt32(command.ExecuteScalar());

          return newPaymentID;
        }
      }
      catch (SqlException ex)
      {
        MessageLog(ex, "");
        return newPaymentID;
      }
    }

    /// <summary>Корректировка платежа</summary>
    public static void UpdatePayment(int RecordID, decimal PaySum, int PayType, DateTime CreatedDate, string PayTransaction, string Note, string MachineName = "")
    {
      // Returns nothing and swallows SqlException after logging, so the caller cannot tell whether
      // the row changed; the affected-row count from ExecuteNonQuery is discarded as well.
      try
      {
        MachineName = string.IsNullOrWhiteSpace(MachineName) ? Environment.MachineName : MachineName;

        using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
        {
          connection.Open();

          SqlCommand command = new SqlCommand(spUpdatePayment, connection);
          command.CommandType = CommandType.StoredProcedure;
          command.Parameters.AddWithValue("@ID", RecordID);
          command.Parameters.AddWithValue("@PaySum", PaySum);
          command.Parameters.AddWithValue("@PayType", PayType);
          // CreatedDate is overwritten with the caller's value, so an update can also move the
          // payment's date, while the editor and edit time are stamped from the active user and
          // the clock.
          command.Parameters.AddWithValue("@CreatedDate", CreatedDate);
          command.Parameters.AddWithValue("@EditedDate", DateTime.Now);
          command.Parameters.AddWithValue("@EditedUserID", CurrentSettings_v2.ActiveUserID);
          command.Parameters.AddWithValue("@PayTransaction", PayTransaction);
          command.Parameters.AddWithValue("@Note", Note);
          command.Parameters.AddWithValue("@MachineName", MachineName);

          command.ExecuteNonQuery();
        }
      }
      catch (SqlException ex)
      {
        MessageLog(ex, "");
      }
    }

    /// <summary>удаление платежа</summary>
    /// <param name="RecordID">ИД записи</param>
    public static void DeletePayment(int RecordID)
    {
      try
      {
        using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
        {
          connection.Open();

          // Deletes by ID alone; an ID with no row affects nothing and raises no error, and SQL
          // errors are only logged.
          SqlCommand command = new SqlCommand("DELETE FROM [Payments] WHERE ID=@ID", connection);
          command.Parameters.AddWithValue("@ID", RecordID);
          command.ExecuteNonQuery();
        }
      }
      catch (SqlException ex)
      {
        MessageLog(ex, "");
      }
    }
  }

}
