/*
 * Holds one currency, with its code, ISO code, display name and rate, and keeps the Currencies
 * table and a BindingSource list in step. GetCurrencies loads all rows into a named table of a
 * shared DataSet. bsDictionary must point at a BindingSource over such rows; FindCurrency sets it
 * from its argument, positions it on a currency and copies that row into the instance.
 * AddCurrency, UpdateCurrency and RemoveCurrency first change the database and, only when that
 * succeeds and bsDictionary is set, apply the same change to the bound list. SQL errors are logged
 * and reported as false or null.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public partial class Currency : Dictionarу, INotifyPropertyChanged
    {
        #region Public Poperties

        private const String TableName = "Currencies";
        private decimal _value = 0;
        public string Code { get; set; } = String.Empty;
        public decimal Value
        {
            // A rate of 0, including the initial value, reads as 1. The insert and update send
            // this getter's result, so a Value of 0 is stored in the database as 1.
            get { return _value == Decimal.Zero ? Decimal.One : _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        private string codeISO;
        public String CodeISO
        {
            // Null or whitespace-only codes read as an empty string, so the value written to the
            // database and to the list is never null.
            get { return String.IsNullOrWhiteSpace(codeISO) ? String.Empty : codeISO; }
            set
            {
                codeISO = value;
                RaisePropertyChanged("CodeISO");
            }
        }
        public DataTable CacheData;
        public BindingSource bsDictionary;
        #endregion

        #region Static
        /// <summary>
        /// Получение списка валют в DataSet
        /// </summary>
        /// <param name="dsGlobalData"></param>
        /// <returns></returns>
        public static bool GetCurrencies(DataSet dsGlobalData)
        {
            return new Currency().GetCurrenciesBase(dsGlobalData);
        }
        #endregion

        #region Public
        /// <summary>
        /// Получение данных выранной валюты из коллекции
        /// </summary>
        public void GetCurrency()
        {
            // bsDictionary must be set and positioned on a DataRowView with ID, Code, CodeISO,
            // DisplayName and Value columns, and ID must hold an int or the cast throws. Value
            // passes through the setter, so a 0 in the row reads back as 1.
            DataRowView CurrentRow = (DataRowView)bsDictionary.Current;
            ID = (int)CurrentRow["ID"];
            Code = CurrentRow["Code"].ToString();
            CodeISO = CurrentRow["CodeISO"].ToString();
            DisplayName = CurrentRow["DisplayName"].ToString();
            Value = Convert.ToDecimal(CurrentRow["Value"]);
        }

        /// <summary>
        /// Поиск валюты в коллекции
        /// </summary>
        /// <param name="bsCurrencies">Коллекция</param>
        /// <param name="CurrencyID">ID искомой валюты</param>
        /// <returns></returns>
        public static Currency FindCurrency(BindingSource bsCurrencies, Int32 CurrencyID)
        {
            Currency CurrentCurrency = new Currency() { bsDictionary = bsCurrencies };
            // An ID of 0 is treated as currency 1, the same ID the not-found branch below returns.
            CurrencyID = CurrencyID == 0 ? 1 : CurrencyID;
            Int32 Index = bsCurrencies.Find("ID", CurrencyID);
            // Find returns -1 when no row has that ID. Instead of failing, the result becomes ID 1
            // with CodeISO DEFAULT and rate 1, while Code and DisplayName keep their initial
            // values and bsDictionary is left at its current position.
            if (Index == -1)
            {
                AppLogs.MessageLog(string.Format("Не найдена валюта с ID [{0}]. Выбрана валюта по умолчанию.", CurrencyID));
                CurrentCurrency.ID = 1;
                CurrentCurrency.CodeISO = "DEFAULT";
                CurrentCurrency.Value = Decimal.One;
                return CurrentCurrency;
            }
            else
            {
                // Setting Position makes the found row Current, which GetCurrency then reads.
                CurrentCurrency.bsDictionary.Position = Index;
                CurrentCurrency.GetCurrency();
                return CurrentCurrency;
            }
        }

        /// <summary>
        /// Добавление новой валюты в р-ю
        /// </summary>
        /// <returns></returns>
        public Currency AddCurrency()
        {
            // The database insert runs first and assigns ID, and only then is a row added to the
            // list. A failed insert leaves the list untouched and the method returns null.
            Boolean insertResult = InsertCurrencyBase();
            if (insertResult && bsDictionary != null)
            {
                DataRowView NewRow = (DataRowView)bsDictionary.AddNew();
                UpdateDataDictionary(NewRow);
            }
            return insertResult ? this : null;
        }

        /// <summary>
        /// Обновление текущей валюты
        /// </summary>
        /// <returns></returns>
        public Currency UpdateCurrency()
        {
            Boolean updateResult = UpdateCurrencyBase();
            if (updateResult && bsDictionary != null)
            {
                // The list's current row is overwritten, so bsDictionary must still be positioned
                // on the currency being edited.
                DataRowView CurrentRow = (DataRowView)bsDictionary.Current;
                UpdateDataDictionary(CurrentRow);
            }
            return updateResult ? this : null;
        }

        /// <summary>
        /// Удаление валюты из р-и
        /// </summary>
        /// <returns></returns>
        public Boolean RemoveCurrency()
        {
            // RemoveCurrent deletes whatever row is current, so it must be this currency's row.
            // The list is left unchanged when no database row had this ID.
            Boolean removeResult = RemoveCurrencyBase();
            if (removeResult && bsDictionary != null)
                bsDictionary.RemoveCurrent();
            return removeResult;
        }

        private void UpdateDataDictionary(DataRowView CurrentRow)
        {
            CurrentRow["ID"] = ID;
            CurrentRow["Code"] = Code;
            CurrentRow["CodeISO"] = CodeISO;
            CurrentRow["DisplayName"] = DisplayName;
            CurrentRow["Value"] = Value;
            // EndEdit commits the row begun by AddNew or the edit of the current row, so the
            // change is applied to the underlying table.
            bsDictionary.EndEdit();
        }
        #endregion

        #region Private
        private Boolean GetCurrenciesBase(DataSet dsGlobalData)
        {
            try
            {
                // Clear keeps the existing table and its columns, so bindings to that table object
                // stay valid. On the first load an empty table with this name is added instead.
                if (dsGlobalData.Tables.Contains(TableName)) dsGlobalData.Tables[TableName].Clear(); else dsGlobalData.Tables.Add(TableName);
                using (SqlConnection connectionDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT [ID], [Code], [CodeISO], [DisplayName], [Value] FROM [Currencies]", connectionDB);
                    connectionDB.Open();
                    adapter.Fill(dsGlobalData.Tables[TableName]);
                }
                return true;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private Boolean InsertCurrencyBase()
        {
            try
            {
                using (SqlConnection connectionDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connectionDB.Open();
                    SqlCommand cmd = new SqlCommand("INSERT INTO [Currencies] ([Code], [CodeISO], [DisplayName], [Value]) VALUES (@Code, @CodeISO, @DisplayName, @Value) SELECT SCOPE_IDENTITY()", connectionDB);
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@CodeISO", CodeISO);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@Value", Value);
                    // SCOPE_IDENTITY() supplies the generated key, and a positive ID is the
                    // success test.
                    ID = Convert.ToInt32(cmd.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private Boolean UpdateCurrencyBase()
        {
            try
            {
                using (SqlConnection connectionDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connectionDB.Open();
                    SqlCommand cmd = new SqlCommand("UPDATE [Currencies] SET [Code] = @Code, [CodeISO] = @CodeISO, [DisplayName] = @DisplayName, [Value] = @Value WHERE [ID] = @ID", connectionDB);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@CodeISO", CodeISO);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@Value", Value);
                    int i = cmd.ExecuteNonQuery();
                    // Zero affected rows, meaning no currency has this ID, counts as failure, and
                    // UpdateCurrency then leaves the list unchanged.
                    return i > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private Boolean RemoveCurrencyBase()
        {
            try
            {
                using (SqlConnection connectionDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connectionDB.Open();
                    SqlCommand cmd = new SqlCommand("DELETE FROM [Currencies] WHERE [ID] = @ID", connectionDB);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    int i = cmd.ExecuteNonQuery();
                    return i > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        #endregion
    }
}
