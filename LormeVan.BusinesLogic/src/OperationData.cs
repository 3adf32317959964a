using System;
using System.Data;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Shared state of the current sale: lookup lists, the active order and table, totals, and
    /// events that pass changes on to other screens. SetDefaultValue and SetDefaultValueInShop each
    /// reset only their own listed fields between documents.
    /// </summary>
    public partial class OperationData
    {
        #region "Объявление событий"

        /// <summary>
        /// Делегат для события - ошибка выполнения операции.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OperationDataHandler(object sender, OperationEventArgs e);

        /// <summary>
        /// Событие загрузки операции.
        /// </summary>
        public event OperationDataHandler ChangeResponse;

        /// <summary>
        /// Событие изменение данных об остаке по операции.
        /// </summary>
        public event OperationDataHandler ChangeRestSum;

        /// <summary>
        /// Событие изменение данных об полной сумме по операции.
        /// </summary>
        public event OperationDataHandler ChangeTotalSum;

        /// <summary>
        /// Событие изменение данных об специальном штрихкоде.
        /// </summary>
        public event OperationDataHandler ChangeSpecialImage;

        #endregion

        /// <summary>
        /// содержит информацию об позициях продажи-возврата документа. (Таблицы DataSet: 1 - Операция, 2 - Позиции, 3 - Структура документа).
        /// </summary>
        public DataSet dsDetails;

        /// <summary>
        /// адрес доставки.
        /// 
        /// Используется при доставке продуктов.
        /// </summary>
        public string ClientAddress { get; set; } = string.Empty;

        /// <summary>
        /// примечание.
        /// </summary>
        public string Note { get; set; } = string.Empty;

        /// <summary>
        ///  не печатать товары в чеке, печатать только наименование операции.
        ///  присвоить = true - нельзя, при условии не возможности перестроить анализ операции без печати того, что на самом деле в чеке. 
        /// </summary>
        public bool IsNotPrintGood = false;

        /// <summary>
        /// имя пользователя системы.
        /// </summary>
        public string UserDisplayName { get; set; }
          
        /// <summary>
        /// количество товаров в реестре.
        /// нужно для вывода информации на странице настроек программы.
        /// </summary>
        public int CountGood { get; set; }

        /// <summary>
        /// количество созданных групп.
        /// нужно для вывода информации на странице настроек программы.
        /// </summary>
        public int CountGroup { get; set; }

        /// <summary>
        /// дата последнего прихода.
        /// нужно для вывода информации на странице настроек программы.
        /// </summary>
        public DateTime LastDateIn { get; set; }

        /// <summary>
        /// номер последнего документа продажи-возврата.
        /// </summary>
        public int CurrentDoc { get; set; }

        /// <summary>
        /// примечание к документу.
        /// </summary>
        public string DocInNote { get; set; } = string.Empty;

        /// <summary>
        /// дата последнего документа.
        /// </summary>
        public DateTime DocInDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Номер чека возврата.
        /// </summary>
        public string ReceiptNumberRefund { get; set; } = string.Empty;

        /// <summary>
        /// дата платежа по возврату.
        /// </summary>
        public DateTime PayDate { get; set; } = DateTime.Now;

        /// <summary>
        /// сумма остатка.
        /// </summary>
        public decimal RestSum { get; private set; }        

        /// <summary>
        /// полная сумма по операции.
        /// </summary>
        public decimal TotalSum { get; private set; }

        /// <summary>
        /// Путь к файлу для пропуска услуги.
        /// </summary>
        public string FilePath { get; set; } = string.Empty;

        /// <summary>
        /// контрагент.
        /// </summary>
        public Partner_v3 Partner { get; set; }
        
        /// <summary>
        /// структурная единица.
        /// </summary>
        public Organization_v2 Organization { get; set; }

        /// <summary>
        /// склад отгрузки товара.
        /// </summary>
        public Object_v3 Object { get; set; }

        /// <summary>
        /// склад перемещения товара.
        /// </summary>
        public Object_v3 ObjectTransfer { get; set; }

        /// <summary>
        /// сотрудник.
        /// </summary>
        public User_v2 Employee { get; set; }

        /// <summary>
        /// ID сотрудника.
        /// </summary>
        public int EmployeeID { get; set; }

        private BindingSource bsTables;
        /// <summary>
        /// коллекция столов объекта.
        /// </summary>
        public BindingSource BsTables
        {
            get
            {
                // Loads the tables of Object on first read only, so Object must be set by then.
                // Later changes to Object do not reload them until a new source is assigned.
                if (bsTables == null)
                {
                    bsTables = new BindingSource()
                    {
                        DataSource = Table.GetTables(Object.ID)
                    };

                }
                return bsTables;
            }
            set
            {
                bsTables = value;
            }
        }

        /// <summary>
        /// Стол.
        /// </summary>
        public Table Table { get; set; }

        /// <summary>
        /// Заказ.
        /// </summary>
        public Order Order { get; set; }

        /// <summary>
        /// файл содержащий информацию об позициях документа. (для более быстрого перемещения документов между программами).
        /// </summary>
        public byte[] FileData { get; set; }

        /// <summary>
        /// тип операции первичного документа.
        /// </summary>
        public int BaseOperType { get; set; }

        /// <summary>
        /// A typed view of TypeOperation. Any int converts, even values with no named member in the
        /// enum.
        /// </summary>
        public ECodeOperationType OperType => (ECodeOperationType)this.TypeOperation;

        /// <summary>
        /// тип операции.
        /// </summary>
        public int TypeOperation { get; set; }

        /// <summary>
        /// номер первичного документа.
        /// </summary>
        public int BaseDocNumber { get; set; }
        
        /// <summary>
        /// ID группы цен.
        /// </summary>
        public int PriceGroupID { get; set; }
        
        /// <summary>
        /// Дата документа продажи-возврата.
        /// </summary>
        public DateTime CurrentDocDate { get; set; }

        /// <summary>
        /// выбранный тип оплаты.
        /// </summary>
        public int SelectedPayType { get; set; }            

        /// <summary>
        /// выбранная система налогообложения.
        /// </summary>
        public int SelectedTaxSystem { get; set; }

        /// <summary>
        /// Номер производства
        /// </summary>
        public int DocProduction { get; set; }

        /// <summary>
        /// Печатать в фискальный регистратор или на обычном принтере.
        /// </summary>
        public bool IsNotFiscalPrint { get; set; }

        /// <summary>
        /// имя машины клиента.
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        /// Автономный режим кассы.
        /// </summary>
        public bool IsOfflinePOS { get; set; }

        /// <summary>
        /// текущий список действительных групп.
        /// </summary>
        public string CurrentGoodsGroups { get; set; } = string.Empty;

        /// <summary>
        /// уникальный номер приложения.
        /// </summary>
        public string GUID { get; set; } = string.Empty;

        /// <summary>
        /// платежи с сумм.
        /// </summary>
        public DataTable dtPayClientSum;

        /// <summary>
        /// Валюта.
        /// </summary>
        public Currency Currency { get; set; }

        /// <summary>
        /// таблица цен товаров.
        /// 
        ///  0 - PriceOut,
        ///  1 - DiscountMargin,
        ///  2 - Discount,
        ///  3 - ExpirationDate,
        ///  4 - CurrencyID,
        ///  5 - CurrencyName,
        ///  6 - CurrencyValue,
        ///  7 - Rows
        /// </summary>
        public BindingSource bsGoodsPrices;

        /// <summary>
        /// свойства всех товаров.
        /// 
        ///  0 - IsWeight,
        ///  1 - MinUnitPremark,
        ///  2 - MaxUnitPremark
        /// </summary>
        public BindingSource bsGoodProperty;

        /// <summary>
        /// коллекция товаров.
        /// </summary>
        public BindingSource bsGoods;

        /// <summary>
        /// коллекция штрихкодов товаров.
        /// </summary>
        public BindingSource bsGoodsBarcodes;

        /// <summary>
        /// данные склада.
        /// </summary>
        public BindingSource bsStore;

        /// <summary>
        /// bsGoods and bsGoodsBarcodes are not created here and stay null until assigned.
        /// </summary>
        public OperationData()
        {
            bsGoodsPrices = new BindingSource();
            bsGoodProperty = new BindingSource();
                        
            bsStore = new BindingSource();
            dtPayClientSum = new DataTable();
        }

        public void SetDefaultValue()
        {
            Partner = null;
            CurrentDoc = 0;
            EmployeeID = 0;
            ObjectTransfer = null;
            ClientAddress = string.Empty;
            IsNotPrintGood = false;
            UserDisplayName = string.Empty;
            DocProduction = 0;
            SelectedPayType = 0;
            SelectedTaxSystem = 0;
        }

        public void SetDefaultValueInShop()
        {
            EmployeeID = 0;
            Note = string.Empty;
            // Leaves each new shop document with operation type 2.
            TypeOperation = 2;
            ReceiptNumberRefund = string.Empty;
            ClientAddress = string.Empty;
            DocProduction = 0;
            SelectedPayType = 0;
            SelectedTaxSystem = 0;
            IsNotFiscalPrint = false;
		}

        #region "Вспомогательные методы"

        /// <summary>
        /// передаёт информацию в приложения.
        /// </summary>
        /// <param name="restSum"></param>
        public void Rest(decimal restSum)
        {
            RestSum = restSum;

            if (ChangeRestSum != null)
                ChangeRestSum(this, new OperationEventArgs(restSum));
        }

        /// <summary>
        /// передаёт информацию об полной сумме по операции в другие приложения.
        /// </summary>
        /// <param name="totalSum"></param>
        public void Total(decimal totalSum)
        {
            TotalSum = totalSum;

            if (ChangeTotalSum != null)
                ChangeTotalSum(this, new OperationEventArgs(totalSum));
        }

        /// <summary>
        /// передаёт информацию о специальном штрихкоде.
        /// </summary>
        /// <param name="image"></param>
        public void SetImage(System.Drawing.Bitmap image)
        {
            SpecialImage = image;

            if (ChangeSpecialImage != null)
                ChangeSpecialImage(this, new OperationEventArgs(image));
        }

        /// <summary>
        /// передаёт информацию об долговых операциях в другие приложения.
        /// </summary>
        /// <param name="response"></param>
        public void SetResponse(string response)
        {
            Response = response;

            if (ChangeResponse != null)
                ChangeResponse(this, new OperationEventArgs(response, 0));
        }

        /// <summary>
        /// Lets a subscriber answer through OperationEventArgs.IsResult. With no subscriber the
        /// result is whatever the args start with. Unlike the other overload, Response is not
        /// stored.
        /// </summary>
        public bool SetResponse(string response, int responseCode)
        {
            OperationEventArgs e = new OperationEventArgs(response, responseCode);

            if (ChangeResponse != null)
                ChangeResponse(this, e);

            return e.IsResult;
        }

        private string response;
        /// <summary>
        /// данные об долговой операции.
        /// </summary>
        public string Response
        {
            get
            {
                return response;
            }
            private set
            {
                response = value;
            }
        }

        private System.Drawing.Bitmap specialImage;
        /// <summary>
        /// специальный штрихкод.
        /// </summary>
        public System.Drawing.Bitmap SpecialImage
        {
            get { return specialImage; }
            private set { specialImage = value; }
        }
        #endregion
    }
}
