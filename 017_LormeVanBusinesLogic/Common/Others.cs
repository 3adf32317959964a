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
