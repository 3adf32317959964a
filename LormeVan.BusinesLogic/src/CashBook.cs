/*
 * Reads and writes cash book records and their operation types in the SQL Server database named by
 * CurrentSettings_v2.ConnectionString. Each public static method creates a throwaway CashBook and
 * calls a private *Base method, while AddCashRecord sends the properties of the instance it is
 * called on. Every *Base method opens its own connection and runs one parameterized command. On
 * SqlException it logs through AppLogs.MessageLog and returns 0, null or false instead of
 * throwing, so callers must check results. GetMaxDocNumber yields the next DocNumber for a
 * CashType, which can be put into DocNumber before AddCashRecord, and AddCashRecord writes the
 * generated key back into ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace LormeVan.BusinesLogic
{
    public partial class CashBook
    {
        /// <summary>
        /// ID записи (Primary Key)
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// ID записи справочника для КУДиР (ID из таблицы CashTypes)
        /// </summary>
        public int CashType { get; set; }
        /// <summary>
        /// Дата проведения операции
        /// </summary>
        public DateTime DateDoc { get; set; } = DateTime.Now;
        /// <summary>
        /// Номер операции
        /// </summary>
        public int DocNumber { get; set; }
        /// <summary>
        /// Знак операции (1 - Поступление, -1 - Списание)
        /// </summary>
        public int Sign { get; set; }
        /// <summary>
        /// Сумма операции
        /// </summary>
        public decimal PaySum { get; set; }
        /// <summary>
        /// Комментарий
        /// </summary>
        public string Note { get; set; } = String.Empty;
        /// <summary>
        /// Вид оплаты
        /// </summary>
        public int PayType { get; set; }
        /// <summary>
        /// ID сотрудника
        /// </summary>
        public int CreatedUserID { get; set; } = CurrentSettings_v2.ActiveUserID;
        /// <summary>
        /// ID сотрудника
        /// </summary>
        public int UserOffer { get; set; } = 0;
        /// <summary>
        /// Контрагент, от которого принята (которому выдана) сумма
        /// </summary>
        public int PartnerOffer { get; set; } = 0;

        /// <summary>
        /// Дата создания / Дата операции
        /// </summary>
        public DateTime CreatedDateTime { get; set; } = DateTime.Now;
        /// <summary>
        /// Дата редактирования
        /// </summary>
        public DateTime EditedDateTime { get; set; } = DateTime.Now;
        /// <summary>
        /// ID сотрудника
        /// </summary>
        public int EditedUserID { get; set; } = CurrentSettings_v2.ActiveUserID;
        /// <summary>
        /// ID объекта
        /// </summary>
        public int ObjectID { get; set; }

        /// <summary>
        /// Добавление типа платежа
        /// </summary>
        /// <param name="TypeName">Наименование</param>
        /// <param name="CashSign">Знак операции</param>
        /// <returns></returns>
        public static int AddPaymentType(string TypeName, int CashSign)
        {
            // The instance exists only to reach the private method. The result is the ID of the
            // new CashTypes row, or 0 when the insert failed with an SqlException.
            return new CashBook().InserPaymentTypeBase(TypeName, CashSign);
        }

        /// <summary>
        /// Добавление записи в КУДиР
        /// </summary>
        /// <returns>Возвращает TRUE при успехе, или FALSE при ошибке добавления нового объекта в КУДиР</returns>
        public bool AddCashRecord(bool IsOpenMessage = true)
        {
            // AddCashRecordBase already logs SQL errors with the full parameter list. This adds a
            // general warning on any false result, including the case where no positive identity
            // came back. IsOpenMessage is passed to the logger unchanged.
            bool res = AddCashRecordBase();
            if (!res) AppLogs.MessageLog("Не удалось добавить запись в КУДиР", ELogStatus.Warning, IsOpenMessage);
            return res;
        }

        /// <summary>
        /// Удаление записи из КУДиР
        /// </summary>
        /// <returns>Возвращает TRUE при успехе, или FALSE при ошибке удаления нового объекта из КУДиР</returns>
        public static bool DelCashRecord(int ID, bool IsOpenMessage = true)
        {
            // DelCashRecordBase returns false only on SqlException, so this warning appears only
            // when the DELETE itself failed, not when no row had that ID.
            bool res = new CashBook().DelCashRecordBase(ID);
            if (!res) AppLogs.MessageLog("Не удалось удалить запись в КУДиР", ELogStatus.Warning, IsOpenMessage);
            return res;
        }

        /// <summary>
        /// Контроль номера операции в заданном типе в КУДиР
        /// </summary>
        /// <param name="CashType">Тип записи КУДиР (приходный / расходный)</param>
        /// <returns>Следующий номер</returns>
        public static int GetMaxDocNumber(int CashType)
        {
            return new CashBook().GetMaxDocNumberBase(CashType);
        }
        /// <summary>
        /// Returns one more than the largest DocNumber of the given CashType. With existing numbers
        /// 3 and 7 the result is 8, and ISNULL turns a type with no records into 0 + 1 = 1. The
        /// query never yields 0, so a 0 from this method means the database call failed.
        /// </summary>
        private int GetMaxDocNumberBase(int CashType)
        {
            try
            {
                using (SqlConnection ConnectDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    ConnectDB.Open();
                    SqlCommand sqlCmd = new SqlCommand("SELECT ISNULL(MAX(DocNumber), 0) + 1 FROM [CashBook] WHERE [CashType] = @CashType", ConnectDB);
                    sqlCmd.Parameters.AddWithValue("CashType", CashType);
                    // The SELECT always produces exactly one row, because MAX over an empty set
                    // gives NULL rather than no row, so ExecuteScalar always has a value to read.
                    int resID = Convert.ToInt32(sqlCmd.ExecuteScalar());
                    return resID;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, String.Format("MethodName: fKUDiR.GetMaxDocNumber('{0}')", CashType));
                return 0;
            }
        }

        /// <summary>
        /// Получение доходной и расходной частей КУДиР за период
        /// </summary>
        /// <param name="DateStart">Дата с</param>
        /// <param name="DateEnd">Дата по</param>
        /// <param name="ObjectID">Объект</param>
        /// <returns>Таблица с датами, доходами и расходами за период</returns>
        public static DataTable GetCashRecords(DateTime DateStart, DateTime DateEnd, int ObjectID)
        {
            // Returns null on SqlException, so callers must test for null before using or binding
            // the table.
            return new CashBook().GetCashRecordsBase(DateStart, DateEnd, ObjectID);
        }

        /// <summary>
        /// Загрузка типов операции для КУДиР
        /// </summary>
        /// <returns>Таблица с типами операции для КУДиР</returns>
        public static DataTable GetCashTypes()
        {
            return new CashBook().GetCashTypesBase();
        }
        private DataTable GetCashRecordsBase(DateTime DateStart, DateTime DateEnd, int ObjectID)
        {
            try
            {
                // The table is named CashRecords, and its columns are the SELECT aliases below,
                // including the *Text lookup columns.
                DataTable _DT = new DataTable("CashRecords");
                using (SqlConnection connectDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connectDB.Open();
                    StringBuilder sbSQL = new StringBuilder();
                    // Left joins keep every cash record even when its type, payment type, user or
                    // object row is missing; the matching *Text columns are then DBNull. SignText
                    // gives the expense label for -1, the income label for 1, and a third label
                    // for any other Sign.
                    sbSQL.Append("SELECT cb.[ID] as [ID], cb.[CashType] as [CashType], ct.name as [CashTypeText],  cb.[DateDoc] as [DateDoc], cb.[DocNumber] as [DocNumber], cb.[Sign] as [Sign], case when cb.sign = -1 then 'Расход' when cb.sign = 1 then 'Приход' else 'Неопределено' end as [SignText], cb.[PaySum] as [PaySum], cb.[Note] as [Note], cb.[PayType] as [PayType], pt.name as [PayTypeText], cb.[CreatedUserID] as [CreatedUserID], usCreated.DisplayName as [CreatedUserText], cb.[UserOffer] as [UserOffer], usOffer.DisplayName as [UserOfferText], cb.[ObjectID] as [ObjectID], obj.displayname as [ObjectText], cb.[CreatedDateTime] as [CreatedDateTime], cb.[EditedUserID] as [EditedUserID], usEdited.DisplayName as [EditedUserText], cb.[EditedDateTime] as [EditedDateTime] ");
                    sbSQL.Append(" FROM [CashBook] cb left join cashtypes ct on cashtype = ct.id left join paymentstypes pt on pt.id = cb.paytype left join Users usCreated on usCreated.ID = cb.createduserid left join Users usEdited on usEdited.ID = cb.EditedUserID left join Users usOffer on usOffer.ID = cb.UserOffer left join objects obj on obj.id = cb.objectid");
                    // The period is applied to CreatedDateTime, which AddCashRecordBase fills from
                    // the server clock, not to the DateDoc property.
                    sbSQL.Append(" WHERE cb.[CreatedDateTime]>=@DateStart AND cb.[CreatedDateTime]<=@DateEnd");
                    // ObjectID 0 means no object filter, so records of all objects are returned.
                    // The @ObjectID parameter is still added below in that case and is not
                    // referenced by the query.
                    if (ObjectID != 0) sbSQL.Append(" AND cb.ObjectID = @ObjectID");
                    SqlDataAdapter adapter = new SqlDataAdapter(sbSQL.ToString(), connectDB);
                    // Only the calendar days of DateStart and DateEnd matter, because their times
                    // are replaced by the start and end of day. Passing the same day for both
                    // returns every record created from 00:00:00 through 23:59:59 of that day.
                    adapter.SelectCommand.Parameters.AddWithValue("DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    adapter.SelectCommand.Parameters.AddWithValue("DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    adapter.SelectCommand.Parameters.AddWithValue("ObjectID", ObjectID);
                    adapter.Fill(_DT);
                    return _DT;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: fKUDiR.GetCashRecords.");
                return null;
            }
        }
        private DataTable GetCashTypesBase()
        {
            try
            {
                DataTable _DT = new DataTable("CashTypes");
                using (SqlConnection ConnectDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    ConnectDB.Open();
                    // A synthetic row with ID 0, the name 'Все' and Sign -2 is added to the actual
                    // CashTypes rows. Sign -2 lies outside the 1/-1 range of real operations, so a
                    // list bound to this table has one extra entry that corresponds to no
                    // CashTypes record.
                    SqlDataAdapter deviceAdapter = new SqlDataAdapter(string.Format("SELECT 0 AS [ID], 'Все' AS [Name], -2 AS [Sign] UNION ALL SELECT [ID], [Name], [Sign] FROM [CashTypes]"), ConnectDB);
                    deviceAdapter.Fill(_DT);
                    return _DT;

                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: fKUDiR.GetCashTypes.");
                return null;
            }
        }
        private bool AddCashRecordBase()
        {
            try
            {
                using (SqlConnection ConnectDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    ConnectDB.Open();
                    // CreatedDateTime and EditedDateTime are set by GETDATE() on the server, so
                    // the values held in those properties are never stored and only appear in the
                    // error log. SELECT SCOPE_IDENTITY() after the INSERT returns the key
                    // generated by this insert, which ExecuteScalar reads.
                    SqlCommand sqlCmd = new SqlCommand(String.Format("INSERT INTO CashBook ([CashType], [DateDoc], [DocNumber], [Sign], [PaySum], [Note], [PayType], [CreatedUserID], [ObjectID], [CreatedDateTime], [EditedUserID], [EditedDateTime], [UserOffer]) VALUES (@CashType, @DateDoc, @DocNumber, @sign, @PaySum, @Note, @PayType, @CreatedUserID, @ObjectID,GETDATE(), @EditedUserID, GETDATE(), @UserOffer) SELECT SCOPE_IDENTITY()"), ConnectDB);
                    sqlCmd.Parameters.AddWithValue("CashType", CashType);
                    sqlCmd.Parameters.AddWithValue("DateDoc", DateDoc);
                    sqlCmd.Parameters.AddWithValue("DocNumber", DocNumber);
                    sqlCmd.Parameters.AddWithValue("Sign", Sign);
                    sqlCmd.Parameters.AddWithValue("PaySum", PaySum);
                    sqlCmd.Parameters.AddWithValue("Note", Note);
                    sqlCmd.Parameters.AddWithValue("PayType", PayType);
                    sqlCmd.Parameters.AddWithValue("CreatedUserID", CreatedUserID);
                    sqlCmd.Parameters.AddWithValue("ObjectID", ObjectID);
                    sqlCmd.Parameters.AddWithValue("EditedUserID", EditedUserID);
                    sqlCmd.Parameters.AddWithValue("UserOffer", UserOffer);
                    // The new key is written into ID, so after success the instance identifies the
                    // stored row. A key of 0 or less is reported as failure.
                    ID = Convert.ToInt32(sqlCmd.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (SqlException ex)
            {
                // Logs every value that was sent. Note is quoted so that empty or space-padded
                // text stays visible.
                AppLogs.MessageLog(ex, String.Format("MethodName: fKUDiR.AddCashRecords ({0}, {1}, {2}, {3}, {4}, '{5}', {6}, {7}, {8}, {9}, {10}, {11}, {12})", CashType, DateDoc, DocNumber, Sign, PaySum, Note, PayType, CreatedUserID, ObjectID, CreatedDateTime, EditedUserID, EditedDateTime, UserOffer));
                return false;
            }
        }
        private bool DelCashRecordBase(int ID)
        {
            try
            {
                using (SqlConnection ConnectDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    ConnectDB.Open();
                    SqlCommand sqlCmd = new SqlCommand("Delete From CashBook where  ID = @ID", ConnectDB);
                    sqlCmd.Parameters.AddWithValue("ID", ID);
                    // The affected-row count from ExecuteNonQuery is ignored, so deleting an ID
                    // that does not exist still returns true.
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, String.Format("MethodName: fKUDiR.DelCashRecordBase {0}", ID));
                return false;
            }
        }
        private int InserPaymentTypeBase(string TypeName, int CashSign)
        {
            try
            {
                using (SqlConnection ConnectDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    ConnectDB.Open();
                    // This writes to CashTypes, not to a payment types table. The new ID is
                    // computed as MAX(ID)+1 inside the INSERT rather than by an identity column,
                    // so with IDs up to 101 the new type gets 102. The trailing SELECT MAX(ID)
                    // then returns the largest ID after the insert, which is the row just added.
                    SqlCommand sqlCmd = new SqlCommand("INSERT INTO CashTypes([ID], [Name], [Sign]) (SELECT MAX([ID])+1, @TypeName, @CashSign FROM [CashTypes]) SELECT MAX([ID]) FROM [CashTypes]", ConnectDB);
                    sqlCmd.Parameters.AddWithValue("TypeName", TypeName);
                    sqlCmd.Parameters.AddWithValue("CashSign", CashSign);
                    int resID = Convert.ToInt32(sqlCmd.ExecuteScalar());
                    return resID;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, String.Format("MethodName: fKUDiR.AddCashTypes('{0}', {1})", TypeName, CashSign));
                return 0;
            }
        }

        /// <summary>
        /// Adds the fixed cash type with ID 101, named 'Банковская комиссия' with Sign -1, only
        /// when no row with that ID exists, so repeated calls leave a single such row.
        /// </summary>
        public static int InsertCashTypeBase()
        {
            try
            {
                using (SqlConnection ConnectDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    ConnectDB.Open();
                    SqlCommand sqlCmd = new SqlCommand("if (Select Count(*) from CashTypes where id = 101)=0 INSERT INTO CashTypes([ID], [Name], [Sign]) values (101, 'Банковская комиссия', -1) ", ConnectDB);
                    // The batch returns no result set, so ExecuteScalar yields null and
                    // Convert.ToInt32 turns it into 0. The method therefore returns 0 whether the
                    // row was inserted, already existed, or an SqlException occurred.
                    int resID = Convert.ToInt32(sqlCmd.ExecuteScalar());
                    return resID;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, string.Format("MethodName: fKUDiR.InsertCashTypeBase"));
                return 0;
            }
        }
    }
}
