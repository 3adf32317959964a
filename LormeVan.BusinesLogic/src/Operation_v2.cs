/*
 * Holds the header of one stock document (number, prefix, partner, object, price group, audit
 * stamps, status) plus its line items, and writes documents to dbo.Operations. Callers get an
 * empty table from CreateTableOperations, fill one row per line themselves, and pass it to
 * NewOperation, which bulk-inserts exactly what the table holds rather than reading this
 * instance's properties. MaxDocNumber asks the database for the next number for CurrentObject and
 * TypeOperation. The audit users, timestamps and MachineName defaults are taken when the instance
 * is constructed, not when it is saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static LormeVan.BusinesLogic.AppLogs;

namespace LormeVan.BusinesLogic
{
  /// <summary>документ</summary>
  public class Operation_v2
  {
    //Общие свойства
    /// <summary>Номер документа</summary> 
    public int DocNumber { get; set; } = 0;

    /// <summary>Префикс документа от родительского документа «Родитель»</summary> 
    public string ParentDoc { get; set; } = string.Empty;

    /// <summary>Префикс документа [Док-ение]</summary> 
    public string DocPrefix { get; set; } = string.Empty;

    /// <summary>ИД сотрудника</summary>
    public int EmployeeID { get; set; }

    /// <summary>Объект</summary> 
    public Object_v2 CurrentObject { get; set; }

    /// <summary>Контрагент</summary> 
    public Partner_v2 Partner { get; set; }

    /// <summary>Код цены [PriceGroupID]</summary>
    public int PriceGroupID { get; set; } = 2; //0 - оптовый; 1 - розничный; 2 - базовый

    /// <summary>Кто создал [CreatedUserID]</summary> 
    public int CreatedUserID { get; set; } = CurrentSettings_v2.ActiveUserID;

    /// <summary>Дата создания [CreationDateTime]</summary> 
    public DateTime CreatedDateTime { get; set; } = DateTime.Now;

    /// <summary>Кто отредактировал [EditedUserID]</summary> 
    public int EditedUserID { get; set; } = CurrentSettings_v2.ActiveUserID;

    /// <summary>Дата отредактировал [EditedDateTime]</summary> 
    public DateTime EditedDateTime { get; set; } = DateTime.Now;

    /// <summary>Примечание партнера для документов прихода[DocInNote]</summary> 
    public string DocInNote { get; set; } = string.Empty;

    /// <summary>Дата до которой действительна цены по поставщику/покупателю [DocInDate]</summary> 
    public DateTime DocInDate { get; set; } = DateTime.Now;

    /// <summary>Примечание</summary> 
    public string Note { get; set; } = string.Empty;

    /// <summary>Рабочая станция, на которой формируется документ вернее, где он записывается в БД </summary> 
    public string MachineName { get; set; } = Environment.MachineName;

    /// <summary>Статус документа</summary> 
    public int Status { get; set; } = 1; //1 - проведен; 0 - в разработке

    /// <summary>Тип операции</summary> 
    public ECodeOperationType TypeOperation { get; set; } = ECodeOperationType.PriceChange;  //Переоценка

    //Табличная часть
    /// <summary>Позиции операции</summary>
    public List<OperationItems> OperationItems { get; set; }

    /// <summary>Получает следующий ид документа</summary>
    /// <returns></returns>
    public int MaxDocNumber
    {
      // Runs a database query on every read instead of caching, so two reads cost two round trips
      // and may differ if another document was saved in between; CurrentObject must be set before
      // reading it.
      get { return GetMaxDocNumberBase(); }
    }

    /// <summary>Создает шаблон таблицы для документа</summary>
    public void CreateTableOperations(out DataTable dtOperations)
    {
      //создаем новый элемент таблицы
      dtOperations = new DataTable();
      // The table name and these column names are the source names that NewOperation maps to
      // dbo.Operations, so renaming a column here without changing the mapping makes the bulk copy
      // throw, which NewOperation logs and turns into false.
      dtOperations.TableName = "Operations";
      dtOperations.Columns.Add("OperType", typeof(int));
      dtOperations.Columns.Add("ParentDoc", typeof(string));
      dtOperations.Columns.Add("DocPrefix", typeof(string));
      dtOperations.Columns.Add("DocNumber", typeof(int));
      dtOperations.Columns.Add("PartnerID", typeof(int));
      dtOperations.Columns.Add("GoodID", typeof(int));
      dtOperations.Columns.Add("ReferenceID", typeof(int));
      // PrintName has no mapping in NewOperation, so whatever a caller puts in this column stays
      // in memory and is not written to the database.
      dtOperations.Columns.Add("PrintName", typeof(string));
      dtOperations.Columns.Add("AttributeID", typeof(int));
      dtOperations.Columns.Add("ObjectID", typeof(int));
      dtOperations.Columns.Add("Quantity", typeof(double));
      dtOperations.Columns.Add("Sign", typeof(int));
      dtOperations.Columns.Add("PriceIn", typeof(double));
      dtOperations.Columns.Add("PriceOut", typeof(double));
      dtOperations.Columns.Add("PriceOutNotEdit", typeof(double));
      dtOperations.Columns.Add("Discount", typeof(double));
      dtOperations.Columns.Add("VatIn", typeof(double));
      dtOperations.Columns.Add("VatOut", typeof(double));
      dtOperations.Columns.Add("RoundSum", typeof(double));
      dtOperations.Columns.Add("CurrencyID", typeof(int));
      dtOperations.Columns.Add("CurrencyValue", typeof(double));
      dtOperations.Columns.Add("CreatedUserID", typeof(int));
      dtOperations.Columns.Add("CreatedDateTime", typeof(DateTime));
      dtOperations.Columns.Add("EditedUserID", typeof(int));
      dtOperations.Columns.Add("EditedDateTime", typeof(DateTime));
      dtOperations.Columns.Add("EmployeeID", typeof(int));
      dtOperations.Columns.Add("DocInNote", typeof(string));
      dtOperations.Columns.Add("DocInDate", typeof(string));
      dtOperations.Columns.Add("Note", typeof(string));
      dtOperations.Columns.Add("GUID", typeof(string));
      dtOperations.Columns.Add("MachineName", typeof(string));
      // The class default for Status is 1, a posted document, and 0 marks one still in progress;
      // the debt queries in Payment_v2 count only rows with Status 1.
      dtOperations.Columns.Add("Status", typeof(int));
    }

    /// <summary>Проводит документ запись в БД</summary>
    public bool NewOperation(DataTable DT)
    {
      // Any failure, whether from SQL Server or from a column mapping that does not match, is
      // logged and reported as false instead of propagating, so the caller must check the return
      // value.
      try
      {
        // The bulk copy opens its own connection from the connection string; FireTriggers makes
        // SQL Server run the insert triggers on dbo.Operations, which a bulk insert skips by
        // default.
        using (var bulk = new SqlBulkCopy(CurrentSettings_v2.ConnectionString, SqlBulkCopyOptions.FireTriggers))
        {
          bulk.DestinationTableName = "dbo.Operations";
          // Each mapping uses the same name on both sides; once any mapping exists only mapped
          // source columns are copied, and every mapped name must exist in both the DataTable and
          // dbo.Operations.
          bulk.ColumnMappings.Add("OperType", "OperType");
          bulk.ColumnMappings.Add("ParentDoc", "ParentDoc");
          bulk.ColumnMappings.Add("DocPrefix", "DocPrefix");
          bulk.ColumnMappings.Add("DocNumber", "DocNumber");
          bulk.ColumnMappings.Add("PartnerID", "PartnerID");
          bulk.ColumnMappings.Add("GoodID", "GoodID");
          bulk.ColumnMappings.Add("ReferenceID", "ReferenceID");
          bulk.ColumnMappings.Add("AttributeID", "AttributeID");
          bulk.ColumnMappings.Add("ObjectID", "ObjectID");
          bulk.ColumnMappings.Add("Quantity", "Quantity");
          bulk.ColumnMappings.Add("Sign", "Sign");
          bulk.ColumnMappings.Add("PriceIn", "PriceIn");
          bulk.ColumnMappings.Add("PriceOut", "PriceOut");
          bulk.ColumnMappings.Add("PriceOutNotEdit", "PriceOutNotEdit");
          bulk.ColumnMappings.Add("Discount", "Discount");
          bulk.ColumnMappings.Add("VatIn", "VatIn");
          bulk.ColumnMappings.Add("VatOut", "VatOut");
          bulk.ColumnMappings.Add("RoundSum", "RoundSum");
          bulk.ColumnMappings.Add("CurrencyID", "CurrencyID");
          bulk.ColumnMappings.Add("CurrencyValue", "CurrencyValue");
          bulk.ColumnMappings.Add("CreatedUserID", "CreatedUserID");
          bulk.ColumnMappings.Add("CreatedDateTime", "CreatedDateTime");
          bulk.ColumnMappings.Add("EditedUserID", "EditedUserID");
          bulk.ColumnMappings.Add("EditedDateTime", "EditedDateTime");
          bulk.ColumnMappings.Add("EmployeeID", "EmployeeID");
          bulk.ColumnMappings.Add("DocInNote", "DocInNote");
          bulk.ColumnMappings.Add("DocInDate", "DocInDate");
          bulk.ColumnMappings.Add("Note", "Note");
          bulk.ColumnMappings.Add("GUID", "GUID");
          bulk.ColumnMappings.Add("MachineName", "MachineName");
          bulk.ColumnMappings.Add("Status", "Status");
          // All rows of DT are sent in one call under the default 30-second timeout, since
          // BulkCopyTimeout is not set here.
          bulk.WriteToServer(DT);

          return true;
        }
      }
      catch (SqlException ex)
      {
        MessageLog(ex, "Ошибка записи в Operations");
        return false;
      }
      catch (Exception ex)
      {
        MessageLog(ex, "Ошибка записи в Operations");
        return false;
      }
    }

    #region методы приватные

    /// <summary>Получает следующий ид документа</summary>
    /// <returns></returns>
    private int GetMaxDocNumberBase()
    {
      // Only SqlException is caught; on it the method logs with an empty message and returns 0 in
      // place of a number, whereas a successful query against no matching rows returns 1.
      try
      {
        using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
        {
          connection.Open();

          // ISNULL turns the NULL that MAX gives for no rows into 0, so the first document for an
          // object and operation type gets number 1, and numbering runs separately per ObjectID
          // and OperType; if documents up to 41 exist for that pair, the query returns 41 and the
          // method returns 42.
          SqlCommand command = new SqlCommand("SELECT ISNULL(MAX(DocNumber), 0) FROM Operations WHERE ObjectID = @ObjectID AND Opertype = @OperType", connection);
          command.Parameters.AddWithValue("@ObjectID", CurrentObject.ID);
          command.Parameters.AddWithValue("@OperType", (int)TypeOperation);

          // The number is only read, not reserved, so two callers that both read before either
          // saves receive the same value.
          int maxDoc = (int)command.ExecuteScalar();
          maxDoc++;

          return maxDoc;
        }
      }
      catch (SqlException ex)
      {
        MessageLog(ex, "");
        return 0;
      }
    }
    #endregion
  }
}
