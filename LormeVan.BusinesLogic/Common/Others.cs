using System.Collections.Generic;
using System.Data;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Пункт меню программы для настройки прав пользователей
    /// </summary>
    public class MenuGUI
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public bool IsVisible { get; set; }

        public List<MenuGUI> Items { get; set; } = new List<MenuGUI>();
    }

    /// <summary>
    /// Элемент списка: значение и имя
    /// </summary>
    public partial class ItemType
    {
        public string Value { get; set; }

        public string Name { get; set; }

        public override string ToString() => Name ?? Value;
    }

    /// <summary>
    /// Общий набор данных приложения (CurrentSettings_v2.dsGlobalData)
    /// </summary>
    public class dsGlobalData : DataSet
    {
        public dsGlobalData()
        {
            DataSetName = nameof(dsGlobalData);

            DataTable configuration = Tables.Add("Configuration");
            configuration.Columns.Add("ID", typeof(int));
            configuration.Columns.Add("KeyName", typeof(string));
            configuration.Columns.Add("KeyValue", typeof(string));
            configuration.Columns.Add("UserID", typeof(int));
            configuration.Columns.Add("AppName", typeof(string));

            DataTable hotKeys = Tables.Add("HotKeys");
            hotKeys.Columns.Add("ID", typeof(int));
            hotKeys.Columns.Add("Action", typeof(string));
            hotKeys.Columns.Add("ActionName", typeof(string));
            hotKeys.Columns.Add("Value", typeof(string));

            // The goods catalogue lists the sites from here before the sites catalogue has loaded them (Object_v2.GetObjects).
            DataTable objects = Tables.Add(ECodeDataType.Objects.ToString());
            objects.Columns.Add("ID", typeof(int));
            objects.Columns.Add("DisplayName", typeof(string));
            objects.Columns.Add("Status", typeof(int));

            // The partners and the goods, which a catalogue opened to choose one (FDictionary, TypeChange 5) loads when this table is empty.
            Tables.Add(ECodeDataType.Partners.ToString());
            Tables.Add(ECodeDataType.Goods.ToString());
            // The organizations, which their catalogue (Organization_v2.GetOrganizations) clears and refills.
            Tables.Add(ECodeDataType.Organizations.ToString());

            // The price rules (MethodsPricesRulesDB.GetRecords) are cleared and refilled in place.
            Tables.Add("PricesRules");

            DataTable settingApp = Tables.Add(ECodeDataType.Type_SettingApp.ToString());
            settingApp.Columns.Add("ID", typeof(int));
            settingApp.Columns.Add("Name", typeof(string));
        }
    }

    /// <summary>
    /// Статус заказа ([Orders].[Status]); 5 - оплачен (настройка StatusOrderAfterPay)
    /// </summary>
    public enum EOrderStatus
    {
        New = 1,
        Cooking = 2,
        Cooked = 3,
        Delivery = 4,
        Paid = 5,
        Closed = 6,
        Cancel = 7,
        /// <summary>счёт по доставке выставлен (FShopStatic)</summary>
        BillDelivery = 8,
        /// <summary>доставка оплачена (FShopStatic)</summary>
        PaidDelivery = 9,
        /// <summary>заказ отложен (FShopStatic)</summary>
        Deferred = 10,
        /// <summary>заказ открыт (печать на кухню) (FShopStatic)</summary>
        Opened = 11,
        /// <summary>счёт (пречек) выставлен (FShopStatic)</summary>
        Bill = 12,
        /// <summary>заказ завершён (FShopStatic)</summary>
        Finish = 13,
        /// <summary>заказ использован (FShopStatic)</summary>
        Used = 14,
        /// <summary>используется на игровой станции (FShopStatic)</summary>
        UsedOnPlayStation = 15,
        /// <summary>игровая станция закрыта (FShopStatic)</summary>
        UsedOnPlayStationClose = 16,
        /// <summary>заказ изготовлен (FShopStatic)</summary>
        Produced = 17,
        /// <summary>уборка (FShopStatic)</summary>
        Cleaning = 18,
        /// <summary>ожидает обработки (FShopStatic)</summary>
        Pending = 19,
        /// <summary>в пути (FShopStatic)</summary>
        OnTheWay = 20,
        /// <summary>товары собраны (FShopStatic)</summary>
        ColectedItems = 21,
        /// <summary>выполнен (FShopStatic)</summary>
        Completed = 22,
        /// <summary>доставлен и закрыт (FShopStatic)</summary>
        DeliveredAndClosed = 23,
        /// <summary>пречек выдан, заказ можно оплатить, но не изменить (FShopStatic)</summary>
        PreReceipt = 27,
        /// <summary>ожидает оплаты (FShopStatic)</summary>
        WaitForPayment = 24,
        /// <summary>отменён (Order.StatusName 0 "Аннулирован")</summary>
        Отменен = 0,
        /// <summary>готовится (Order.StatusName 2)</summary>
        Готовится = 2,
        /// <summary>на доставке (Order.StatusName 3)</summary>
        ВДоставке = 3,
        /// <summary>завершён (Order.StatusName 5)</summary>
        Закрыт = 5,
        /// <summary>пречек выдан (Order.StatusName 6)</summary>
        ЗакрытПречекВыдан = 6,
        /// <summary>занят (фильтр "Заняты" FShopStatic, Tag 11)</summary>
        ВРаботе = 11,
        /// <summary>на игре (фильтр "На игре" FShopStatic, Tag 12)</summary>
        ИграНаКруге = 12,
        /// <summary>открыт (FShopStatic, игра)</summary>
        Открыт = 25,
        /// <summary>отмена операции; всегда в списке статусов заказов (FShopStatic)</summary>
        ОтменаОперации = 26,
        /// <summary>авторизация заказа (FShopStatic: заказ на доставку не редактируется)</summary>
        Авторизация = 28,
        /// <summary>получено и в сборке (FShopStatic: заказ на доставку не редактируется)</summary>
        Полученоиссборке = 29,
        /// <summary>доставлен (FShopStatic: заказ на доставку не редактируется)</summary>
        Доставлен = 30,
        /// <summary>создан (фильтр "Новые" FShopStatic, Tag 1)</summary>
        Created = 1,
        /// <summary>на игре (фильтр "На игре" FShopStatic, Tag 12)</summary>
        End1 = 12,
        /// <summary>игра окончена; фильтр "На игре" выбирает его вместе с End1 (FShopStatic)</summary>
        End2 = 31,
        /// <summary>уборка (фильтр "Уборка" FShopStatic, Tag 10)</summary>
        End3 = 10,
        /// <summary>активен; фильтр "Новые" в режимах 1 и 3 выбирает его вместе с Created (FShopStatic)</summary>
        Active = 32,
        /// <summary>удалён (фильтр "Отменены" FShopStatic, Tag 0)</summary>
        Deleted = 0,
        /// <summary>с пречеком (фильтр "С пречеком" FShopStatic, Tag 6)</summary>
        WishList = 6,
        /// <summary>разделение заказа (FChangeStatus в FShopStatic)</summary>
        Done = 33,
    }

    /// <summary>
    /// Результат обращения к устройству или сервису
    /// </summary>
    public enum EStatusCode
    {
        Success = 0,
        Failed = 1,
        Exception = 2,
    }
}
