using System;
using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    public partial class Operation
    {
        /// <summary>Характеристика товара строки</summary>
        public GoodAttribute_v3 Attribute { get; set; }

        /// <summary>Сумма НДС строки</summary>
        public decimal TotalVAT { get; set; }

        /// <summary>Сумма строки в другой цене (закупочной/учётной)</summary>
        public decimal GoodAnotherTotal2 { get; set; }

        /// <summary>Остаток товара на объекте-получателе</summary>
        public decimal RealRemoteQuantity { get; set; }

        /// <summary>Количество в резерве</summary>
        public decimal ReserveQuantity { get; set; }

        /// <summary>Разница между посчитанным количеством и количеством по базе</summary>
        public decimal DifferenceQuantity => Quantity - RealQuantity;

        /// <summary>Порядок строки в документе (int.MaxValue - ещё не задан)</summary>
        public int Order { get; set; } = int.MaxValue;

        /// <summary>Цены по группам, которые будут записаны при проведении</summary>
        public List<Price_v3> PricesForChange { get; set; } = new List<Price_v3>();

        /// <summary>Коэффициент единицы измерения</summary>
        public decimal Ratio { get; set; } = 1;

        /// <summary>Модификаторы строки</summary>
        public List<Item> Modifiers { get; set; } = new List<Item>();

        public Subscription Subscription { get; set; }

        /// <summary>Частичное выбытие маркированного товара</summary>
        public bool IsPartialMark { get; set; }

        /// <summary>СНО строки зафиксирована по фактически пробитому чеку</summary>
        public bool TaxSystemFixed { get; private set; }

        /// <summary>СНО, которой пробита строка (SetSaleTax)</summary>
        public int SaleTaxSystem { get; private set; }

        /// <summary>
        /// Фиксирует СНО, которой реально пробит чек продажи
        /// </summary>
        public void SetSaleTax(int taxSystem)
        {
            SaleTaxSystem = taxSystem;
            TaxSystemFixed = true;
        }
    }

    public partial class OperationData
    {
        /// <summary>Копия документа до изменений (создание на основании)</summary>
        public OperationData backup { get; set; }

        /// <summary>Остатки объекта-получателя</summary>
        public List<GoodStore> remoteStore { get; set; } = new List<GoodStore>();

        /// <summary>Группа цен, выбранная вручную (0 - по контрагенту)</summary>
        public int priceGroupChangeId { get; set; }

        /// <summary>Остановить проведение операции</summary>
        public bool IsStopOperation { get; set; }

        /// <summary>Все строки документа отгружены</summary>
        public bool IsShipped { get; set; }

        /// <summary>Смена видимой группы товаров (ID группы, избранное)</summary>
        public event Action<int, bool> VisibleGroup;
    }
}
