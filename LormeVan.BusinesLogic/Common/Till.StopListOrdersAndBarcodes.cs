using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public partial class OperationData
    {
        /// <summary>
        /// Стоп-лист товаров объекта (GoodStopList.GetStopList)
        /// </summary>
        public List<GoodStopList> stopList = new List<GoodStopList>();

        /// <summary>
        /// Покупатель по умолчанию (настройка DefaultClient)
        /// </summary>
        public Partner_v3 defaultPartner;

        /// <summary>
        /// Открытая группа товаров на фронте
        /// </summary>
        public int ActiveGoodGroup { get; set; }

        /// <summary>
        /// Открыта группа "Избранное"
        /// </summary>
        public bool IsFavouritesGroup { get; set; }

        /// <summary>
        /// Разрешено добавлять ранее использованную марку
        /// </summary>
        public bool ApplyAddUsedMarkAccess { get; set; }

        /// <summary>
        /// Ранее использованная марка не добавлена
        /// </summary>
        public bool UsedMarkRejected { get; set; }

        /// <summary>
        /// Установить открытую группу товаров
        /// </summary>
        public void SetActiveGroup(int groupID, bool isFavourites)
        {
            ActiveGoodGroup = groupID;
            IsFavouritesGroup = isFavourites;
        }

        /// <summary>
        /// Сбросить сдачу
        /// </summary>
        public void Rest() => Rest(decimal.Zero);
    }

    public partial class Order
    {
        /// <summary>
        /// Статус заказа изменён (UpdateStatusOrder)
        /// </summary>
        public event EventHandler<OrderEventArgs> ChangeStatus;

        /// <summary>
        /// Позиции заказа для кухни
        /// </summary>
        public TeltaRexBindingList<OrderDetails> CookDetails { get; set; }

        /// <summary>
        /// Начало услуги (игры)
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// Окончание услуги (игры)
        /// </summary>
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// Заказы торговой точки с указанными статусами (через запятую)
        /// </summary>
        public static List<Order> GetOrders(OperationData opData, string statuses, bool isDisplayOrders)
        {
            new Order().GetOrdersBase(opData, out List<Order> orders, isDisplayOrders);
            var statusList = statuses.Split(',');
            orders = orders.Where(o => statusList.Contains(o.Status.ToString())).ToList();
            foreach (Order item in orders)
                item.Table = item.Table.GetTable(opData.BsTables);
            return orders;
        }

        /// <summary>
        /// Заказы-игры торговой точки
        /// </summary>
        public static List<Order> GetGameOrders(OperationData opData)
        {
            new Order().GetOrdersBase(opData, out List<Order> orders, false);
            foreach (Order item in orders)
                item.Table = item.Table.GetTable(opData.BsTables);
            return orders;
        }

        /// <summary>
        /// Записать статус заказа status и сообщить о смене (ChangeStatus)
        /// </summary>
        /// <param name="option">Второй аргумент вызова (касса передаёт -1); что он задаёт, в коде не видно, здесь не используется.</param>
        public bool UpdateStatusOrder(int status, int option)
        {
            var before = (EOrderStatus)Status;
            Status = status;
            if (!UpdateStatusOrderBase())
                return false;
            ChangeStatus?.Invoke(this, new OrderEventArgs(before, (EOrderStatus)status));
            return true;
        }

        /// <summary>
        /// Записать заказ (статус)
        /// </summary>
        public bool Update() => UpdateStatusOrder(Status, -1);
    }

    public partial class DictionaryGroups
    {
        /// <summary>0 - открытая группа, 1 - её подгруппы (порядок кнопок)</summary>
        public int Parent { get; set; }

        /// <summary>Цвет кнопки группы ([GoodsGroups].[Color])</summary>
        public int Color { get; set; }

        /// <summary>Цвет шрифта кнопки группы ([GoodsGroups].[FontColor])</summary>
        public int FontColor { get; set; }

        /// <summary>Шрифт кнопки группы ([GoodsGroups].[Font])</summary>
        public string Font { get; set; } = string.Empty;

        /// <summary>Шрифт кнопки не задан</summary>
        public bool IsFontDefault => string.IsNullOrWhiteSpace(Font);

        /// <summary>Картинка группы ([GoodsGroups].[ImageData])</summary>
        public object ImageData { get; set; } = DBNull.Value;

        /// <summary>Товары группы ищутся на фронте</summary>
        public bool IsSearchFront { get; set; } = true;

        /// <summary>
        /// Группы товаров меню
        /// </summary>
        public static bool GetAll(ref List<DictionaryGroups> groups, int menuID, bool isFront)
        {
            groups = GetGroupsList(ECodeDataType.Goods, menuID);
            if (groups == null)
            {
                groups = new List<DictionaryGroups>();
                return false;
            }
            return true;
        }
    }

    public partial class Good_v3
    {
        /// <summary>Текст кнопки товара на фронте</summary>
        public string ButtonText => PrintName;
    }

    public partial class Currency
    {
        /// <summary>
        /// Загрузить валюты в TeltaRexData.Currencies
        /// </summary>
        public static bool GetCurrencies()
        {
            var ds = new DataSet();
            bool result = GetCurrencies(ds);
            TeltaRexData.Currencies = ds.Tables[TableName];
            return result;
        }

        /// <summary>
        /// Валюта из TeltaRexData.Currencies
        /// </summary>
        public static Currency FindCurrency(int currencyID) => FindCurrency(new BindingSource { DataSource = TeltaRexData.Currencies }, currencyID);
    }

    public sealed partial class TeltaRexData
    {
        /// <summary>Валюты (Currency.GetCurrencies)</summary>
        public static DataTable Currencies { get; set; } = new DataTable();
    }

    public partial class Partner_v2
    {
        /// <summary>
        /// Покупатель справочника TeltaRexData.Partners с тем же ID
        /// </summary>
        public static implicit operator Partner_v3(Partner_v2 partner) => partner == null ? null : TeltaRexData.Partners.FirstOrDefault(p => p.ID == partner.ID);

        /// <summary>
        /// Покупатель справочника в модели заказа, строки операции и шаблона печати (драйверы читают его через Dictionarу):
        /// ID, наименования, реквизиты, контакты, карта и бонусы
        /// </summary>
        public static implicit operator Partner_v2(Partner_v3 partner) => partner == null ? null : new Partner_v2
        {
            ID = partner.ID, DisplayName = partner.DisplayName, PrintName = partner.PrintName, IdentityNumber = partner.IdentityNumber,
            TaxNumber = partner.TaxNumber, Address = partner.Address, Phone = partner.Phone,
            CardNumber = partner.CardNumber, Bonuses = partner.Bonuses, BonusesAfter = partner.BonusesAfter
        };
    }

    public static partial class GlobalCommon
    {
        /// <summary>
        /// Добавление товара в чек кассы (система лояльности)
        /// </summary>
        public delegate void AddProductHandler(int productId, decimal quantity, decimal price);

        public static AddProductHandler addProductHandler = null;

        /// <summary>
        /// Хранится один обработчик; повторная регистрация заменяет прежний.
        /// </summary>
        public static void RegisterHandler(AddProductHandler addProductHandler)
        {
            GlobalCommon.addProductHandler = addProductHandler;
        }
    }

    static public partial class CurrentSettings_v2
    {
        /// <summary>
        /// Новые сообщения фронта (кнопка уведомлений)
        /// </summary>
        static public List<object> NewMessages { get; set; } = new List<object>();
    }

    public static partial class GeneratedBarcode
    {
        /// <summary>
        /// ШК абонемента: 5 знаков (префикс 2 + код объекта 3), номер документа 7 знаков и контрольная цифра,
        /// как его читает Subscription.Find (знаки 5-11 - номер документа)
        /// </summary>
        public static string GetSubscription(int docNumber, string objectCode)
        {
            int.TryParse(objectCode, out int code);
            string barcode = string.Format("{0:d2}{1:d3}{2:d7}", CurrentSettings_v2.PrefixBarcode, code % 1000, docNumber);
            return barcode + CalculateCheckSumDigit(barcode);
        }
    }

    public static partial class Excises
    {
        /// <summary>
        /// Вскрытые (статус 1) марки товара на объекте с остатком
        /// </summary>
        public static bool GetMarks(int goodID, int objectID, out List<ItemMark> marks)
        {
            marks = new List<ItemMark>();
            try
            {
                using (var con = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    var command = new System.Data.SqlClient.SqlCommand("SELECT [Excise], [Quantity] FROM [dbo].[EGAISExcise] WHERE [GoodID] = @GoodID AND [ObjectID] = @ObjectID AND [Status] = 1", con);
                    command.Parameters.AddWithValue("@GoodID", goodID);
                    command.Parameters.AddWithValue("@ObjectID", objectID);
                    con.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            marks.Add(new ItemMark { GoodID = goodID, Value = reader["Excise"].ToString(), Quantity = Convert.ToDecimal(reader["Quantity"]) });
                    }
                }
                return true;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [GetMarks]");
                return false;
            }
        }
    }
}

namespace LormeVan.BusinesLogic.API
{
    public partial class BarcodeService
    {
        /// <summary>
        /// Найденные наименования
        /// </summary>
        public List<BarcodeService> Items { get; private set; } = new List<BarcodeService>();

        /// <summary>
        /// Товар маркируется
        /// </summary>
        public bool IsMarked { get; private set; }

        /// <summary>
        /// Код товара в национальном каталоге
        /// </summary>
        public string Ntin { get; private set; }

        public static System.Threading.Tasks.Task<BarcodeService> GetAsync(string barcode) => System.Threading.Tasks.Task.Run(() => Get(barcode));
    }
}
