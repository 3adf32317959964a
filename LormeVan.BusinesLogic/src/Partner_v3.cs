/*
 * Holds one partner record, keeps an in-memory list of all partners in step with the Partners
 * table, and works out per-partner money figures from SQL. Property setters and getters write to
 * and read from a private struct, currentData. BeginEdit copies that struct into backupData,
 * CancelEdit restores it, and Update logs it as the before-edit state. Add and Update write the
 * row first and then save flagged contacts and properties using the partner's ID. GetAll reloads
 * the shared list from the database. FindMulti, Get and VAT read that list rather than querying
 * the database.
 */
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.ComponentModel.DataAnnotations;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// A partner row with edit-and-rollback support. The data lives in a value-type struct, so
    /// assigning it takes a snapshot of the scalar and string fields. The contact and property
    /// lists are references, so a snapshot shares them with the live data. Instances loaded by
    /// GetAll or created by Add are the objects held in the shared Partners list, so editing one
    /// changes the cached copy directly.
    /// </summary>
    public class Partner_v3 : IDictionary_v2, ICloneable, INotifyPropertyChanged, IComparable
    {
        /// <summary>
        /// None of the property setters in this class raise this event. It fires only when
        /// RaisePropertyChanged is called.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private const string TableName = "Partners";
        /// <summary>
        /// The live values behind every persisted property. Because it is a struct, CancelEdit can
        /// replace all fields with one assignment.
        /// </summary>
        private Partner_v3.DictionaryStruct currentData;
        /// <summary>
        /// Snapshot taken by BeginEdit and extended by BeginEditProperties. CancelEdit restores it.
        /// Update writes its fields to the log as the before-edit values. ChangeProperties uses its
        /// properties list to find deleted properties. EndEdit resets it to an empty struct.
        /// </summary>
        private Partner_v3.DictionaryStruct backupData;
        /// <summary>
        /// True between BeginEdit and either CancelEdit or EndEdit. It makes a second BeginEdit a
        /// no-op, so the first snapshot is kept.
        /// </summary>
        private bool inTxn;
        public int ID
        {
            get
            {
                return this.currentData.id;
            }
            set
            {
                this.currentData.id = value;
            }
        }
        [Display(Name = "Код")]
        public string Code
        {
            get
            {
                return this.currentData.code;
            }
            set
            {
                this.currentData.code = value;
            }
        }
        /// <summary>
        /// Computed on each read from Code through the shared string-to-int helper. It is never
        /// stored.
        /// </summary>
        public int CodeNumber
        {
            get
            {
                return ConvertString.ToInt(Code, true);
            }
        }

        /// <summary>
        /// The setter also overwrites PrintName. Any code that sets both must set DisplayName
        /// first, as GetAllBase does in its object initializer, or the separate print name is lost.
        /// </summary>
        [Display(Name = "Имя")]
        public string DisplayName
        {
            get
            {
                return this.currentData.displayName;
            }
            set
            {
                this.currentData.displayName = value;
                this.currentData.printName = value;
            }
        }
        /// <summary>
        /// Stored in its own column. It can differ from DisplayName only if it is assigned after
        /// DisplayName.
        /// </summary>
        [Display(Name = "Имя для печати")]
        public string PrintName
        {
            get
            {
                return this.currentData.printName;
            }
            set
            {
                this.currentData.printName = value;
            }
        }
        [Display(Name = "Физический адрес")]
        public string Address
        {
            get
            {
                return this.currentData.address;
            }
            set
            {
                this.currentData.address = value;
            }
        }
        [Display(Name = "Юридический адрес")]
        public string AddressBusiness
        {
            get
            {
                return this.currentData.addressBusiness;
            }
            set
            {
                this.currentData.addressBusiness = value;
            }
        }
        [Display(Name = "Индивидуальный номер организации (ИНН)")]
        public string IdentityNumber
        {
            get
            {
                return this.currentData.identityNumber;
            }
            set
            {
                this.currentData.identityNumber = value;
            }
        }
        [Display(Name = "Налоговый номер (КПП)")]
        public string TaxNumber
        {
            get
            {
                return this.currentData.taxNumber;
            }
            set
            {
                this.currentData.taxNumber = value;
            }
        }
        [Display(Name = "Регистрационный номер (ОГРН)")]
        public string RegistrationNumber
        {
            get
            {
                return this.currentData.registrationNumber;
            }
            set
            {
                this.currentData.registrationNumber = value;
            }
        }
        [Display(Name = "Уникальный код")]
        public string UniqueCode
        {
            get
            {
                return this.currentData.uniqueCode;
            }
            set
            {
                this.currentData.uniqueCode = value;
            }
        }
        [Display(Name = "Материально ответственное лицо")]
        public string ResponsiblePerson
        {
            get
            {
                return this.currentData.responsiblePerson;
            }
            set
            {
                this.currentData.responsiblePerson = value;
            }
        }
        [Display(Name = "Директор")]
        public string Director
        {
            get
            {
                return this.currentData.director;
            }
            set
            {
                this.currentData.director = value;
            }
        }
        [Display(Name = "Бухгалтер")]
        public string Accountant
        {
            get
            {
                return this.currentData.accountant;
            }
            set
            {
                this.currentData.accountant = value;
            }
        }
        [Display(Name = "Телефон")]
        public string Phone
        {
            get
            {
                return this.currentData.phone;
            }
            set
            {
                this.currentData.phone = value;
            }
        }
        [Display(Name = "Email")]
        public string Email
        {
            get
            {
                return this.currentData.email;
            }
            set
            {
                this.currentData.email = value;
            }
        }
        [Display(Name = "Карта №")]
        public string CardNumber
        {
            get
            {
                return this.currentData.cardNumber;
            }
            set
            {
                this.currentData.cardNumber = value;
            }
        }
        [Display(Name = "Имя банка")]
        public string BankName
        {
            get
            {
                return this.currentData.bankName;
            }
            set
            {
                this.currentData.bankName = value;
            }
        }
        [Display(Name = "Код банка (БИК)")]
        public string BankCode
        {
            get
            {
                return this.currentData.bankCode;
            }
            set
            {
                this.currentData.bankCode = value;
            }
        }
        [Display(Name = "Адрес банка")]
        public string BankAddress
        {
            get
            {
                return this.currentData.bankAddress;
            }
            set
            {
                this.currentData.bankAddress = value;
            }
        }
        [Display(Name = "SWIFT")]
        public string BankSWIFT
        {
            get
            {
                return this.currentData.bankSWIFT;
            }
            set
            {
                this.currentData.bankSWIFT = value;
            }
        }
        [Display(Name = "Рассчетный счет")]
        public string BankAccount
        {
            get
            {
                return this.currentData.bankAccount;
            }
            set
            {
                this.currentData.bankAccount = value;
            }
        }
        [Display(Name = "Корреспонденсткий счет")]
        public string BankAccount2
        {
            get
            {
                return this.currentData.bankAccount2;
            }
            set
            {
                this.currentData.bankAccount2 = value;
            }
        }
        [Display(Name = "ОКПД")]
        public string ClassifierCode
        {
            get
            {
                return this.currentData.classifierCode;
            }
            set
            {
                this.currentData.classifierCode = value;
            }
        }
        [Display(Name = "ОКПО")]
        public string PublicCode
        {
            get
            {
                return this.currentData.publicCode;
            }
            set
            {
                this.currentData.publicCode = value;
            }
        }
        [Display(Name = "КБЕ")]
        public string RecipientCode
        {
            get
            {
                return this.currentData.recipientCode;
            }
            set
            {
                this.currentData.recipientCode = value;
            }
        }
        /// <summary>
        /// Held as decimal here, but GetAllBase reads the column with GetDouble and converts it.
        /// The database column must therefore come back as a floating-point type.
        /// </summary>
        [Display(Name = "Скидка")]
        public decimal Discount
        {
            get
            {
                return this.currentData.discount;
            }
            set
            {
                this.currentData.discount = value;
            }
        }
        [Display(Name = "Группа НДС")]
        public int VatGroupID
        {
            get
            {
                return this.currentData.vatGroupID;
            }
            set
            {
                this.currentData.vatGroupID = value;
            }
        }
        [Display(Name = "Тип (ID)")]
        public int TypeID
        {
            get
            {
                return this.currentData.typeId;
            }
            set
            {
                this.currentData.typeId = value;
            }
        }
        [Display(Name = "Ценовая группа (ID)")]
        public int PriceGroupID
        {
            get
            {
                return this.currentData.priceGroupId;
            }
            set
            {
                this.currentData.priceGroupId = value;
            }
        }
        /// <summary>
        /// New instances start with a fixed placeholder date set in the constructor, not
        /// DateTime.MinValue, so the value can be written to a SQL datetime column without
        /// conversion.
        /// </summary>
        [Display(Name = "Дата рождения")]
        public DateTime Birthday
        {
            get
            {
                return this.currentData.birthday;
            }
            set
            {
                this.currentData.birthday = value;
            }
        }
        [Display(Name = "Примечание")]
        public string Note
        {
            get
            {
                return this.currentData.note;
            }
            set
            {
                this.currentData.note = value;
            }
        }
        [Display(Name = "В чёрном списке (bool)")]
        public bool Blacklisted
        {
            get
            {
                return this.currentData.blacklisted;
            }
            set
            {
                this.currentData.blacklisted = value;
            }
        }
        [Display(Name = "Группа (ID)")]
        public int GroupID
        {
            get
            {
                return this.currentData.groupId;
            }
            set
            {
                this.currentData.groupId = value;
            }
        }
        [Display(Name = "Статус")]
        public int Status
        {
            get
            {
                return this.currentData.status;
            }
            set
            {
                this.currentData.status = value;
            }
        }
        /// <summary>
        /// The partner whose ID equals 1 is the service partner. Remove refuses to delete it.
        /// </summary>
        public bool IsService
        {
            get
            {
                return this.ID == 1;
            }
        }
        /// <summary>
        /// Transient flag that is not written by InsertBase or UpdateBase.
        /// </summary>
        public bool IsChecked { get; set; }
        /// <summary>
        /// Not loaded from the database. Add and Update read it, and when it is set on a partner
        /// with TypeID 1 they store this partner's ID under the DefaultClient configuration key.
        /// </summary>
        public bool IsDefaultClient { get; set; }
        /// <summary>
        /// Bonus and prepayment figures are in-memory only. ChangeBonuses and ChangePrepayments
        /// send only the ToChange amounts to the database, and they skip the call when that amount
        /// is zero.
        /// </summary>
        public decimal Bonuses { get; set; }
        public decimal BonusesAfter { get; set; }
        public decimal BonusesToChange { get; set; }
        public decimal Prepayments { get; set; }
        public decimal PrepaymentsToChange { get; set; }
        /// <summary>
        /// The list is held in currentData, so BeginEdit's snapshot shares it. Each item's
        /// ChangedType flag decides what ChangeContacts does with it on Add or Update.
        /// </summary>
        [Display(Name = "Контакты")]
        public BindingList<PartnerContact> Contacts
        {
            get
            {
                return this.currentData.contacts;
            }
            set
            {
                this.currentData.contacts = value;
            }
        }
        /// <summary>
        /// Like Contacts, the list is shared by the BeginEdit snapshot. BeginEditProperties keeps a
        /// separate copy so ChangeProperties can spot items removed from it.
        /// </summary>
        [Display(Name = "Свойства")]
        public BindingList<PartnerProperty> Properties
        {
            get
            {
                return this.currentData.properties;
            }
            set
            {
                this.currentData.properties = value;
            }
        }
        /// <summary>
        /// Looks up the VAT group in the shared VAT list. A VatGroupID of 0, or an ID missing from
        /// that list, yields a new placeholder object with ID 0 and the not-specified caption. A
        /// fresh placeholder is built on every read.
        /// </summary>
        public VAT VAT
        {
            get
            {
                // Zero is the "no VAT group" value, so the lookup is skipped.
                if (this.VatGroupID == 0)
                {
                    return new VAT()
                    {
                        ID = 0,
                        DisplayName = Lang.НеУказана
                    };
                }
                // The first VAT whose ID matches wins. With an empty or unloaded VAT list this
                // falls through to the placeholder below.
                var vAT = TeltaRexData.VATs.FirstOrDefault((VAT v) => v.ID == this.VatGroupID);
                if (vAT != null)
                {
                    return vAT;
                }
                return new VAT()
                {
                    ID = 0,
                    DisplayName = Lang.НеУказана
                };
            }
        }
        /// <summary>
        /// Orders partners by DisplayName using string.CompareTo, which is culture-sensitive. The
        /// other object must implement IDictionary_v2, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object other)
        {
            // A positive result places this instance after a null, so nulls sort first.
            if (other == null)
            {
                return 1;
            }
            // A null DisplayName on this instance throws here. A null on the other side compares
            // as smaller.
            return this.DisplayName.CompareTo(((IDictionary_v2)other).DisplayName);
        }
        /// <summary>
        /// Starts an edit transaction by snapshotting currentData. Call it before changing
        /// properties so that CancelEdit can roll back and Update can log the old values.
        /// </summary>
        public void BeginEdit()
        {
            // Nested calls keep the first snapshot. This stops a second BeginEdit from capturing
            // already-edited values.
            if (this.inTxn)
            {
                return;
            }
            // MemberwiseClone copies the struct's fields. The backup therefore holds the old
            // strings and numbers but the same Contacts and Properties list objects as the live
            // data.
            Partner_v3 partner = (Partner_v3)this.Clone();
            this.backupData = partner.currentData;
            this.inTxn = true;
        }
        /// <summary>
        /// Stores a separate copy of the current property list in the backup. Call it after
        /// BeginEdit, because BeginEdit overwrites backupData and would put the shared list back.
        /// Without this copy, ChangeProperties cannot see which properties were removed.
        /// </summary>
        public void BeginEditProperties()
        {
            this.backupData.properties = new BindingList<PartnerProperty>(Properties.ToList());
        }
        /// <summary>
        /// Rolls back to the BeginEdit snapshot. Outside a transaction it does nothing.
        /// </summary>
        public void CancelEdit()
        {
            if (!this.inTxn)
            {
                return;
            }
            // Restores every field in one assignment. Properties also revert to the
            // BeginEditProperties copy if one was taken, but Contacts remain the shared live list.
            this.currentData = this.backupData;
            this.inTxn = false;
        }
        /// <summary>
        /// Commits by discarding the snapshot. After this, Update logs empty before-edit values and
        /// ChangeProperties skips its removal pass, so run Update before EndEdit.
        /// </summary>
        public void EndEdit()
        {
            if (!this.inTxn)
            {
                return;
            }
            // A default struct has null strings and lists, so backupData.properties becomes null.
            this.backupData = new Partner_v3.DictionaryStruct();
            this.inTxn = false;
        }
        /// <summary>
        /// Initialises every string to empty rather than null, so the SQL parameters in InsertBase
        /// get values, and sets fixed starting IDs for price group, group and status. Contacts and
        /// Properties start as null, which ChangeContacts and ChangeProperties treat as nothing to
        /// save.
        /// </summary>
        public Partner_v3()
        {
            this.currentData = new Partner_v3.DictionaryStruct()
            {
                id = 0,
                code = string.Empty,
                displayName = string.Empty,
                printName = string.Empty,
                address = string.Empty,
                addressBusiness = string.Empty,
                identityNumber = string.Empty,
                taxNumber = string.Empty,
                registrationNumber = string.Empty,
                uniqueCode = string.Empty,
                responsiblePerson = string.Empty,
                director = string.Empty,
                accountant = string.Empty,
                phone = string.Empty,
                email = string.Empty,
                cardNumber = string.Empty,
                bankName = string.Empty,
                bankCode = string.Empty,
                bankAddress = string.Empty,
                bankSWIFT = string.Empty,
                bankAccount = string.Empty,
                bankAccount2 = string.Empty,
                classifierCode = string.Empty,
                publicCode = string.Empty,
                recipientCode = string.Empty,
                priceGroupId = 2,
                birthday = new DateTime(1900, 1, 1),
                note = string.Empty,
                groupId = 1,
                status = 1
            };
        }
        /// <summary>
        /// Lists this partner's documents, with optional start and end bounds on the document
        /// creation date. The flags say which bounds to apply; the date arguments are ignored when
        /// their flag is false.
        /// </summary>
        public List<PartnersDocuments> GetPartnerDoc(DateTime dateTimeStart, DateTime dateTimeEnd, bool isDtStart, bool isDtEnd)
        {
            return this.GetPartnerDocBase(dateTimeStart, dateTimeEnd, isDtStart, isDtEnd);
        }

        /// <summary>
        /// Returns a three-line summary of the partner's latest sale. It is empty when there are
        /// none and null on a SQL error.
        /// </summary>
        public string GetLastSale()
        {
            return this.GetLastSaleBase();
        }

        public override string ToString()
        {
            return this.DisplayName;
        }
        /// <summary>
        /// Asks the shared dictionary helper for the next code of the Partners table. Add uses it
        /// when Code is blank.
        /// </summary>
        public string GetMaxCode()
        {
            return Dictionarу.GetMaxCodeBase_v2("Partners", 0);
        }
        /// <summary>
        /// Searches the in-memory Partners list, not the database, trying one field after another
        /// and stopping at the first hit. Partners with Status 0 or less are never matched. Returns
        /// false, with partner null, for blank input or when no field matches.
        /// </summary>
        public static bool FindMulti(string textSearch, out Partner_v3 partner, bool isSimpleSearch = false)
        {
            partner = null;
            // Whitespace-only input would otherwise match partners whose field is empty.
            if (string.IsNullOrWhiteSpace(textSearch))
            {
                return false;
            }
            // Sets the order of the search: a simple search tries only phone then card number,
            // while the full search tries six fields starting with Code. For one text, an earlier
            // field's match beats a later field's.
            string[] strArrays = (isSimpleSearch ? new string[] { "Phone", "CardNumber" } : new string[] { "Code", "CardNumber", "Phone", "IdentityNumber", "DisplayName", "UniqueCode" });
            string[] strArrays1 = strArrays;
            for (int i = 0; i < (int)strArrays1.Length; i++)
            {
                string searchField = strArrays1[i];
                switch (searchField)
                {
                    case "Code":
                        {
                            // Takes the first active partner in list order. Duplicate codes are
                            // not detected.
                            partner = TeltaRexData.Partners.FirstOrDefault((Partner_v3 u) => {
                                if (u.Status <= 0)
                                {
                                    return false;
                                }
                                return u.Code == textSearch;
                            });
                            break;
                        }
                    case "CardNumber":
                        {
                            // Card readers may wrap the number in framing characters, which are
                            // stripped before comparing. Because textSearch itself is reassigned,
                            // every field tried after CardNumber also sees the stripped text. For
                            // example, a full search for ";123?" tries Code with ";123?", then
                            // CardNumber and Phone with "123".
                            if (textSearch.StartsWith(";") && textSearch.EndsWith("?"))
                            {
                                // TrimStart and TrimEnd remove every repeated leading or trailing
                                // character. So ";;45??" becomes "45".
                                textSearch = textSearch.TrimStart(new char[] { ';' }).TrimEnd(new char[] { '?' });
                            }
                            else if (textSearch.StartsWith("ж") && textSearch.EndsWith(","))
                            {
                                // Same stripping for the second framing pattern. Input that starts
                                // with one frame and ends with the other is left unchanged.
                                textSearch = textSearch.TrimStart(new char[] { 'ж' }).TrimEnd(new char[] { ',' });
                            }
                            partner = TeltaRexData.Partners.FirstOrDefault((Partner_v3 u) => {
                                if (u.Status <= 0)
                                {
                                    return false;
                                }
                                return u.CardNumber == textSearch;
                            });
                            break;
                        }
                    case "Phone":
                        {
                            partner = TeltaRexData.Partners.FirstOrDefault((Partner_v3 u) => {
                                if (u.Status <= 0)
                                {
                                    return false;
                                }
                                return u.Phone == textSearch;
                            });
                            break;
                        }
                    case "IdentityNumber":
                        {
                            partner = TeltaRexData.Partners.FirstOrDefault((Partner_v3 u) => {
                                if (u.Status <= 0)
                                {
                                    return false;
                                }
                                return u.IdentityNumber == textSearch;
                            });
                            break;
                        }
                    case "DisplayName":
                        {
                            partner = TeltaRexData.Partners.FirstOrDefault((Partner_v3 u) => {
                                if (u.Status <= 0)
                                {
                                    return false;
                                }
                                // The only case-insensitive comparison here. ToLower uses the
                                // current culture, and a partner with a null DisplayName would
                                // throw.
                                return u.DisplayName.ToLower() == textSearch.ToLower();
                            });
                            break;
                        }
                    case "UniqueCode":
                        {
                            partner = TeltaRexData.Partners.FirstOrDefault((Partner_v3 u) => {
                                if (u.Status <= 0)
                                {
                                    return false;
                                }
                                return u.UniqueCode == textSearch;
                            });
                            break;
                        }
                }
                // Leaving the loop at the first hit is what gives earlier fields priority.
                if (partner != null)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Blanks the two fields that identify a partner, Code and CardNumber. On a duplicated
        /// record, the empty Code makes Add take a new one from GetMaxCode.
        /// </summary>
        public void Copy()
        {
            this.Code = string.Empty;
            this.CardNumber = string.Empty;
        }

        /// <summary>
        /// Creates a throwaway instance only to reach the instance method that rebuilds the shared
        /// Partners list from the table.
        /// </summary>
        public static bool GetAll()
        {
            return (new Partner_v3()).GetAllBase();
        }
        /// <summary>
        /// Returns the cached instance with the same ID, so edits land on the object the UI lists
        /// share. If none matches, this instance is returned itself.
        /// </summary>
        public Partner_v3 Get()
        {
            return TeltaRexData.Partners.FirstOrDefault((Partner_v3 t) => t.ID == this.ID) ?? this;
        }
        /// <summary>
        /// Computes supplier debt only for the Purchase and RefundSupplier operation types. Any
        /// other type returns zero with an empty textInfo. The text is the formatted debt message
        /// when the debt is positive, otherwise the no-debt message.
        /// </summary>
        public decimal GetDebt(int typeOperation, out string textInfo)
        {
            textInfo = string.Empty;
            ECodeOperationType eCodeOperationType = (ECodeOperationType)typeOperation;
            switch (eCodeOperationType)
            {
                case ECodeOperationType.Purchase:
                case ECodeOperationType.RefundSupplier:
                    {
                        // A value of 39 is replaced by 1. GetDebtBase with 1 already nets off type
                        // 39 documents, so both operation types give the same figure.
                        typeOperation = (typeOperation != 39 ? typeOperation : 1);
                        decimal debtBase = this.GetDebtBase(typeOperation, 0);
                        // A zero or negative result both produce the no-debt message. The negative
                        // number is still returned as is.
                        textInfo = (debtBase > decimal.Zero ? string.Format(Lang.ЗадолженностьПередПоставщиком, debtBase) : Lang.ОтсутствуетЗадолженностьПередПоставщиком);
                        return debtBase;
                    }
            }
            // Reached for every operation type other than the two handled above. No query is run.
            return decimal.Zero;
        }
        /// <summary>
        /// Returns this partner's sale balance with returns netted off. The SQL is in
        /// GetKreditBase.
        /// </summary>
        public decimal GetKredit()
        {
            return this.GetKreditBase();
        }
        /// <summary>
        /// Returns one row per partner, with PartnerID and the summed bonuses, read directly from
        /// the Bonuses table. Returns null on any error.
        /// </summary>
        public static DataTable GetBonuses_old()
        {
            return (new Partner_v3()).GetBonusesBase_old();
        }

        public bool Add()
        {
            return this.Add(Lang.Справочник);
        }
        /// <summary>
        /// Inserts the partner, then saves its flagged contacts and properties, records the default
        /// client if needed, and adds it to the shared list. changeFrom is written in brackets at
        /// the head of the log entry.
        /// </summary>
        public bool Add(string changeFrom)
        {
            // A code typed by the user is kept. A blank one is filled from the current maximum, so
            // the code is chosen before the INSERT.
            this.Code = (string.IsNullOrWhiteSpace(this.Code) ? this.GetMaxCode() : this.Code);
            // InsertBase sets ID from the new row. When it fails, nothing below runs and the
            // partner is not added to the cache.
            if (!this.InsertBase())
            {
                AppLogs.MessageLog(Lang.СозданиеПартнёраЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных, ELogStatus.Warning, true);
                return false;
            }
            // Must follow the insert, because new contacts and properties are stamped with
            // this.ID, which only now holds the database identity.
            this.ChangeContacts();
            this.ChangeProperties();
            // Stores the default-client setting only for TypeID 1. Clearing the flag never removes
            // an existing setting here.
            if (this.IsDefaultClient)
            {
                if (this.TypeID == 1)
                {
                    Configuration_v2.AddUpdate("DefaultClient", ID.ToString(), 0, false);
                }
            }
            // Adds this exact instance to the cache, so later edits to it show up in lists without
            // a reload.
            TeltaRexData.Partners.Add(this);
            ApplicationLog.AddRecord(string.Concat("[", changeFrom, "]", string.Format(Lang.СозданПартнёр, this.DisplayName)), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }
        /// <summary>
        /// Saves the contacts whose ChangedType is set, using the partner ID for new ones. Items
        /// with no flag, or with a ListChangedType other than added, changed or deleted, are
        /// skipped.
        /// </summary>
        private void ChangeContacts()
        {
            if (this.Contacts == null)
            {
                return;
            }
            // Collects the flagged items first, so the loop does not run over the BindingList
            // while a contact's Add, Update or Remove might change it.
            List<PartnerContact> list = (
                from c in this.Contacts
                where c.ChangedType.HasValue
                select c).ToList<PartnerContact>();
            if (list == null)
            {
                return;
            }
            foreach (PartnerContact partnerContact in list)
            {
                ListChangedType? changedType = partnerContact.ChangedType;
                if (!changedType.HasValue)
                {
                    continue;
                }
                // Each contact saves itself. A failed save is not reported back to Add or Update.
                switch (changedType.GetValueOrDefault())
                {
                    case ListChangedType.ItemAdded:
                        {
                            // New contacts need the owning partner's ID. On the Add path this is
                            // the identity just returned by InsertBase.
                            partnerContact.PartnerID = this.ID;
                            partnerContact.Add();
                            continue;
                        }
                    case ListChangedType.ItemChanged:
                        {
                            partnerContact.Update();
                            continue;
                        }
                    case ListChangedType.ItemDeleted:
                        {
                            partnerContact.Remove();
                            continue;
                        }
                }
            }
        }
        /// <summary>
        /// Saves the property edits in two passes. First, each property in the BeginEditProperties
        /// copy whose ID no longer appears in the live list is removed from the database. Then
        /// flagged items are added, updated or removed as with contacts. For example, with copy IDs
        /// 5 and 7 and live IDs 5 and 9, property 7 is removed.
        /// </summary>
        private void ChangeProperties()
        {
            if (this.Properties == null)
            {
                return;
            }
            // Null when BeginEditProperties was not called or EndEdit already ran. In that case
            // only flagged items are handled and dropped rows are not deleted.
            BindingList<PartnerProperty> properties = this.backupData.properties;
            if (properties != null)
            {
                // Matching is by ID only. An item still in the list but with changed values is
                // left to the flagged pass below.
                foreach (var original in properties)
                {
                    PartnerProperty partnerProperty1 = this.Properties.FirstOrDefault<PartnerProperty>((PartnerProperty b) => b.ID == original.ID);
                    if (partnerProperty1 != null)
                    {
                        continue;
                    }
                    original.Remove();
                }
            }
            // The same flag-driven save as ChangeContacts. A property flagged as deleted and also
            // missing from the live list could reach Remove in both passes.
            List<PartnerProperty> list = this.Properties.Where<PartnerProperty>((PartnerProperty c) => c.ChangedType.HasValue).ToList<PartnerProperty>();
            if (list == null)
            {
                return;
            }
            foreach (PartnerProperty partnerProperty2 in list)
            {
                ListChangedType? changedType = partnerProperty2.ChangedType;
                if (!changedType.HasValue)
                {
                    continue;
                }
                switch (changedType.GetValueOrDefault())
                {
                    case ListChangedType.ItemAdded:
                        {
                            // Stamped with this.ID so that properties added before the partner's
                            // own insert get the new identity.
                            partnerProperty2.PartnerID = this.ID;
                            partnerProperty2.Add();
                            continue;
                        }
                    case ListChangedType.ItemChanged:
                        {
                            partnerProperty2.Update();
                            continue;
                        }
                    case ListChangedType.ItemDeleted:
                        {
                            partnerProperty2.Remove();
                            continue;
                        }
                }
            }
        }

        public bool Update()
        {
            return this.Update("Справочник");
        }
        /// <summary>
        /// Writes the row, saves child changes, updates the default-client setting, and logs two
        /// entries: a header naming the partner, and the backupData field values. Returns false
        /// without touching children when the UPDATE affected no row or failed.
        /// </summary>
        public bool Update(string changeFrom)
        {
            // UpdateBase returns false both on an exception and when no row has this ID. Both
            // cases give the same warning.
            if (!this.UpdateBase())
            {
                AppLogs.MessageLog(Lang.ОбновлениеДанныхПоПартнёруЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных, ELogStatus.Warning, true);
                return false;
            }
            // Runs after the row update and before EndEdit, so ChangeProperties can still read the
            // BeginEdit backup.
            this.ChangeContacts();
            this.ChangeProperties();
            if (this.IsDefaultClient)
            {
                if (this.TypeID == 1)
                {
                    Configuration_v2.AddUpdate("DefaultClient", this.ID.ToString(), 0, false);
                }
            }
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(Lang.ДанныеДоРедакции);
            // Reflection covers every field of DictionaryStruct, including the two lists, in
            // declaration order. Fields added to the struct appear in the log with no further
            // change.
            FieldInfo[] fields = backupData.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            FieldInfo[] fieldInfoArray = fields;
            for (int i = 0; i < (int)fieldInfoArray.Length; i++)
            {
                FieldInfo fieldInfo = fieldInfoArray[i];
                stringBuilder.Append(fieldInfo.Name);
                stringBuilder.Append(": \"");
                // A null field prints as empty quotes. Without an active BeginEdit snapshot, every
                // field here comes from an empty struct.
                stringBuilder.Append(fieldInfo.GetValue(this.backupData)?.ToString());
                stringBuilder.AppendLine("\" ");
            }
            // The header uses the new DisplayName, while the detail entry below holds the old
            // values.
            ApplicationLog.AddRecord(string.Concat("[", changeFrom, "] ", string.Format(Lang.РедакцияПартнёра, this.DisplayName)), ELogStatus.Information, "TeltaRex Commerce");
            ApplicationLog.AddRecord(stringBuilder.ToString(), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Writes only the current Status for this ID through the shared status helper. The rest of
        /// the row and the cache are not touched.
        /// </summary>
        public bool UpdateStatus()
        {
            return Dictionarу.UpdateStatusBase_v2("Partners", this.ID, this.Status, 0, true);
        }
        /// <summary>
        /// Sets one discount for all partners in a group, or for every partner when groupId is 0 or
        /// less. The in-memory partners keep their old Discount until reloaded.
        /// </summary>
        public bool UpdateDiscount(decimal discount, int groupId = 0)
        {
            return UpdateDiscountBase(discount, groupId);
        }
        /// <summary>
        /// Bulk TypeID change with the same group rule as UpdateDiscount. It also leaves the cache
        /// unchanged.
        /// </summary>
        public bool UpdateType(int typeId, int groupId = 0)
        {
            return UpdateTypeBase(typeId, groupId);
        }
        /// <summary>
        /// Records a bonus change of BonusesToChange for this partner, tied to an optional object
        /// ID and transaction string. A zero amount counts as success without a database call, so
        /// callers can run it unconditionally.
        /// </summary>
        public bool ChangeBonuses(string transaction = "", int objectId = 0)
        {
            bool isInserted;
            // Negative amounts are not skipped and are inserted like positive ones.
            if (this.BonusesToChange == decimal.Zero)
            {
                return true;
            }
            // The entry is stored as active with the automatic-change note. Bonuses and
            // BonusesAfter are not updated here.
            isInserted = new BonusSystem().InsertBonuseBase(this.ID, this.BonusesToChange, objectId, Lang.АвтоматическоеИзменениеБонусов, transaction, EBonuseStatus.Active);
            return isInserted;
        }
        /// <summary>
        /// Adds a prepayment record of PrepaymentsToChange, skipping zero the same way as
        /// ChangeBonuses. Negative amounts are passed through as they are.
        /// </summary>
        public bool ChangePrepayments(string transaction = "")
        {
            if (this.PrepaymentsToChange == decimal.Zero)
            {
                return true;
            }
            // The returned bool is the prepayment's own Add result.
            return (new Prepayment()
            {
                PartnerID = this.ID,
                Sum = this.PrepaymentsToChange,
                Transaction = transaction,
                Note = "Изменение предоплаты через правило лояльности"
            }).Add();
        }
        /// <summary>
        /// Deletes the partner only after three checks. The checks, in order: it is not the service
        /// partner, it is not the configured default client, and the DELETE finds it unreferenced.
        /// Each refusal shows a message and returns false. Bonus records and cache entries are
        /// removed only after the row is gone.
        /// </summary>
        public bool Remove()
        {
            if (this.IsService)
            {
                AppLogs.MessageLog(Lang.НельзяУдалитьСлужебногоПартнёра, ELogStatus.Information, true);
                return false;
            }
            // A missing setting returns the default 0, which never blocks deletion of a saved
            // partner.
            if (Configuration_v2.GetInt("DefaultClient", 0) == this.ID)
            {
                AppLogs.MessageLog(Lang.НельзяУдалитьПартнёраОтмеченногоКакКлиентПоУмолчанию, ELogStatus.Information, true);
                return false;
            }
            // RemoveBase deletes nothing while Orders or Operations reference the partner. Zero
            // affected rows therefore shows as "partner is used in operations", and a database
            // error gets the same message.
            if (!this.RemoveBase())
            {
                AppLogs.MessageLog(Lang.ПартнёрУчаствуетВОперацияхУдалениеНеВозможно, ELogStatus.Warning, true);
                return false;
            }
            // Bonus records are cleared only once the partner row has actually been deleted.
            LormeVan.BusinesLogic.Bonuses.RemoveBonuses(this.ID);
            // Removed from both the visible list and the list beneath it. Removing from only one
            // would leave the partner findable after filtering is reset.
            TeltaRexData.Partners.Remove(this);
            TeltaRexData.Partners.OriginalList.Remove(this);
            ApplicationLog.AddRecord(string.Format(Lang.ПартнёрУдален, this.DisplayName), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }
        /// <summary>
        /// A shallow copy: the struct fields are copied, but Contacts and Properties stay the same
        /// list objects. BeginEdit relies on this method.
        /// </summary>
        public object Clone()
        {
            return (Partner_v3)base.MemberwiseClone();
        }
        /// <summary>
        /// Raises PropertyChanged when at least one handler is attached.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged == null)
            {
                return;
            }
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns how many more units of a good this partner must buy to reach the next multiple
        /// of EveryQuantity within the period. For example, 7 bought with EveryQuantity 3 gives 3 -
        /// (7 - 6) = 2. An exact multiple, such as 6, returns the full 3 rather than 0. An
        /// EveryQuantity of 0 makes the decimal division throw.
        /// </summary>
        public decimal GetRemnantQuantity(int GoodID, decimal EveryQuantity, string Filter = "Month")
        {
            decimal GoodQuantity = this.GetSaleGoodQuantityBase(GoodID, Filter);
            // Math.Floor of the quotient times the step gives the largest multiple not above the
            // quantity bought.
            decimal result = Math.Floor(GoodQuantity / EveryQuantity) * EveryQuantity;
            result = GoodQuantity - result;
            result = EveryQuantity - result;
            return result;
        }

        /// <summary>
        /// Sum of this partner's payments of operation type 2 over the period chosen by type.
        /// Returns zero on error.
        /// </summary>
        public decimal GetTurnover(int type = 0)
        {
            return this.GetTurnoverBase(type);
        }
        /// <summary>
        /// Rebuilds the shared Partners list from the whole table. An empty table returns false and
        /// leaves the existing list as it was, because clearing happens only after rows are
        /// confirmed. Any exception is logged and returns false.
        /// </summary>
        bool GetAllBase()
        {
            bool result;
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // CommandTimeout 0 means no time limit, so loading a very large table cannot
                    // time out.
                    SqlDataReader reader = new SqlCommand(@"SELECT [ID], [Code], [DisplayName], [PrintName], [Address], [AddressBusiness], [IdentityNumber], [TaxNumber], [RegistrationNumber], [UniqueCode], [ResponsiblePerson], [Director], [Accountant], [Phone], [Email], [CardNumber], [BankName], [BankCode], [BankAddress], [BankSWIFT], [BankAccount], [BankAccount2], [ClassifierCode], [PublicCode], [RecipientCode], [Discount], [VatGroupID], [TypeID], [PriceGroupID], [Note], [GroupID], [Birthday], ISNULL([Blacklisted], 0) AS [Blacklisted], [Status] FROM [dbo].[Partners]", connection) { CommandTimeout = 0 }.ExecuteReader();
                    // Returns before the clear, so a table with no rows does not wipe the cache.
                    if (!reader.HasRows)
                    {
                        return false;
                    }
                    // Ordinals are looked up once by name, so the column order of the SELECT can
                    // change without breaking the reads below.
                    int ID_ord = reader.GetOrdinal("ID"),
                    Code_ord = reader.GetOrdinal("Code"),
                    DisplayName_ord = reader.GetOrdinal("DisplayName"),
                    PrintName_ord = reader.GetOrdinal("PrintName"),
                    Address_ord = reader.GetOrdinal("Address"),
                    AddressBusiness_ord = reader.GetOrdinal("AddressBusiness"),
                    IdentityNumber_ord = reader.GetOrdinal("IdentityNumber"),
                    TaxNumber_ord = reader.GetOrdinal("TaxNumber"),
                    RegistrationNumber_ord = reader.GetOrdinal("RegistrationNumber"),
                    UniqueCode_ord = reader.GetOrdinal("UniqueCode"),
                    ResponsiblePerson_ord = reader.GetOrdinal("ResponsiblePerson"),
                    Director_ord = reader.GetOrdinal("Director"),
                    Accountant_ord = reader.GetOrdinal("Accountant"),
                    Phone_ord = reader.GetOrdinal("Phone"),
                    Email_ord = reader.GetOrdinal("Email"),
                    CardNumber_ord = reader.GetOrdinal("CardNumber"),
                    BankName_ord = reader.GetOrdinal("BankName"),
                    BankCode_ord = reader.GetOrdinal("BankCode"),
                    BankAddress_ord = reader.GetOrdinal("BankAddress"),
                    BankSWIFT_ord = reader.GetOrdinal("BankSWIFT"),
                    BankAccount_ord = reader.GetOrdinal("BankAccount"),
                    BankAccount2_ord = reader.GetOrdinal("BankAccount2"),
                    ClassifierCode_ord = reader.GetOrdinal("ClassifierCode"),
                    PublicCode_ord = reader.GetOrdinal("PublicCode"),
                    RecipientCode_ord = reader.GetOrdinal("RecipientCode"),
                    Discount_ord = reader.GetOrdinal("Discount"),
                    VatGroupID_ord = reader.GetOrdinal("VatGroupID"),
                    TypeID_ord = reader.GetOrdinal("TypeID"),
                    PriceGroupID_ord = reader.GetOrdinal("PriceGroupID"),
                    Note_ord = reader.GetOrdinal("Note"),
                    Birthday_ord = reader.GetOrdinal("Birthday"),
                    Blacklisted_ord = reader.GetOrdinal("Blacklisted"),
                    GroupID_ord = reader.GetOrdinal("GroupID"),
                    Status_ord = reader.GetOrdinal("Status");
                    // Both lists are emptied before the read loop. If a row later throws, the
                    // catch returns false with the cache holding only the rows read so far.
                    TeltaRexData.Partners.Clear();
                    TeltaRexData.Partners.OriginalList.Clear();
                    while (reader.Read())
                    {
                        // GetString and GetInt32 throw on NULL, so every column except Blacklisted
                        // must be non-NULL. Blacklisted is converted to 0 in the SQL and checked
                        // again here with IsDBNull. DisplayName is assigned before PrintName so
                        // that the stored print name survives the DisplayName setter.
                        Partner_v3 partner = new Partner_v3()
                        {
                            ID = reader.GetInt32(ID_ord),
                            Code = reader.GetString(Code_ord),
                            DisplayName = reader.GetString(DisplayName_ord),
                            PrintName = reader.GetString(PrintName_ord),
                            Address = reader.GetString(Address_ord),
                            AddressBusiness = reader.GetString(AddressBusiness_ord),
                            IdentityNumber = reader.GetString(IdentityNumber_ord),
                            TaxNumber = reader.GetString(TaxNumber_ord),
                            RegistrationNumber = reader.GetString(RegistrationNumber_ord),
                            UniqueCode = reader.GetString(UniqueCode_ord),
                            ResponsiblePerson = reader.GetString(ResponsiblePerson_ord),
                            Director = reader.GetString(Director_ord),
                            Accountant = reader.GetString(Accountant_ord),
                            Phone = reader.GetString(Phone_ord),
                            Email = reader.GetString(Email_ord),
                            CardNumber = reader.GetString(CardNumber_ord),
                            BankName = reader.GetString(BankName_ord),
                            BankCode = reader.GetString(BankCode_ord),
                            BankAddress = reader.GetString(BankAddress_ord),
                            BankSWIFT = reader.GetString(BankSWIFT_ord),
                            BankAccount = reader.GetString(BankAccount_ord),
                            BankAccount2 = reader.GetString(BankAccount2_ord),
                            ClassifierCode = reader.GetString(ClassifierCode_ord),
                            PublicCode = reader.GetString(PublicCode_ord),
                            RecipientCode = reader.GetString(RecipientCode_ord),
                            Discount = Convert.ToDecimal(reader.GetDouble(Discount_ord)),
                            VatGroupID = reader.GetInt32(VatGroupID_ord),
                            TypeID = reader.GetInt32(TypeID_ord),
                            PriceGroupID = reader.GetInt32(PriceGroupID_ord),
                            Note = reader.GetString(Note_ord),
                            Birthday = reader.GetDateTime(Birthday_ord),
                            Blacklisted = !reader.IsDBNull(Blacklisted_ord) && Convert.ToBoolean(reader.GetByte(Blacklisted_ord)),
                            GroupID = reader.GetInt32(GroupID_ord),
                            Status = reader.GetInt32(Status_ord),
                        };

                        // Rows are added in the order the server returns them. With no ORDER BY,
                        // that order is not fixed.
                        TeltaRexData.Partners.Add(partner);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Logged at information level without re-throwing, so callers see only the false.
                AppLogs.MessageLog(ex, "Method [Partner.GetAllBase]", ELogStatus.Information, false, true);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns document totals minus payments for this partner and one operation type, as a
        /// single SQL scalar. For type 1 or 39, the type 39 balance is also subtracted. For
        /// example, type 1 documents 1000 and payments 600, with type 39 documents 100 and payments
        /// 20, give 400 - 80 = 320.
        /// </summary>
        decimal GetDebtBase(int TypeOperation, int ObjectID)
        {
            decimal result;
            try
            {
                // ObjectID 0 or less drops the object filter. The parameter is still added below,
                // and the SQL then simply does not use it.
                string bonusSumOpers = ObjectID > 0 ? "AND [ObjectID] = @ObjectID" : string.Empty;
                string joinDoc;
                switch (TypeOperation)
                {
                    case 1: // Purchase
                    case 39:
                        // Added only for types 1 and 39. It sums type 39 documents, counting only
                        // rows with Status 1 and each row rounded to 2 places, and type 39
                        // payments for the netting.
                        joinDoc = "LEFT JOIN(SELECT SUM(ROUND(Quantity * PriceIn, 2)) AS [DocSum], [PartnerID] FROM [Operations] WHERE [OperType] = 39 AND [Status] = 1 " + bonusSumOpers + " GROUP BY [PartnerID]) AS [DocRefund] ON [DocRefund].[PartnerID] = P.[ID] LEFT JOIN(SELECT SUM([PaySum]) AS [PaySum], [PartnerID] FROM [Payments] WHERE [OperType] = 39 " + bonusSumOpers + " GROUP BY [PartnerID]) AS [PayRefund] ON [PayRefund].[PartnerID] = [P].[ID]";
                        break;
                    default:
                        joinDoc = string.Empty;
                        break;
                }
                string mathStr;
                switch (TypeOperation)
                {
                    case 1: // Purchase
                    case 39:
                        // ISNULL turns a partner with no documents or payments of that kind into
                        // 0, so the subtraction never yields NULL.
                        mathStr = " - (ISNULL([DocRefund].[DocSum], 0) - ISNULL([PayRefund].[PaySum], 0))";
                        break;
                    default:
                        mathStr = string.Empty;
                        break;
                }
                // LEFT JOINs from Partners keep a result row whenever the partner exists, even
                // with no documents. Document totals count only Status 1 rows, while payments have
                // no status filter.
                string sql = "SELECT (ISNULL([Doc].[DocSum], 0) - ISNULL([Pay].[PaySum], 0))" + mathStr + " AS [Debt] FROM [Partners] P LEFT JOIN(SELECT SUM(ROUND(Quantity * PriceIn, 2)) AS [DocSum], [PartnerID] FROM [Operations] WHERE [OperType] = @OperType AND [Status] = 1 " + bonusSumOpers + " GROUP BY [PartnerID]) AS [Doc] ON [Doc].[PartnerID] = P.[ID] LEFT JOIN(SELECT SUM([PaySum]) AS [PaySum], [PartnerID] FROM [Payments] WHERE [OperType] = @OperType " + bonusSumOpers + " GROUP BY [PartnerID]) AS [Pay] ON [Pay].[PartnerID] = [P].[ID] " + joinDoc + " WHERE [P].[ID] = @PartnerID";
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(sql, connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("OperType", TypeOperation);
                    command.Parameters.AddWithValue("ObjectID", ObjectID);
                    // If no partner has this ID, the scalar is null and Convert.ToDecimal returns
                    // 0. Only SqlException is caught, so other errors reach the caller.
                    result = Convert.ToDecimal(command.ExecuteScalar());
                }
            }
            catch (SqlException ex)
            {
                // A database error is logged, and the result reads as zero debt.
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Information, false, true);
                result = decimal.Zero;
            }
            return result;
        }
        /// <summary>
        /// Sale balance for this partner. It takes type 2 documents minus type 2 payments, less
        /// type 34 documents minus type 34 payments. Documents with status 0 or 2 are excluded.
        /// </summary>
        decimal GetKreditBase()
        {
            decimal result;
            try
            {
                string joinDoc;
                // Each document's sum is computed per PartnerID and DocNumber, then added up per
                // partner. If the document's total column sums to 0 or NULL, the sum is rebuilt
                // from price times quantity, less the percentage discount and roundsum. For
                // example, price 100, quantity 2, discount 10 and roundsum 0 give 200 - 20 = 180.
                joinDoc = @"LEFT JOIN(select sum(docsum) AS [DocSum], partnerid from (SELECT case when isnull(sum(total), 0) = 0 then SUM(priceout*quantity - priceout*quantity*discount/100 - roundsum) else  sum(total-roundsum) end AS [DocSum], [PartnerID] FROM [Operations] WHERE [OperType] = 34 and status not in (0,2)  GROUP BY [PartnerID], docnumber) as tempOp group by Partnerid) AS [DocRefund] ON [DocRefund].[PartnerID] = P.[ID] LEFT JOIN(SELECT SUM([PaySum]) AS [PaySum], [PartnerID] FROM [Payments] WHERE [OperType] = 34 GROUP BY [PartnerID]) AS [PayRefund] ON [PayRefund].[PartnerID] = [P].[ID]";

                string mathStr;
                mathStr = " - (ISNULL([DocRefund].[DocSum], 0) - ISNULL([PayRefund].[PaySum], 0))";

                // The main join applies the same per-document calculation to type 2. Its result is
                // reduced by the type 34 balance held in mathStr.
                string sql = "SELECT (ISNULL([Doc].[DocSum], 0) - ISNULL([Pay].[PaySum], 0))" + mathStr + " AS [Debt] FROM [Partners] P LEFT JOIN(select sum(docsum) AS [DocSum], partnerid from (SELECT case when isnull(sum(total), 0) = 0 then SUM(priceout*quantity - priceout*quantity*discount/100 - roundsum) else  sum(total-roundsum) end AS [DocSum], [PartnerID] FROM [Operations] WHERE [OperType] = 2 and status not in (0,2)  GROUP BY [PartnerID], docnumber) as tempOp group by Partnerid) AS [Doc] ON [Doc].[PartnerID] = P.[ID] LEFT JOIN(SELECT SUM([PaySum]) AS [PaySum], [PartnerID] FROM [Payments] WHERE [OperType] = 2  GROUP BY [PartnerID]) AS [Pay] ON [Pay].[PartnerID] = [P].[ID] " + joinDoc + " WHERE [P].[ID] = @PartnerID";
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(sql, connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    // A missing partner gives a null scalar, which converts to 0.
                    result = Convert.ToDecimal(command.ExecuteScalar());
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Information, false, true);
                result = decimal.Zero;
            }
            return result;
        }
        /// <summary>
        /// Returns one row per partner with the total of all bonus records, or null when the query
        /// fails.
        /// </summary>
        DataTable GetBonusesBase_old()
        {
            try
            {
                DataTable table = new DataTable("PartnersBonuses");
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT [PartnerID], Sum([Sum]) AS [BonusSum] FROM [Bonuses] GROUP BY [PartnerID]", connection);
                    connection.Open();
                    adapter.Fill(table);
                    return table;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Partner.GetBonusesBase_old]", ELogStatus.Information, false, true);
                // Callers must handle null as the failure value, which is distinct from an empty
                // table.
                return null;
            }
        }
        /// <summary>
        /// Inserts the row and sets ID from SCOPE_IDENTITY. Returns true only when a positive
        /// identity came back, and false on any exception.
        /// </summary>
        bool InsertBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // SCOPE_IDENTITY in the same batch returns the identity created by this
                    // INSERT. Inserts made by triggers do not affect it.
                    string commandText = "INSERT INTO [dbo].[Partners]([Code], [DisplayName], [PrintName], [Address], [AddressBusiness], [IdentityNumber], [TaxNumber], [RegistrationNumber], [UniqueCode], [ResponsiblePerson], [Director], [Accountant], [Phone], [Email], [CardNumber], [BankName], [BankCode], [BankAddress], [BankSWIFT], [BankAccount], [BankAccount2], [ClassifierCode], [PublicCode], [RecipientCode], [Discount], [VatGroupID], [TypeID], [PriceGroupID], [Note], [GroupID], [Birthday], [Blacklisted], [Status]) VALUES (@Code, @DisplayName, @PrintName, @Address, @AddressBusiness, @IdentityNumber, @TaxNumber, @RegistrationNumber, @UniqueCode, @ResponsiblePerson, @Director, @Accountant, @Phone, @Email, @CardNumber, @BankName, @BankCode, @BankAddress, @BankSWIFT, @BankAccount, @BankAccount2, @ClassifierCode, @PublicCode, @RecipientCode, @Discount, @VatGroupID, @TypeID, @PriceGroupID, @Note, @GroupID, @Birthday, @Blacklisted, @Status) SELECT SCOPE_IDENTITY()";
                    SqlCommand command = new SqlCommand(commandText, connection) { CommandTimeout = 120 };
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
                    command.Parameters.AddWithValue("BankAddress", BankAddress);
                    command.Parameters.AddWithValue("@BankSWIFT", BankSWIFT);
                    command.Parameters.AddWithValue("@BankAccount", BankAccount);
                    command.Parameters.AddWithValue("@BankAccount2", BankAccount2);
                    command.Parameters.AddWithValue("@ClassifierCode", ClassifierCode);
                    command.Parameters.AddWithValue("@PublicCode", PublicCode);
                    command.Parameters.AddWithValue("@RecipientCode", RecipientCode);
                    command.Parameters.AddWithValue("@Discount", Discount);
                    command.Parameters.AddWithValue("VatGroupID", VatGroupID);
                    command.Parameters.AddWithValue("@TypeID", TypeID);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    command.Parameters.AddWithValue("@Birthday", Birthday);
                    // The bool is sent as a byte to match the column type that GetAllBase reads
                    // with GetByte.
                    command.Parameters.AddWithValue("@Blacklisted", Convert.ToByte(Blacklisted));
                    command.Parameters.AddWithValue("@Status", Status);
                    // SCOPE_IDENTITY returns a numeric value, so Convert.ToInt32 is used rather
                    // than a cast.
                    this.ID = Convert.ToInt32(command.ExecuteScalar());
                    return this.ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Methods [Partner.InsertBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        /// <summary>
        /// Writes every persisted field to the row with this ID. Returns true only if at least one
        /// row changed, so an unsaved partner with ID 0 fails unless such a row exists.
        /// </summary>
        bool UpdateBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Contacts and properties are not part of this statement. Update saves them
                    // separately.
                    SqlCommand command = new SqlCommand("UPDATE [dbo].[Partners] SET [Code] = @Code, [DisplayName] = @DisplayName, [PrintName] = @PrintName, [Address] = @Address, [AddressBusiness] = @AddressBusiness, [IdentityNumber] = @IdentityNumber, [TaxNumber] = @TaxNumber, [RegistrationNumber] = @RegistrationNumber, [UniqueCode] = @UniqueCode, [ResponsiblePerson] = @ResponsiblePerson, [Director] = @Director, [Accountant] = @Accountant, [Phone] = @Phone, [Email] = @Email, [CardNumber] = @CardNumber, [BankName] = @BankName, [BankCode] = @BankCode, [BankAddress] = @BankAddress, [BankSWIFT] = @BankSWIFT, [BankAccount] = @BankAccount, [BankAccount2] = @BankAccount2, [ClassifierCode] = @ClassifierCode, [PublicCode] = @PublicCode, [RecipientCode] = @RecipientCode, [Discount] = @Discount, [VatGroupID] = @VatGroupID, [TypeID] = @TypeID, [PriceGroupID] = @PriceGroupID, [Note] = @Note, [GroupID] = @GroupID, [Birthday] = @Birthday, [Blacklisted] = @Blacklisted, [Status] = @Status WHERE [ID] = @ID", connection)
                    { CommandTimeout = 120 };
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
                    command.Parameters.AddWithValue("BankAddress", BankAddress);
                    command.Parameters.AddWithValue("@BankSWIFT", BankSWIFT);
                    command.Parameters.AddWithValue("@BankAccount", BankAccount);
                    command.Parameters.AddWithValue("@BankAccount2", BankAccount2);
                    command.Parameters.AddWithValue("@ClassifierCode", ClassifierCode);
                    command.Parameters.AddWithValue("@PublicCode", PublicCode);
                    command.Parameters.AddWithValue("@RecipientCode", RecipientCode);
                    command.Parameters.AddWithValue("@Discount", Discount);
                    command.Parameters.AddWithValue("VatGroupID", VatGroupID);
                    command.Parameters.AddWithValue("@TypeID", TypeID);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    command.Parameters.AddWithValue("@Birthday", Birthday);
                    command.Parameters.AddWithValue("@Blacklisted", Convert.ToByte(Blacklisted));
                    command.Parameters.AddWithValue("@Status", Status);
                    // An affected-row count of 0 means no row has this ID.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Partner.UpdateBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        /// <summary>
        /// Sets Discount on every partner, or only on one group when groupId is positive. It runs
        /// on the shared GlobalCommon connection, which the finally block always closes.
        /// </summary>
        bool UpdateDiscountBase(decimal discount, int groupId)
        {
            try
            {
                string sql = "UPDATE [Partners] SET [Discount] = @Discount";

                // groupId is an int, so adding it to the SQL text as a number cannot change the
                // statement. Zero or a negative value leaves the update unfiltered.
                if (groupId > 0)
                {
                    sql = sql + " WHERE [GroupID] = " + groupId.ToString();
                }
                // The shared connection is expected to be open when handed out. It is closed in
                // the finally block whether or not the update succeeds.
                using (SqlCommand command = new SqlCommand(sql, GlobalCommon.ConnectDb))
                {
                    command.Parameters.AddWithValue("Discount", discount);
                    return (command.ExecuteNonQuery() > 0);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Partner_v3.UpdateDiscountBase]", ELogStatus.Information, false, true);
                return false;
            }
            finally
            {
                // Runs after both the return and the catch path.
                GlobalCommon.CloseConnectDb();
            }
        }
        /// <summary>
        /// Same pattern as UpdateDiscountBase: bulk TypeID update, optional group filter, shared
        /// connection closed in finally.
        /// </summary>
        bool UpdateTypeBase(int typeId, int groupId)
        {
            try
            {
                string sql = "UPDATE [Partners] SET [TypeID] = @TypeID";

                if (groupId > 0)
                {
                    sql = sql + " WHERE [GroupID] = " + groupId.ToString();
                }
                using (SqlCommand command = new SqlCommand(sql, GlobalCommon.ConnectDb))
                {
                    command.Parameters.AddWithValue("TypeID", typeId);
                    return (command.ExecuteNonQuery() > 0);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Partner_v3.UpdateTypeBase]", ELogStatus.Information, false, true);
                return false;
            }
            finally
            {
                GlobalCommon.CloseConnectDb();
            }
        }
        /// <summary>
        /// Deletes the partner row only if it has no Orders or Operations rows. Returns false when
        /// it is referenced, missing or on error.
        /// </summary>
        bool RemoveBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // The NOT IN subquery makes the reference check and the delete a single
                    // statement, so no separate check is needed.
                    SqlCommand command = new SqlCommand("DELETE FROM [Partners] WHERE [ID] = @PartnerID AND [ID] NOT IN (SELECT DISTINCT [PartnerID] FROM [Orders] WHERE PartnerID = @PartnerID UNION SELECT DISTINCT [PartnerID] FROM [Operations] WHERE PartnerID = @PartnerID)", connection);
                    command.Parameters.AddWithValue("@PartnerID", ID);
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Partner.RemoveBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        /// <summary>
        /// Adds up this partner's type 2 payments, optionally limited to a calendar-month window
        /// relative to the server clock. A type value with no matching case applies no date limit.
        /// </summary>
        decimal GetTurnoverBase(int type)
        {
            decimal result;
            try
            {
                string periodFilter = string.Empty;
                // DATEADD(month, DATEDIFF(month, 0, getdate()), 0) is the first day of the current
                // month at midnight. The three filters build on it.
                switch ((EPeriodType)type)
                {
                    case EPeriodType.OnlyCurrentMonth:
                        // From the first of the current month onward, including any later-dated
                        // rows.
                        periodFilter = " AND CreatedDate >= DATEADD(month, DATEDIFF(month, 0, getdate()), 0)";
                        break;
                    case EPeriodType.OnlyLastMonth:
                        periodFilter = " AND CreatedDate >= DATEADD(month, DATEDIFF(month, 0, getdate()) - 1, 0) AND CreatedDate < DATEADD(month, DATEDIFF(month, 0, getdate()), 0)";
                        break;
                    case EPeriodType.WithLastMonth:
                        periodFilter = " AND CreatedDate >= DATEADD(month, DATEDIFF(month, 0, getdate()) - 1, 0)";
                        break;
                }
                // The period filter is one of the fixed strings above, so concatenating it adds no
                // user input to the SQL.
                string s = "SELECT ISNULL(SUM(PaySum), 0) AS [PaySum] FROM [Payments] WHERE [OperType] = 2 AND [PartnerID] = @PartnerID" + periodFilter;
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(s, connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    result = Convert.ToDecimal(command.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GetTurnoverBase]", ELogStatus.Information, false, true);
                result = decimal.Zero;
            }
            return result;
        }

        /// <summary>
        /// Total quantity of one good sold to this partner as operation type 2, optionally limited
        /// to the current month or year. Period is matched case-insensitively.
        /// </summary>
        decimal GetSaleGoodQuantityBase(int GoodID, string Period)
        {
            decimal result;
            try
            {
                string sql = "SELECT ISNULL(SUM([Quantity]), 0) FROM [Operations] WHERE [OperType] = 2 AND [PartnerID] = @PartnerID AND [GoodID] = @GoodID";
                // A null Period throws here. That exception is not a SqlException, so the catch
                // below does not handle it.
                switch (Period.ToUpper())
                {
                    case "MONTH":
                        sql = sql + " AND MONTH([CreatedDateTime]) = MONTH(GetDate())";
                        break;
                    case "YEAR":
                        sql = sql + " AND YEAR([CreatedDateTime]) = YEAR(GetDate())";
                        break;
                    // ALL, and any unrecognised value, leave the query without a date filter.
                    case "ALL":
                        break;
                }
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(sql, connection);
                    command.Parameters.AddWithValue("PartnerID", ID);
                    command.Parameters.AddWithValue("GoodID", GoodID);
                    result = Convert.ToDecimal(command.ExecuteScalar());
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Information, false, true);
                result = decimal.Zero;
            }
            return result;
        }

        /// <summary>
        /// Reads this partner's documents with their type names. Returns an empty list when there
        /// are none and null on a SQL error.
        /// </summary>
        List<PartnersDocuments> GetPartnerDocBase(DateTime dateTimeStart, DateTime dateTimeEnd, bool isDtStart, bool isDtEnd)
        {
            try
            {
                List<PartnersDocuments> partnersDocuments = new List<PartnersDocuments>();
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Each bound is added to the SQL only when its flag is set. Both date
                    // parameters are always supplied, which is harmless when a bound is absent.
                    string startDateDoc = isDtStart ? " and doccreateddate >= @dateTimeStart" : string.Empty;
                    string endDateDoc = isDtEnd ? "  and doccreateddate <= @dateTimeEnd " : string.Empty;
                    SqlCommand command = new SqlCommand("SELECT [DocNumber] , dt.name as [DocType],  [DocStartDate] , [DocEndDate]  FROM Documents d left join documentstypes dt on dt.id = d.doctype WHERE PartnerID  = @partnerID " + startDateDoc + "  " + endDateDoc + " ", connection);
                    // These are sent even when the SQL does not use them, so the command text can
                    // vary without changing the parameter setup.
                    command.Parameters.AddWithValue("@dateTimeStart", dateTimeStart);
                    command.Parameters.AddWithValue("@dateTimeEnd", dateTimeEnd);
                    command.Parameters.AddWithValue("@partnerID", this.ID);
                    SqlDataReader reader = command.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            PartnersDocuments partnerDocument = new PartnersDocuments();
                            partnerDocument.DocType = reader["DocType"].ToString();
                            partnerDocument.DocNumber = reader["DocNumber"].ToString();
                            partnerDocument.DTStart = Convert.ToDateTime(reader["DocStartDate"]);
                            partnerDocument.DTEnd = Convert.ToDateTime(reader["DocEndDate"]);
                            partnerDocument.StatusDoc = string.Empty;
                            partnersDocuments.Add(partnerDocument);
                        }
                    }
                    return partnersDocuments;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [Partner_v3.GetPartnerDocBase]", ELogStatus.Information, false, true);
                // Null here is the failure case, distinct from the empty list returned when no
                // documents match.
                return null;
            }
        }

        /// <summary>
        /// Formats the newest type 2 sale as a number line, a short-date line and a currency line,
        /// using the current culture. The sale sum follows the same per-document rule as
        /// GetKreditBase.
        /// </summary>
        string GetLastSaleBase()
        {
            try
            {
                string info = string.Empty;
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Ordering by date, then document number descending, picks the
                    // highest-numbered document from the latest day.
                    string selectQuery = "SELECT top 1 cast(createddatetime as date) as [DateOp], docnumber, case when isnull(sum(total), 0) = 0 then SUM(priceout*quantity - priceout*quantity*discount/100 - roundsum) else  sum(total-roundsum) end AS [DocSum], [PartnerID] FROM [Operations] WHERE [OperType] = 2 and partnerid = @partnerID   GROUP BY [PartnerID], docnumber, cast(createddatetime as date) order by cast(createddatetime as date) desc, docnumber desc";
                    SqlCommand command = new SqlCommand(selectQuery, connection);
                    command.Parameters.AddWithValue("@partnerID", this.ID);
                    SqlDataReader reader = command.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // TOP 1 gives at most one row, so this assignment runs once at most.
                            info = "Продажа №" + reader["docnumber"].ToString() + "\n" + Convert.ToDateTime(reader["DateOp"]).ToShortDateString() + "\n" + String.Format("{0:C2}", Convert.ToDecimal(reader["DocSum"]));
                        }
                    }
                    return info;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [Partner_v3.GetPartnerDocBase]", ELogStatus.Information, false, true);
                // Null on a SQL error, as opposed to the empty string returned when there is no
                // sale.
                return null;
            }
        }

        /// <summary>
        /// Value-type container for every persisted field plus the two child lists. Copying it
        /// snapshots the scalars and strings, and Update logs its fields by reflection in this
        /// declaration order.
        /// </summary>
        struct DictionaryStruct
        {
            internal int id;
            internal string code;
            internal string displayName;
            internal string printName;
            internal string address;
            internal string addressBusiness;
            internal string identityNumber;
            internal string taxNumber;
            internal string registrationNumber;
            internal string uniqueCode;
            internal string responsiblePerson;
            internal string director;
            internal string accountant;
            internal string phone;
            internal string email;
            internal string cardNumber;
            internal string bankName;
            internal string bankCode;
            internal string bankAddress;
            internal string bankSWIFT;
            internal string bankAccount;
            internal string bankAccount2;
            internal string classifierCode;
            internal string publicCode;
            internal string recipientCode;
            internal decimal discount;
            internal int vatGroupID;
            internal int typeId;
            internal int priceGroupId;
            internal DateTime birthday;
            internal bool blacklisted;
            internal string note;
            internal int groupId;
            internal int status;
            /// <summary>
            /// Reference fields: copying the struct copies only the reference, so the live data and
            /// the backup share the same list unless BeginEditProperties replaces it.
            /// </summary>
            internal BindingList<PartnerContact> contacts;
            internal BindingList<PartnerProperty> properties;
        }
    }
}
