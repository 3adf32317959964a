/*
 * Partner_v2 holds one partner's card and links three stores: the SQL Server tables, the in-memory
 * "Partners" table, and the bsDictionary binding source over it. Find filters bsDictionary and
 * calls GetPartner, which copies the current row into the properties. AddPartner and UpdatePartner
 * first write to the database, then the Contacts and Properties tables, and then call
 * UpdateDataDictionary to write the properties back into the bound row. Every database method
 * opens its own short-lived connection. Each one catches SqlException, logs it and returns false,
 * null or zero instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public partial class Partner_v2 : Dictionarу
    {
        /// <summary>
        /// Name of the partners table in the in-memory DataSet. It is also passed to GetMaxCode and
        /// UpdateStatus.
        /// </summary>
        private const string TableName = "Partners";

        #region КЛАСС: Properties

        /// <summary>
        /// Backing field for CardNumber. It may hold null or whitespace, but the getter never
        /// returns either.
        /// </summary>
        private string cardNumber;
        /// <summary>
        /// Binding source over the in-memory partners table. Find assigns it. GetPartner reads its
        /// Current row without a null check, so it must be set before GetPartner runs. AddPartner,
        /// UpdatePartner and RemovePartner skip their local-table step when it is null.
        /// </summary>
        public BindingSource bsDictionary;

        /// <summary>
        /// Holds the last table given to the Contacts setter. The getter ignores it and always
        /// reloads from the database.
        /// </summary>
        private DataTable contacts;
        private DataTable properties;

        public DataTable CacheData;
        #endregion

        #region КЛАСС: Свойства

        #region ПАРТНЁР: Таблица [Partners]
        /// <summary>
        /// The string properties start as empty strings rather than null, so a new partner can be
        /// sent to the stored procedures before every field is filled.
        /// </summary>
        public string Address { get; set; } = string.Empty;
        public string AddressBusiness { get; set; } = string.Empty;
        public string IdentityNumber { get; set; } = string.Empty;
        public string TaxNumber { get; set; } = string.Empty;
        public string RegistrationNumber { get; set; } = string.Empty;
        public string ResponsiblePerson { get; set; } = string.Empty;
        public string Director { get; set; } = string.Empty;
        public string Accountant { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string BankName { get; set; } = string.Empty;
        public string BankCode { get; set; } = string.Empty;
        public string BankSWIFT { get; set; } = string.Empty;
        public string BankAccount { get; set; } = string.Empty;
        public string BankAccount2 { get; set; } = string.Empty;
        public string ClassifierCode { get; set; } = string.Empty;
        public string PublicCode { get; set; } = string.Empty;
        public int TypeID { get; set; } = 0;
        /// <summary>
        /// PriceGroupID and Birthday have fixed non-zero defaults. A new partner keeps them unless
        /// GetPartner, the reader or the caller replaces them.
        /// </summary>
        public int PriceGroupID { get; set; } = 2;
        public DateTime Birthday { get; set; } = new DateTime(1900, 1, 1, 0, 0, 0);
        public string Note { get; set; } = string.Empty;
        public bool Blacklisted { get; set; } = false;
        /// <summary>Служебный партнёр (создаётся с базой, ID 1)</summary>
        public bool IsService => ID == 1;
        #endregion

        #region ПАРТНЁР: Доп. поля
        /// <summary>
        /// Only this property raises a change notification through RaisePropertyChanged. The other
        /// properties change silently.
        /// </summary>
        public string CardNumber
        {
            // Null, empty and whitespace-only values are all returned as string.Empty, so "   "
            // reads back as "".
            get { return string.IsNullOrWhiteSpace(cardNumber) ? string.Empty : cardNumber; }
            set { cardNumber = value; RaisePropertyChanged("CardNumber"); }
        }
        public decimal Discount { get; set; }
        public bool IsDefaultClient { get; set; }

        public decimal Bonuses { get; set; }
        public decimal BonusesAfter { get; set; }
        #endregion

        #region Таблица [PartnersContacts]
        public DataTable Contacts
        {
            get { return GetContactsBase(); }
            // The setter does not replace stored data wholesale. It replays the table's row states
            // as individual SQL commands. Rows in Unchanged or Detached state are skipped, so
            // assigning a freshly loaded table writes nothing.
            set
            {
                contacts = value;

                // Each row is saved under the current ID. The partner must already have its
                // database ID before this setter is used, which is why AddPartner assigns Contacts
                // only after the insert succeeds.
                foreach (DataRow row in contacts.Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // New rows are inserted with Name, Phone and Email only. The Note
                            // column is not passed here, so it takes the parameter default "".
                            AddContactBase(row["Name"].ToString(), row["Phone"].ToString(), row["Email"].ToString());
                            break;
                        case DataRowState.Modified:
                            // Modified rows are matched by their own ID together with the partner
                            // ID. The update therefore only touches a contact that belongs to this
                            // partner.
                            UpdateContactBase((int)row["ID"], row["Name"].ToString(), row["Phone"].ToString(), row["Email"].ToString(), row["Note"].ToString());
                            break;
                        case DataRowState.Deleted:
                            // A deleted DataRow throws if its current values are read. The ID is
                            // therefore taken from the Original version.
                            RemoveContactBase((int)row["ID", DataRowVersion.Original]);
                            break;
                    }
                }
            }
        }
        #endregion

        #region Таблица [PartnersProperties]
        /// <summary>
        /// Same replay scheme as Contacts, applied to the PartnersProperties table. It has the same
        /// need for a valid partner ID before assignment.
        /// </summary>
        public DataTable Properties
        {
            // Every read runs a new query for the current ID. Reading the property twice gives two
            // separate DataTable instances.
            get { return GetPropertiesBase(); }
            set
            {
                properties = value;

                foreach (DataRow row in properties.Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        // An added row whose Name and Code are both empty is skipped, so a blank
                        // grid row does not create a database record. A row with either field
                        // filled is inserted, and TypeID must hold an int.
                        if (row["Name"].ToString() != "" || row["Code"].ToString() != "")
                        {
                            AddPropertyBase(row["Code"].ToString(), row["Name"].ToString(), (int)row["TypeID"]);
                        }
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        // Modified rows are written without the empty-field check that added rows
                        // get.
                        UpdatePropertyBase(row["Code"].ToString(), row["Name"].ToString(), (int)row["TypeID"], (int)row["ID"]);
                    }
                    else if (row.RowState == DataRowState.Deleted)
                    {
                        // As with contacts, a deleted row's ID is only readable from the Original
                        // version.
                        RemovePropertyBase((int)row["ID", DataRowVersion.Original]);
                    }
                }
            }
        }
        #endregion
        #endregion

        #region КЛАСС: Методы
        /// <summary>
        /// Combo boxes and lists that show the partner object display its DisplayName.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Delegates to the GetMaxCode(string) overload, passing the partners table name.
        /// AddPartner calls it when Code is blank.
        /// </summary>
        public string GetMaxCode()
        {
            return GetMaxCode(TableName);
        }

        /// <summary>
        /// Total of payments with OperType 2 for this partner, computed by GetTurnoverBase. It is 0
        /// when there are none or when the query fails.
        /// </summary>
        public decimal GetTurnover()
        {
            return GetTurnoverBase();
        }

        /// <summary>
        /// Расчёт остатка товара для запрета добавления товара в чек, если его количество меньше или равно товару в чеке
        /// </summary>
        /// <param name="GoodID">ID товара</param>
        /// <param name="EveryQuantity">Шаг количества товара в чеке</param>
        /// <param name="Filter">Фильр по продажам товара у партнёра: Month - за текущий месяц</param>
        /// <returns>Остаток товара в чеке</returns>
        public decimal GetRemnantQuantity(int GoodID, decimal EveryQuantity, string Filter = "Month")
        {
            // Quantity already sold to this partner for the good within the period named by
            // Filter. An unrecognised Filter means no date limit. EveryQuantity must not be zero,
            // because the decimal division below would throw.
            decimal quantity = GetSaleGoodQuantityBase(GoodID, Filter);                         // Продано за месяц
            // Rounds the sold quantity down to a whole number of steps. For example, quantity 7
            // with step 3 gives Floor(7/3) = 2, which becomes 6.
            decimal quantityMonth = Math.Floor(quantity / EveryQuantity) * EveryQuantity;       // Во сколько раз шаг вмещается в количество
            
            quantityMonth = quantity - quantityMonth;                                           // Остаток от деления
            // Continuing the example, 7 − 6 = 1 past the last boundary, so 3 − 1 = 2 remain before
            // the next boundary. If the sold quantity sits exactly on a boundary (6, or 0), the
            // full step 3 is returned.
            quantityMonth = EveryQuantity - quantityMonth;                                      // Остаток до границы шага

            return quantityMonth;
        }

        /// <summary>
        /// Static entry point that loads the partners table into the given DataSet using a
        /// throwaway instance. It returns false if the load failed.
        /// </summary>
        public static bool GetPartners(DataSet dsGlobalData)
        {
            return new Partner_v2().GetPartnersBase(dsGlobalData);
        }

        /// <summary>
        /// Static helper that returns the five partners with the highest IDs, or null on a SQL
        /// error.
        /// </summary>
        public static DataTable GetTestPartners()
        {
            return new Partner_v2().GetTestPartnersBase();
        }

        /// <summary>
        /// Remembers the binding source for later calls, then searches by this object's own ID.
        /// When ID is above zero the ID lookup is taken and textSearch is ignored. The text is used
        /// only when ID is 0.
        /// </summary>
        public void Find(BindingSource bsDictionary, string textSearch = "")
        {
            this.bsDictionary = bsDictionary;

            Find(textSearch, ID);
        }

        /// <summary>
        /// Search with two modes. A positive PartnerID looks up by ID. Otherwise a series of
        /// exact-match text filters is tried. The method loads the match into this object through
        /// GetPartner.
        /// </summary>
        public void Find(string TextSearch, int PartnerID = 0)
        {
            // With blank text and no ID there is nothing to search, so the binding source is left
            // untouched.
            if (string.IsNullOrWhiteSpace(TextSearch) && PartnerID == 0) return;

            if (PartnerID > 0)
            {
                // Only active rows (Status = 1) can be found. A partner with any other status is
                // treated as not found.
                bsDictionary.Filter = string.Format("Status = 1 AND ID = {0}", PartnerID);
                bool found = bsDictionary.Count > 0;
                if (found) GetPartner();
                // The filter is removed only after GetPartner has copied the fields, because
                // GetPartner reads bsDictionary.Current, which depends on the filter. The found
                // row is then made current again in the unfiltered list.
                bsDictionary.RemoveFilter();
                // Find returns -1 when the ID is absent, but this line runs only when the filtered
                // list had a row, so a real position is set.
                if (found) bsDictionary.Position = bsDictionary.Find("ID", PartnerID);
            }
            else
            {
                // Doubles each single quote so the text stays one string literal inside the filter
                // expression. For example, O'Neil becomes 'O''Neil'. Null text becomes an empty
                // string.
                string textEscaped = (TextSearch ?? string.Empty).Replace("'", "''");

                // The filters are tried in this order and the first one with any row wins. A text
                // equal to one partner's code and another's card number therefore selects the code
                // match. Every filter is an exact equality; none is a partial match.
                string[] strSearch = new string[]
                {
                    string.Format("Status = 1 AND Code = '{0}'", textEscaped),               // Поиск по коду партнёра
                    string.Format("Status = 1 AND CardNumber = '{0}'", textEscaped),         // Поиск по номеру карты
                    string.Format("Status = 1 AND Phone = '{0}'", textEscaped),              // Поиск по телефону
                    string.Format("Status = 1 AND IdentityNumber = '{0}'", textEscaped),     // Поиск по УНП
                    string.Format("Status = 1 AND DisplayName = '{0}'", textEscaped),        // Полное совпадение наименования
                    string.Format("Status = 1 AND UniqueCode = '{0}'", textEscaped)          // Поиск по штрихкоду
                };

                // Each filter replaces the previous one on the binding source rather than
                // combining with it.
                foreach (string strSearchCurrent in strSearch)
                {
                    bsDictionary.Filter = strSearchCurrent;

                    // On a hit, GetPartner reads the binding source's current row, and the method
                    // returns with this filter still applied. The bound list then shows only the
                    // matching rows until something else changes the filter.
                    if (bsDictionary.Count > 0)
                    {
                        GetPartner();
                        return;
                    }
                }

                // No filter matched, so the full list is restored. This object's properties keep
                // their previous values.
                bsDictionary.RemoveFilter();
            }
        }

        /// <summary>
        /// Получить данные о партнёре
        /// </summary>
        /// <remarks>MainForm.cs: frmPartnerSearch_EventNotify (Партнёры F2 и кнопка Найти)</remarks>
        public void GetPartner(bool IsCopyData = false)
        {
            // bsDictionary must be set and have a current row; otherwise the cast or the column
            // reads fail. The row must contain every column read below.
            DataRowView row = (DataRowView)bsDictionary.Current;

            // With IsCopyData the identity fields (ID, Code, UniqueCode) are kept, and every other
            // field is overwritten from the current row. This copies another partner's details
            // into this one without taking over its identity.
            ID = IsCopyData ? ID : (int)row["ID"];
            Code = IsCopyData ? Code : row["Code"].ToString();
            UniqueCode = IsCopyData ? UniqueCode : row["UniqueCode"].ToString();

            DisplayName = row["DisplayName"].ToString();
            PrintName = row["PrintName"].ToString();
            Address = row["Address"].ToString();
            AddressBusiness = row["AddressBusiness"].ToString();
            IdentityNumber = row["IdentityNumber"].ToString();
            TaxNumber = row["TaxNumber"].ToString();
            RegistrationNumber = row["RegistrationNumber"].ToString();
            ResponsiblePerson = row["ResponsiblePerson"].ToString();
            Director = row["Director"].ToString();
            Accountant = row["Accountant"].ToString();
            Phone = row["Phone"].ToString();
            Email = row["Email"].ToString();
            // Goes through the CardNumber setter, so a change notification is raised here.
            CardNumber = row["CardNumber"].ToString();

            BankName = row["BankName"].ToString();
            BankCode = row["BankCode"].ToString();
            BankSWIFT = row["BankSWIFT"].ToString();
            BankAccount = row["BankAccount"].ToString();
            BankAccount2 = row["BankAccount2"].ToString();
            ClassifierCode = row["ClassifierCode"].ToString();
            PublicCode = row["PublicCode"].ToString();

            // Convert.ToDecimal accepts any numeric column type. The reader in GetPartnersBase
            // reads Discount as a double.
            Discount = Convert.ToDecimal(row["Discount"]);
            TypeID = (int)row["TypeID"];
            PriceGroupID = (int)row["PriceGroupID"];

            Birthday = (DateTime)row["Birthday"];
            Note = row["Note"].ToString();
            GroupID = (int)row["GroupID"];
            // The explicit (byte) unboxing requires the column to hold a byte exactly; any other
            // type throws. A non-zero byte maps to true.
            Blacklisted = Convert.ToBoolean((byte)row["Blacklisted"]);

            // Status is copied as is. This method does not check it; only Find filters to Status =
            // 1.
            Status = (int)row["Status"];

            // Если гость уже был ранее выбран как гость по умолчанию
            if (!IsCopyData)
            {
                // The configured default-client ID falls back to 0 when the record is absent.
                // IsDefaultClient becomes true only when it equals this partner's ID.
                int IDPartnerByDefault = Convert.ToInt32(Configuration.GetRecord("DefaultClient", 0));
                IsDefaultClient = IDPartnerByDefault == ID;
            }
        }

        /// <summary>
        /// Добавить нового партнёра с присвоением ему ID
        /// </summary>
        /// <remarks>SQL: [dbo].[sp_AddNewPartner]</remarks>
        /// <returns>Новый партнёр. Если сохранение с ошибкой, то вернётся null</returns>
        /// <remarks>frmPartnerEdit.cs,  dlgPartnerMove.cs</remarks>
        public Partner_v2 AddPartner(DataTable dtContacts = null, DataTable dtProperties = null)
        {
            #region Подготовка данных

            // A blank or whitespace Code is replaced by the value from GetMaxCode before the
            // insert. A code entered by the caller is kept.
            Code = string.IsNullOrWhiteSpace(Code) ? GetMaxCode() : Code;

            #endregion

            // On success this sets ID to the database-assigned value. Everything after it relies
            // on that ID.
            bool success = InsertPartnerBase();

            if (!success) return null;
            else
            {
                // Лог действия
                ApplicationLog.AddRecord("Создан партнёр [" + DisplayName + "]", ELogStatus.Information, "TeltaRex Commerce");

                // With a null argument, the getter reloads the new partner's contacts from the
                // database. Those rows come back Unchanged, so assigning them back writes nothing.
                // A caller-supplied table has its Added, Modified and Deleted rows saved under the
                // new ID.
                Contacts = dtContacts ?? Contacts;
                Properties = dtProperties ?? Properties;

                // Если клиент по умолчанию
                if (IsDefaultClient && TypeID == 1) Configuration.UpdateRecord("DefaultClient", ID.ToString());

                // Добавляем запись в локальную таблицу (dsGlobalData -> Dictionaries -> Partners)
                if (success && bsDictionary != null)
                {
                    // AddNew appends a blank row to the bound table. UpdateDataDictionary fills it
                    // and then commits it with EndEdit.
                    DataRowView CurrentRow = (DataRowView)bsDictionary.AddNew();
                    UpdateDataDictionary(CurrentRow);
                }

                // success is always true at this point, so the method returns this same object
                // with its new ID.
                return success ? this : null;
            }
        }

        /// <summary>
        /// Изменить данные партнёра
        /// </summary>
        /// <remarks>SQL: [dbo].[sp_UpdatePartner]</remarks>
        /// <returns>Обновлённый партнёр. Если обновление с ошибкой, то вернётся null</returns>
        /// <remarks>frmPartnerEdit.cs</remarks>
        public Partner_v2 UpdatePartner(DataTable dtContacts = null, DataTable dtProperties = null)
        {
            // Sends every property, including ID, to the update procedure. It counts as success
            // only when the procedure reports at least one affected row.
            bool success = UpdatePartnerBase();

            if (!success) return null;
            else
            {
                // Runs after the partner row is updated. As in AddPartner, a null argument reloads
                // Unchanged rows and writes nothing.
                Contacts = dtContacts ?? Contacts;
                Properties = dtProperties ?? Properties;

                // Если клиент по умолчанию
                if (IsDefaultClient && TypeID == 1) Configuration.UpdateRecord("DefaultClient", ID.ToString());

                // Редактируем запись в локальную таблицу (dsGlobalData -> Dictionaries -> Partners)
                if (success && bsDictionary != null)
                {
                    // Assumes bsDictionary.Current is still this partner's row, as positioned by
                    // Find or the editing form. Otherwise another row would be overwritten with
                    // these values.
                    DataRowView CurrentRow = (DataRowView)bsDictionary.Current;
                    UpdateDataDictionary(CurrentRow);
                }

                return success ? this : null;
            }
        }

        /// <summary>
        /// Обновить статус партнёра
        /// </summary>
        /// <remarks>SQL: [dbo].[sp_UpdateStatus]</remarks>
        /// <remarks>BindingSourceForm.cs: Delete()</remarks>
        public bool UpdateStatus()
        {
            // Delegates to the UpdateStatus(string) overload with the partners table name.
            return UpdateStatus(TableName);
        }

        /// <summary>
        /// Удалить партнёра
        /// </summary>
        /// <returns>Партнёр успешно удалён. Если удаление с ошибкой, то вернётся false</returns>
        /// <remarks>frmPartnerEdit.cs</remarks>
        public bool RemovePartner()
        {
            // The database row is deleted only when no Operations row references this partner. In
            // that case 0 rows are affected and the result is false.
            bool success = RemovePartnerBase();
            // The in-memory row is removed only after the database delete succeeds. Like
            // UpdatePartner, this relies on Current being this partner.
            if (success && bsDictionary != null) bsDictionary.RemoveCurrent();
            return success;
        }

        /// <summary>
        /// Обновить данные у партнёра в локальной базе
        /// </summary>
        /// <param name="CurrentRow">Строка в таблице [Partners] (dsGlobalData)</param>
        /// <remarks>frmPartnerEdit</remarks>
        private void UpdateDataDictionary(DataRowView CurrentRow)
        {
            // Writes every property back into the bound row, including ID and Status, so the local
            // table matches what was just sent to the database.
            CurrentRow["ID"] = ID;
            CurrentRow["Code"] = Code;
            CurrentRow["UniqueCode"] = UniqueCode;
            CurrentRow["DisplayName"] = DisplayName;
            CurrentRow["PrintName"] = PrintName;
            CurrentRow["Address"] = Address;
            CurrentRow["AddressBusiness"] = AddressBusiness;
            CurrentRow["IdentityNumber"] = IdentityNumber;
            CurrentRow["TaxNumber"] = TaxNumber;
            CurrentRow["RegistrationNumber"] = RegistrationNumber;
            CurrentRow["ResponsiblePerson"] = ResponsiblePerson;
            CurrentRow["Director"] = Director;
            CurrentRow["Accountant"] = Accountant;
            CurrentRow["Phone"] = Phone;
            CurrentRow["Email"] = Email;
            CurrentRow["CardNumber"] = CardNumber;

            CurrentRow["BankName"] = BankName;
            CurrentRow["BankCode"] = BankCode;
            CurrentRow["BankSWIFT"] = BankSWIFT;
            CurrentRow["BankAccount"] = BankAccount;
            CurrentRow["BankAccount2"] = BankAccount2;
            CurrentRow["ClassifierCode"] = ClassifierCode;
            CurrentRow["PublicCode"] = PublicCode;

            CurrentRow["Discount"] = Discount;
            CurrentRow["TypeID"] = TypeID;
            CurrentRow["PriceGroupID"] = PriceGroupID;
            CurrentRow["Birthday"] = Birthday;
            CurrentRow["Note"] = Note;
            CurrentRow["GroupID"] = GroupID;
            // Stored as a byte, mirroring the byte cast in GetPartner, so the round trip between
            // row and object stays consistent.
            CurrentRow["Blacklisted"] = Convert.ToByte(Blacklisted);
            CurrentRow["Status"] = Status;

            // Commits the pending edit or the AddNew row. Without it, the new row from AddPartner
            // stays uncommitted in the binding source.
            bsDictionary.EndEdit();
        }

        /// <summary>
        /// Static wrapper that returns one row per partner with the total of their bonus records,
        /// or null on a SQL error.
        /// </summary>
        public static DataTable GetBonuses()
        {
            return new Partner_v2().GetBonusesBase();
        }

        /// <summary>
        /// Returns the outstanding sum for this partner, plus a user-facing message in TextInfo.
        /// Only the Purchase and RefundSupplier operation types are calculated.
        /// </summary>
        public decimal GetDebt(int TypeOperation, out string TextInfo)
        {
            TextInfo = string.Empty;

            // Any other operation type returns zero straight away, and TextInfo stays empty.
            switch ((ECodeOperationType)TypeOperation)
            {
                case ECodeOperationType.Purchase:
                case ECodeOperationType.RefundSupplier:
                    break;
                default: return decimal.Zero;
            }

            // An operation type of 39 is queried as type 1. For type 1, GetDebtBase also subtracts
            // the type-39 refund totals, so both types show the same net figure.
            TypeOperation = TypeOperation == 39 ? 1 : TypeOperation;
            decimal debtSum = GetDebtBase(TypeOperation);

            // A zero or negative sum gives the "no debt" message. A positive one is formatted as
            // currency in the current culture with two decimals.
            TextInfo = debtSum > decimal.Zero ? string.Format("Задолженность перед поставщиком: {0:C2}", debtSum) : "Отсутствует задолженность перед поставщиком";

            return debtSum;
        }

        /// <summary>
        /// Получить список названий партнёров (догрузка)
        /// </summary>
        /// <returns>AutoCompleteStringCollection</returns>
        /// <remarks>ReReadingGlobalData -> GetPartners</remarks>
        public static AutoCompleteStringCollection ListDisplayName(DataSet dsGlobalData)
        {
            // Builds an auto-complete list from the DisplayName of every row in the in-memory
            // partners table, whatever its Status. The table must already be loaded into
            // dsGlobalData.
            AutoCompleteStringCollection strListDisplayName = new AutoCompleteStringCollection();

            // The direct string cast requires DisplayName to be non-null in every row.
            string[] arrDisplayName = Array.ConvertAll(dsGlobalData.Tables[TableName].Select(), row => (string)row["DisplayName"]);
            strListDisplayName.AddRange(arrDisplayName);

            return strListDisplayName;
        }
        #endregion

        #region КЛАСС: Методы базы данных
        /// <summary>
        /// Добавить нового партнёра
        /// </summary>
        /// <remarks>Partner.cs => AddPartner(), ImportPartner()</remarks>
        private bool InsertPartnerBase()
        {
            try
            {
                // Every database method in this class opens and disposes its own connection. No
                // connection or transaction is shared between calls, so AddPartner's insert and
                // its contact writes are separate units.
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand("sp_AddNewPartner", connection);
                    command.CommandType = CommandType.StoredProcedure;
                    // Allows up to 120 seconds for the procedure before the command times out. A
                    // timeout surfaces as a SqlException and is logged like other errors.
                    command.CommandTimeout = 120;

                    command.Parameters.AddWithValue("@Code", Code);
                    command.Parameters.AddWithValue("@DisplayName", DisplayName);
                    command.Parameters.AddWithValue("@PrintName", PrintName);
                    command.Parameters.AddWithValue("@Address", Address);
                    command.Parameters.AddWithValue("@AddressBusiness", AddressBusiness);
                    command.Parameters.AddWithValue("@IdentityNumber", IdentityNumber);
                    command.Parameters.AddWithValue("@TaxNumber", TaxNumber);
                    command.Parameters.AddWithValue("@RegistrationNumber", RegistrationNumber);
                    command.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    command.Parameters.AddWithValue("@ResponsiblePerson", ResponsiblePerson);
                    command.Parameters.AddWithValue("@Director", Director);
                    command.Parameters.AddWithValue("@Accountant", Accountant);
                    command.Parameters.AddWithValue("@Phone", Phone);
                    command.Parameters.AddWithValue("@Email", Email);
                    command.Parameters.AddWithValue("@CardNumber", CardNumber);

                    command.Parameters.AddWithValue("@BankName", BankName);
                    command.Parameters.AddWithValue("@BankCode", BankCode);
                    command.Parameters.AddWithValue("@BankSWIFT", BankSWIFT);
                    command.Parameters.AddWithValue("@BankAccount", BankAccount);
                    command.Parameters.AddWithValue("@BankAccount2", BankAccount2);
                    command.Parameters.AddWithValue("@ClassifierCode", ClassifierCode);
                    command.Parameters.AddWithValue("@PublicCode", PublicCode);

                    command.Parameters.AddWithValue("@Discount", Discount);
                    command.Parameters.AddWithValue("@TypeID", TypeID);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@GroupID", GroupID);

                    command.Parameters.AddWithValue("@Birthday", Birthday);
                    command.Parameters.AddWithValue("@Blacklisted", Convert.ToByte(Blacklisted));
                    command.Parameters.AddWithValue("@Status", Status);

                    // The procedure's first result value is taken as the new ID. A null result
                    // converts to 0.
                    ID = Convert.ToInt32(command.ExecuteScalar());
                    // Only a positive ID counts as success, so a result of 0 or below makes
                    // AddPartner return null.
                    return ID > 0;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }

        /// <summary>
        /// Обновить данные о партнёре
        /// </summary>
        /// <remarks>Partner.cs => SavePartner();</remarks>
        private bool UpdatePartnerBase()
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand("sp_UpdatePartner", connection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandTimeout = 120;

                    // Parameters are bound by name, so the order in which they are added does not
                    // affect the call.
                    command.Parameters.AddWithValue("@ID", ID);
                    command.Parameters.AddWithValue("@Code", Code);
                    command.Parameters.AddWithValue("@DisplayName", DisplayName);
                    command.Parameters.AddWithValue("@PrintName", PrintName);
                    command.Parameters.AddWithValue("@Address", Address);
                    command.Parameters.AddWithValue("@AddressBusiness", AddressBusiness);
                    command.Parameters.AddWithValue("@IdentityNumber", IdentityNumber);
                    command.Parameters.AddWithValue("@TaxNumber", TaxNumber);
                    command.Parameters.AddWithValue("@RegistrationNumber", RegistrationNumber);
                    command.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    command.Parameters.AddWithValue("@ResponsiblePerson", ResponsiblePerson);
                    command.Parameters.AddWithValue("@Director", Director);
                    command.Parameters.AddWithValue("@Accountant", Accountant);
                    command.Parameters.AddWithValue("@Phone", Phone);
                    command.Parameters.AddWithValue("@Email", Email);
                    command.Parameters.AddWithValue("@CardNumber", CardNumber);

                    command.Parameters.AddWithValue("@BankName", BankName);
                    command.Parameters.AddWithValue("@BankCode", BankCode);
                    command.Parameters.AddWithValue("@BankSWIFT", BankSWIFT);
                    command.Parameters.AddWithValue("@BankAccount", BankAccount);
                    command.Parameters.AddWithValue("@BankAccount2", BankAccount2);
                    command.Parameters.AddWithValue("@ClassifierCode", ClassifierCode);
                    command.Parameters.AddWithValue("@PublicCode", PublicCode);

                    command.Parameters.AddWithValue("@Discount", Discount);
                    command.Parameters.AddWithValue("@TypeID", TypeID);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@GroupID", GroupID);

                    command.Parameters.AddWithValue("@Birthday", Birthday);
                    command.Parameters.AddWithValue("@Blacklisted", Convert.ToByte(Blacklisted));
                    command.Parameters.AddWithValue("@Status", Status);

                    // ExecuteNonQuery returns the affected row count reported by the procedure.
                    // Only a count above zero counts as success.
                    int success = command.ExecuteNonQuery();
                    return success > 0;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }

        /// <summary>
        /// Удалить партнёра
        /// </summary>
        /// <remarks>Partner.cs => RemovePartner();</remarks>
        private bool RemovePartnerBase()
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // The NOT IN subquery makes the delete conditional. A partner referenced by
                    // any operation stays in place and the command affects 0 rows.
                    string strCommand = "DELETE FROM [Partners] WHERE [ID] = @PartnerID AND [ID] NOT IN (SELECT DISTINCT [PartnerID] FROM [Operations] WHERE PartnerID = @PartnerID)";

                    SqlCommand command = new SqlCommand(strCommand, connection);
                    command.Parameters.AddWithValue("@PartnerID", ID);

                    // One deleted row means success. An ID that does not exist also yields 0 and
                    // false.
                    int success = command.ExecuteNonQuery();
                    return success > 0;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }

        /// <summary>
        /// Получить все партнёров
        /// </summary>
        /// <remarks>Partner.cs => GetPartners()</remarks>
        private bool GetPartnersBase(DataSet dsGlobalData)
        {
            try
            {
                // An existing table is emptied and reused rather than replaced, so a BindingSource
                // already pointing at that DataTable instance stays attached. On the first call an
                // empty table is created and Fill adds its columns.
                if (dsGlobalData.Tables.Contains(TableName)) dsGlobalData.Tables[TableName].Clear();
                else dsGlobalData.Tables.Add(TableName);

                // Определяем адаптер данных с заранее определённой командой select
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // The procedure name is used as the select command text. Fill also creates any
                    // columns the table does not yet have.
                    SqlDataAdapter adapter = new SqlDataAdapter("sp_GetPartners", connection);

                    connection.Open();

                    // Загрузка данных
                    adapter.Fill(dsGlobalData.Tables[TableName]);

                    // A load that returns no rows still counts as success. Only a SqlException
                    // gives false.
                    return true;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }

        /// <summary>
        /// Получить все партнёров
        /// </summary>
        /// <remarks>DiscountCalculation.cs</remarks>
        public static bool GetPartners(out List<Partner_v2> PartnersList)
        {
            // Loads every partner as a separate Partner_v2 object rather than into a DataTable. A
            // failed load sets PartnersList to null and returns false.
            PartnersList = new List<Partner_v2>();
            return new Partner_v2().GetPartnersBase(out PartnersList);
        }

        private bool GetPartnersBase(out List<Partner_v2> PartnersList)
        {
            try
            {
                // Each returned row becomes a new object, so changing an item does not touch the
                // database or any bound table.
                PartnersList = new List<Partner_v2>();

                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    string sReader = "sp_GetPartners";

                    connection.Open();

                    SqlCommand command = new SqlCommand(sReader, connection);
                    // A timeout of 0 lets the reader wait without limit for the procedure.
                    command.CommandTimeout = 0;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Each row read produces one Partner_v2 added to the list, in the order
                        // the procedure returns them.
                        while (reader.Read())
                        {
                            #region Container
                            // Ordinals are looked up by column name, so column order in the result
                            // set does not matter. Every column named here must be present.
                            int ID_ORDINAL = reader.GetOrdinal("ID");
                            int Code_ORDINAL = reader.GetOrdinal("Code");
                            int DisplayName_ORDINAL = reader.GetOrdinal("DisplayName");
                            int PrintName_ORDINAL = reader.GetOrdinal("PrintName");
                            int Address_ORDINAL = reader.GetOrdinal("Address");
                            int AddressBusiness_ORDINAL = reader.GetOrdinal("AddressBusiness");
                            int IdentityNumber_ORDINAL = reader.GetOrdinal("IdentityNumber");
                            int TaxNumber_ORDINAL = reader.GetOrdinal("TaxNumber");
                            int RegistrationNumber_ORDINAL = reader.GetOrdinal("RegistrationNumber");
                            int UniqueCode_ORDINAL = reader.GetOrdinal("UniqueCode");
                            int ResponsiblePerson_ORDINAL = reader.GetOrdinal("ResponsiblePerson");
                            int Director_ORDINAL = reader.GetOrdinal("Director");
                            int Accountant_ORDINAL = reader.GetOrdinal("Accountant");
                            int Phone_ORDINAL = reader.GetOrdinal("Phone");
                            int Email_ORDINAL = reader.GetOrdinal("Email");
                            int CardNumber_ORDINAL = reader.GetOrdinal("CardNumber");
                            int BankName_ORDINAL = reader.GetOrdinal("BankName");
                            int BankCode_ORDINAL = reader.GetOrdinal("BankCode");
                            int BankSWIFT_ORDINAL = reader.GetOrdinal("BankSWIFT");
                            int BankAccount_ORDINAL = reader.GetOrdinal("BankAccount");
                            int BankAccount2_ORDINAL = reader.GetOrdinal("BankAccount2");
                            int ClassifierCode_ORDINAL = reader.GetOrdinal("ClassifierCode");
                            int PublicCode_ORDINAL = reader.GetOrdinal("PublicCode");
                            int Discount_ORDINAL = reader.GetOrdinal("Discount");
                            int TypeID_ORDINAL = reader.GetOrdinal("TypeID");
                            int PriceGroupID_ORDINAL = reader.GetOrdinal("PriceGroupID");
                            int Note_ORDINAL = reader.GetOrdinal("Note");
                            int GroupID_ORDINAL = reader.GetOrdinal("GroupID");
                            int Birthday_ORDINAL = reader.GetOrdinal("Birthday");
                            int Blacklisted_ORDINAL = reader.GetOrdinal("Blacklisted");
                            int Status_ORDINAL = reader.GetOrdinal("Status");

                            Partner_v2 item = new Partner_v2();
                            item.ID = reader.GetInt32(ID_ORDINAL);
                            // GetString, GetInt32 and the other typed getters need a non-null
                            // value of exactly that type in each column.
                            item.Code = reader.GetString(Code_ORDINAL);
                            item.DisplayName = reader.GetString(DisplayName_ORDINAL);
                            item.PrintName = reader.GetString(PrintName_ORDINAL);
                            item.Address = reader.GetString(Address_ORDINAL);
                            item.AddressBusiness = reader.GetString(AddressBusiness_ORDINAL);
                            item.IdentityNumber = reader.GetString(IdentityNumber_ORDINAL);
                            item.TaxNumber = reader.GetString(TaxNumber_ORDINAL);
                            item.RegistrationNumber = reader.GetString(RegistrationNumber_ORDINAL);
                            item.UniqueCode = reader.GetString(UniqueCode_ORDINAL);
                            item.ResponsiblePerson = reader.GetString(ResponsiblePerson_ORDINAL);
                            item.Director = reader.GetString(Director_ORDINAL);
                            item.Accountant = reader.GetString(Accountant_ORDINAL);
                            item.Phone = reader.GetString(Phone_ORDINAL);
                            item.Email = reader.GetString(Email_ORDINAL);
                            item.CardNumber = reader.GetString(CardNumber_ORDINAL);
                            item.BankName = reader.GetString(BankName_ORDINAL);
                            item.BankCode = reader.GetString(BankCode_ORDINAL);
                            item.BankSWIFT = reader.GetString(BankSWIFT_ORDINAL);
                            item.BankAccount = reader.GetString(BankAccount_ORDINAL);
                            item.BankAccount2 = reader.GetString(BankAccount2_ORDINAL);
                            item.ClassifierCode = reader.GetString(ClassifierCode_ORDINAL);
                            item.PublicCode = reader.GetString(PublicCode_ORDINAL);
                            // Discount is read as a double and then converted to decimal, so the
                            // column must be a float type.
                            item.Discount = Convert.ToDecimal(reader.GetDouble(Discount_ORDINAL));
                            item.TypeID = reader.GetInt32(TypeID_ORDINAL);
                            item.PriceGroupID = reader.GetInt32(PriceGroupID_ORDINAL);
                            item.Note = reader.GetString(Note_ORDINAL);
                            item.GroupID = reader.GetInt32(GroupID_ORDINAL);
                            item.Birthday = reader.GetDateTime(Birthday_ORDINAL);
                            // Blacklisted is read as a byte, matching the byte conversions used
                            // when writing it.
                            item.Blacklisted = Convert.ToBoolean(reader.GetByte(Blacklisted_ORDINAL));
                            item.Status = reader.GetInt32(Status_ORDINAL);
                            #endregion

                            PartnersList.Add(item);
                        }
                    }

                    return true;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                // Replaces the partly filled list, so callers get null rather than a partial list
                // after a SQL error.
                PartnersList = null;

                return false;
            }
        }

        /// <summary>
        /// Получить список партнёров для проведения тестов
        /// </summary>
        /// <remarks>DiscountCalculation.cs</remarks>
        private DataTable GetTestPartnersBase()
        {
            try
            {
                DataTable dt = new DataTable("TestGoods");

                // Определяем адаптер данных с заранее определённой командой select
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // The five highest partner IDs are returned, newest first. Only the ID column
                    // is included.
                    SqlDataAdapter adapter = new SqlDataAdapter(@"SELECT TOP 5 ID FROM Partners ORDER BY ID DESC", connection);
                    adapter.Fill(dt);

                    return dt;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return null;
            }
        }

        /// <summary>
        /// Получить список контактов по partnerID
        /// </summary>
        /// <remarks>frmPartnerEdit</remarks>
        private DataTable GetContactsBase()
        {
            try
            {
                DataTable dt = new DataTable("PartnersContacts");

                // Определяем адаптер данных с заранее определённой командой select
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Loads all contacts stored for the current ID. For a partner not yet saved
                    // (ID 0), the query normally returns an empty table.
                    SqlDataAdapter adapter = new SqlDataAdapter(@"SELECT [ID], [PartnerID], [Name], [Phone], [Email], [Note] FROM [PartnersContacts] WHERE [PartnerID] = @PartnerID", connection);

                    connection.Open();

                    // The parameter is added after Open; it only needs to be set before Fill runs
                    // the command.
                    adapter.SelectCommand.Parameters.AddWithValue("@PartnerID", ID);
                    adapter.Fill(dt);

                    return dt;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return null;
            }
        }

        /// <summary>
        /// Получить список доп. полей по partnerID
        /// </summary>
        /// <remarks>frmPartnerEdit</remarks>
        private DataTable GetPropertiesBase()
        {
            try
            {
                DataTable dt = new DataTable("PartnersProperties");

                // Определяем адаптер данных с заранее определённой командой select
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Returns ID, Code, Name, PartnerID and TypeID, which are the columns the
                    // Properties setter reads back from changed rows.
                    SqlDataAdapter adapter = new SqlDataAdapter(@"SELECT [ID], [Code], [Name], [PartnerID], [TypeID] FROM [PartnersProperties] WHERE [PartnerID] = @PartnerID", connection);

                    connection.Open();

                    adapter.SelectCommand.Parameters.AddWithValue("@PartnerID", ID);
                    adapter.Fill(dt);

                    return dt;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return null;
            }
        }

        private DataTable GetBonusesBase()
        {
            try
            {
                DataTable dt = new DataTable("PartnersBonuses");

                // Определяем адаптер данных с заранее определённой командой select
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // One row per PartnerID holding the total of its Sum values. Partners with no
                    // bonus records do not appear.
                    SqlDataAdapter adapter = new SqlDataAdapter(@"SELECT [PartnerID], Sum([Sum]) AS [BonusSum] FROM [Bonuses] GROUP BY [PartnerID]", connection);

                    connection.Open();
                    adapter.Fill(dt);

                    return dt;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return null;
            }
            
        }

        /// <summary>
        /// Команда вернёт сумму задолженности категории плательщика
        /// </summary>
        /// <param name="TypeOperation">Код операции для расчёта задолженности</param>
        /// <remarks>FormMiddle.cs -> ManagePartnerDebt()</remarks>
        private decimal GetDebtBase(int TypeOperation, int ObjectID = 0)
        {
            try
            {
                // When ObjectID is positive, every subquery is also limited to that object. At 0,
                // the @ObjectID parameter is still sent but never referenced.
                string ConditionOperation = ObjectID > 0 ? "AND [ObjectID] = @ObjectID" : string.Empty;

                // Перебиваем один тип операции на другой для мгновенного отображения задолженности
                string strJoinDocRefund;
                // Only types 1 and 39 add the two refund joins (operations and payments of type
                // 39). Other types compute plain document total minus payments.
                switch (TypeOperation)
                {
                    case 1:
                    case 39:
                        strJoinDocRefund = "LEFT JOIN(SELECT SUM(ROUND(Quantity * PriceIn, 2)) AS [DocSum], [PartnerID] FROM [Operations] WHERE [OperType] = 39 AND [Status] = 1 " + ConditionOperation + " GROUP BY [PartnerID]) AS [DocRefund] ON [DocRefund].[PartnerID] = P.[ID] ";
                        strJoinDocRefund += "LEFT JOIN(SELECT SUM([PaySum]) AS [PaySum], [PartnerID] FROM [Payments] WHERE [OperType] = 39 " + ConditionOperation + " GROUP BY [PartnerID]) AS [PayRefund] ON [PayRefund].[PartnerID] = [P].[ID]";
                        break;
                    default:
                        strJoinDocRefund = string.Empty;
                        break;
                }

                string strWhereRefund;
                switch (TypeOperation)
                {
                    case 1:
                    case 39:
                        // The net refund balance is subtracted from the main balance. For example,
                        // type-1 documents 100, paid 40, with type-39 refunds 30 of which 10 were
                        // paid, gives (100 − 40) − (30 − 10) = 40.
                        strWhereRefund = " - (ISNULL([DocRefund].[DocSum], 0) - ISNULL([PayRefund].[PaySum], 0))";
                        break;
                    default:
                        strWhereRefund = string.Empty;
                        break;
                }

                // Формируем запрос
                string strQuery = @"SELECT (ISNULL([Doc].[DocSum], 0) - ISNULL([Pay].[PaySum], 0))" +
                    strWhereRefund + " AS [Debt] " + @"FROM [Partners] P " +
                    "LEFT JOIN(SELECT SUM(ROUND(Quantity * PriceIn, 2)) AS [DocSum], [PartnerID] FROM [Operations] WHERE [OperType] = @OperType AND [Status] = 1 " + ConditionOperation + " GROUP BY [PartnerID]) AS [Doc] ON [Doc].[PartnerID] = P.[ID] " +
                    "LEFT JOIN(SELECT SUM([PaySum]) AS [PaySum], [PartnerID] FROM [Payments] WHERE [OperType] = @OperType " + ConditionOperation + " GROUP BY [PartnerID]) AS [Pay] ON [Pay].[PartnerID] = [P].[ID] " +
                    strJoinDocRefund + " " + @"WHERE [P].[ID] = @PartnerID";

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(strQuery, connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("OperType", TypeOperation);
                    command.Parameters.AddWithValue("ObjectID", ObjectID);

                    // The query starts from the partner row, so with no documents or payments the
                    // ISNULL defaults give 0. If the partner ID does not exist, no row comes back;
                    // ExecuteScalar returns null, which converts to 0.
                    decimal debtSum = Convert.ToDecimal(command.ExecuteScalar());

                    return debtSum;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return decimal.Zero;
            }
        }

        /// <summary>
        /// Команда вернёт сумму задолженности категории плательщика за определённый период календаря
        /// </summary>
        /// <param name="TypeOperation">Код операции для расчёта задолженности</param>
        /// <remarks>FormMiddle.cs</remarks>
        private decimal GetDebtBase(int TypeOperation, int ObjectID, DateTime dtStart, DateTime dtEnd)
        {
            try
            {
                // Same optional object restriction as the three-argument overload, but the dates
                // also limit the operations that are included.
                string ConditionOperation = ObjectID > 0 ? "AND [ObjectID] = @ObjectID" : string.Empty;

                // The range runs from the start of dtStart's day to 23:59:59 of dtEnd's day, and
                // the time parts of both arguments are ignored. The date range applies to
                // operations only; payments are matched by document regardless of date.
                string strLinkDate = string.Format("AND [CreatedDateTime] BETWEEN '{0:yyyy-MM-ddT00:00:00}' AND '{1:yyyy-MM-ddT23:59:59}'", dtStart, dtEnd);

                // Operations are grouped per document, and payments per DocNumber. Only documents
                // whose payments are below their total are kept, and their unpaid remainders are
                // summed. For example, a document of 50 paid 20 adds 30, while one paid in full
                // adds nothing.
                string strQuery = @"SELECT SUM(ISNULL(Op.[Sum], 0) - ISNULL(Pay.[Sum], 0)) AS [Debt] FROM(SELECT SUM([Quantity] * [PriceIn]) AS [Sum], [DocPrefix], [DocNumber], [ObjectID], [PartnerID], [OperType] FROM [Operations] WHERE [Status] = 1 AND [PartnerID] = @PartnerID AND [OperType] = @OperType " + ConditionOperation + " " + strLinkDate + " GROUP BY [DocPrefix], [DocNumber], [ObjectID], [PartnerID], [OperType]) AS Op LEFT JOIN(SELECT [DocNumber], SUM(PaySum) AS [Sum] FROM [Payments] WHERE [PartnerID] = @PartnerID AND [OperType] = @OperType " + ConditionOperation + " GROUP BY [DocNumber]) AS Pay ON Pay.[DocNumber] = Op.[DocNumber] WHERE ISNULL(Pay.[Sum], 0) < Op.[Sum]";

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(strQuery, connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("OperType", TypeOperation);
                    command.Parameters.AddWithValue("ObjectID", ObjectID);

                    // The figure is summed without ROUND, unlike the three-argument overload,
                    // which rounds each quantity × price to two decimals.
                    decimal debtSum = Convert.ToDecimal(command.ExecuteScalar());

                    return debtSum;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return decimal.Zero;
            }
        }

        private decimal GetTurnoverBase()
        {
            try
            {
                // The total of PaySum over all OperType 2 payments for this partner, with no date
                // limit. ISNULL returns 0 instead of NULL when there are none.
                string strQuery = @"SELECT ISNULL(SUM(PaySum), 0) AS [PaySum] FROM [Payments] WHERE [OperType] = 2 AND [PartnerID] = @PartnerID";

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(strQuery, connection);
                    command.Parameters.AddWithValue("PartnerID", ID);

                    decimal PaySum = Convert.ToDecimal(command.ExecuteScalar());

                    return PaySum;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return decimal.Zero;
            }
        }

        /// <summary>
        /// Запрос количества проданного товара у партнёра за момент времени
        /// </summary>
        /// <param name="GoodID">ID товара</param>
        /// <param name="Period">Период: Month - месяц, Year - год, All - полный</param>
        /// <returns>Количество проданного товара за момент времени</returns>
        /// <remarks>Partner.cs: GetRemnantQuantity</remarks>
        private decimal GetSaleGoodQuantityBase(int GoodID, string Period)
        {
            try
            {
                // Counts quantities from OperType 2 operations for this partner and good. ISNULL
                // turns "no rows" into 0.
                string strQuery = @"SELECT ISNULL(SUM([Quantity]), 0) FROM [Operations] WHERE [OperType] = 2 AND [PartnerID] = @PartnerID AND [GoodID] = @GoodID";
                // The period name is compared case-insensitively, so "month" and "Month" both
                // match.
                switch (Period.ToUpper())
                {
                    // The month and the year are both compared with the current date's.
                    case "MONTH": strQuery += " AND MONTH([CreatedDateTime]) = MONTH(GetDate()) AND YEAR([CreatedDateTime]) = YEAR(GetDate())"; break;
                    // The year filter keeps everything dated in the current calendar year.
                    case "YEAR": strQuery += " AND YEAR([CreatedDateTime]) = YEAR(GetDate())"; break;
                    // "ALL" and any unrecognised period add no date condition, so the whole
                    // history is counted.
                    case "ALL": break;
                    default: break;

                }

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(strQuery, connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("GoodID", GoodID);

                    // Returns 0 both when nothing was sold and when the query failed, so callers
                    // cannot tell the two apart.
                    decimal quantity = Convert.ToDecimal(command.ExecuteScalar());

                    return quantity;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return decimal.Zero;
            }
        }

        /// <summary>
        /// Добавление записи об контакте
        /// </summary>
        /// <param name="Name">Имя контакта</param>
        /// <param name="Phone">Телефона контакта</param>
        /// <param name="Email">E-mail контакта</param>
        /// <remarks>frmPartnerEdit.cs</remarks>
        private bool AddContactBase(string Name, string Phone, string Email, string Note = "")
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // Each contact is inserted under the current ID, so that ID must already exist
                    // in Partners.
                    SqlCommand command = new SqlCommand("INSERT INTO [PartnersContacts] ([PartnerID], [Name], [Phone], [Email], [Note]) VALUES (@PartnerID, @Name, @Phone, @Email, @Note)", connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("Name", Name);
                    command.Parameters.AddWithValue("Phone", Phone);
                    command.Parameters.AddWithValue("Email", Email);
                    command.Parameters.AddWithValue("Note", Note);

                    int success = Convert.ToInt32(command.ExecuteScalar());
                    return success > 0;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }

        /// <summary>
        /// Обновление записи об контакте
        /// </summary>
        /// <param name="RecordID">ID записи контакта</param>
        /// <param name="Name">Имя контакта</param>
        /// <param name="Phone">Телефон контакта</param>
        /// <param name="Email">E-mail контакта</param>
        /// <remarks>frmPartnerEdit.cs</remarks>
        private bool UpdateContactBase(int RecordID, string Name, string Phone, string Email, string Note = "")
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // The WHERE clause requires both the record ID and this partner's ID. An ID
                    // belonging to another partner's contact updates nothing.
                    SqlCommand command = new SqlCommand("UPDATE [PartnersContacts] SET [Name] = @Name, [Phone] = @Phone, [Email] = @Email, [Note] = @Note WHERE [PartnerID] = @PartnerID AND [ID] = @RecordID", connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("RecordID", RecordID);
                    command.Parameters.AddWithValue("Name", Name);
                    command.Parameters.AddWithValue("Phone", Phone);
                    command.Parameters.AddWithValue("Email", Email);
                    command.Parameters.AddWithValue("Note", Note);

                    int success = Convert.ToInt32(command.ExecuteScalar());
                    return success > 0;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }

        /// <summary>
        /// Удаление записи об контакте
        /// </summary>
        /// <param name="RecordID">ID записи контакта</param>
        /// <remarks>frmPartnerEdit.cs</remarks>
        private bool RemoveContactBase(int RecordID)
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // The delete is scoped to this partner as well as the record ID, so a foreign
                    // contact ID removes nothing.
                    SqlCommand command = new SqlCommand("DELETE FROM [PartnersContacts] WHERE [PartnerID] = @PartnerID AND [ID] = @RecordID", connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("RecordID", RecordID);

                    // One affected row means the contact existed under this partner. Otherwise the
                    // result is false.
                    int success = command.ExecuteNonQuery();
                    return success > 0;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }

        /// <summary>
        /// Добавление записи доп. поля
        /// </summary>
        /// <param name="Code">Код записи</param>
        /// <param name="Name">Имя записи</param>
        /// <param name="TypeID">Тип данных (8 - Дата, 1 - Число, 0 - Строка)</param>
        /// <remarks>frmPartnerEdit.cs</remarks>
        private bool AddPropertyBase(string Code, string Name, int TypeID)
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // Inserts one property row linked to the current ID. TypeID is stored as
                    // given, without checking it against the types listed in the summary.
                    SqlCommand command = new SqlCommand("INSERT INTO [PartnersProperties] ([Code], [Name], [PartnerID], [TypeID]) VALUES (@Code, @Name, @PartnerID, @TypeID)", connection);
                    command.Parameters.AddWithValue("Code", Code);
                    command.Parameters.AddWithValue("Name", Name);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("TypeID", TypeID);

                    int success = Convert.ToInt32(command.ExecuteScalar());
                    return success > 0;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }

        /// <summary>
        /// Обновление записи доп. поля
        /// </summary>
        /// <param name="Code">Код записи</param>
        /// <param name="Name">Имя записи</param>
        /// <param name="TypeID">Тип данных (8 - Дата, 1 - Число, 0 - Строка)</param>
        /// <param name="RecordID">ID записи доп. поля</param>
        /// <remarks>frmPartnerEdit.cs</remarks>
        private bool UpdatePropertyBase(string Code, string Name, int TypeID, int RecordID)
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // Code, Name and TypeID are all overwritten together. The row must belong to
                    // this partner, or nothing changes.
                    SqlCommand command = new SqlCommand("UPDATE [PartnersProperties] SET [Code] = @Code, [Name] = @Name, [TypeID] = @TypeID WHERE [ID] = @RecordID AND [PartnerID] = @PartnerID", connection);
                    command.Parameters.AddWithValue("Code", Code);
                    command.Parameters.AddWithValue("Name", Name);
                    command.Parameters.AddWithValue("TypeID", TypeID);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("RecordID", RecordID);

                    int success = Convert.ToInt32(command.ExecuteScalar());
                    return success > 0;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }

        /// <summary>
        /// Удаление записи доп. поля
        /// </summary>
        /// <param name="RecordID">ID записи доп. поля</param>
        /// <remarks>frmPartnerEdit.cs</remarks>
        private bool RemovePropertyBase(int RecordID)
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // Like contact removal, the delete needs both IDs to match, so it only removes
                    // this partner's property.
                    SqlCommand command = new SqlCommand("DELETE FROM [PartnersProperties] WHERE [ID] = @RecordID AND [PartnerID] = @PartnerID", connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("RecordID", RecordID);

                    int success = command.ExecuteNonQuery();
                    return success > 0;
                }
            }
            catch (SqlException sqlException)
            {
                // Вывести список ошибок
                AppLogs.MessageLog(sqlException, "", ELogStatus.Information);

                return false;
            }
        }
        #endregion
    }
}
