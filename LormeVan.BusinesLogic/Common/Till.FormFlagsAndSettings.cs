using System;
using System.Collections.Generic;
using System.IO;

namespace LormeVan.BusinesLogic
{
    public partial class FormShopStatic
    {
        public bool IsReports { get; set; }
        public bool IsOpenDrawer { get; set; }
        public bool IsLoyalitySystem { get; set; }
        public bool IsKeyboard { get; set; }
        public bool IsOpenSets { get; set; }
        public bool IsOpenOrders { get; set; }
        public bool IsOpenInformation { get; set; }
        public bool IsSettlement { get; set; }
        public bool IsOrdersView { get; set; }
        /// <summary>ID товаров панели быстрых товаров</summary>
        public List<int> FastGoods { get; set; }
        /// <summary>ID типов оплаты кнопок оплаты</summary>
        public List<int> PayButtons { get; set; }
    }

    public partial class ReceiptDetail
    {
        public ReceiptDetail()
        {
        }

        /// <summary>
        /// Строка печати по строке чека: quantity - количество, добавленное или снятое изменением
        /// </summary>
        public ReceiptDetail(Operation operation, decimal quantity)
        {
            PositionID = operation.ID;
            GoodID = operation.Good.ID;
            AttributeID = operation.AttributeID;
            Quantity = quantity;
        }
    }

    public partial class Operation
    {
        /// <summary>Кран, из кеги которого продаётся разливное пиво строки</summary>
        public BeerTap BeerTap { get; set; }
    }

    public partial class Object_v2
    {
        /// <summary>
        /// Объект справочника в модели заказа: ID, наименование, префикс документов, группа цен
        /// </summary>
        public static implicit operator Object_v2(Object_v3 obj) => obj == null ? null : new Object_v2 { ID = obj.ID, DisplayName = obj.DisplayName, DocPrefix = obj.DocPrefix, PriceGroupID = obj.PriceGroupID };
    }

    public partial class Order
    {
        /// <summary>Время игры, минут: от начала услуги (FromDateTime) до текущего момента</summary>
        public int GameTime => FromDateTime == default(DateTime) ? 0 : (int)(DateTime.Now - FromDateTime).TotalMinutes;
    }

    public partial class OperationData
    {
        /// <summary>Текущее время кассы (часы на форме)</summary>
        public DateTime CommonDateTime { get; set; }

        /// <summary>Вес, показанный на форме последним</summary>
        public decimal WeightDisplay { get; private set; }

        /// <summary>Запомнить показанный вес</summary>
        public void SetWeightDisplay(decimal weight) => WeightDisplay = weight;

        /// <summary>Опросить клиента (примечание PollClient при оплате)</summary>
        public bool IsPoolClient { get; set; }
    }

    public partial class DictionaryGroups
    {
        /// <summary>Позиция группы в меню кассы (сохранённый порядок групп)</summary>
        public int Position { get; set; }

        /// <summary>Группе запрещено менять цену и давать скидку (общие настройки групп)</summary>
        public bool IsNotAllowedChangePrice { get; set; }

        /// <summary>
        /// Группы товаров шаблона меню menuID для фронта
        /// </summary>
        public static bool GetAll(ref List<DictionaryGroups> groups, int menuID) => GetAll(ref groups, menuID, true);
    }

    static public partial class CurrentSettings_v2
    {
        /// <summary>
        /// Цена, начиная с которой введённая на кассе цена требует подтверждения
        /// </summary>
        static public Decimal MaximumAllowedPrice { get; set; }
    }

    public static partial class GlobalCommon
    {
        /// <summary>
        /// Идёт выключение компьютера (сброс - отмена выключения)
        /// </summary>
        public static bool isShutdownPC { get; set; }
    }

    public partial class Configuration_v2
    {
        /// <summary>
        /// Строковое значение ключа; defaultValue - если ключа нет
        /// </summary>
        public static string GetString(string keyName, string defaultValue, int userId = -1)
        {
            string value = Get(keyName, userId);
            return value == "NotConf" ? defaultValue : value;
        }
    }

    public static partial class Paths
    {
        /// <summary>
        /// Папка настроек окон пользователя userID (как GetPathSerialization для активного пользователя)
        /// </summary>
        public static string GetSerializationByUser(int userID)
            => CreateFolder(string.Format(@"{0}Serialization\{1}\{2}\", PathDataApp, CurrentSettings_v2.DatabaseName, userID));
    }
}
