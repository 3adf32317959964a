using System;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public partial class MethodsOperations
    {
        /// <summary>
        /// Цена с НДС по цене без НДС (обратный расчёт к CalcVat)
        /// </summary>
        public static decimal CalcVatPlus(decimal priceWithoutVat, decimal VatValue) => Math.Round(priceWithoutVat + priceWithoutVat * VatValue / 100, 2);

        /// <summary>
        /// Сумма НДС строки: (цена - цена без НДС) * количество
        /// </summary>
        public decimal CalcVatSum(decimal price, decimal priceWithoutVat, decimal quantity) => (price - priceWithoutVat) * quantity;

        /// <summary>
        /// Перемещение на строку с тем же товаром и характеристикой, если он уже есть в документе
        /// </summary>
        public void GroupRowDisplay(BindingSource bsOperation, Item item, out bool isHaveGood, string searchText = "", bool isGrouping = true)
        {
            isHaveGood = false;
            if (CurrentSettings_v2.RowGroupByDisplay == 0) return;
            if (!isGrouping) return;
            if (searchText.Length > 0 && searchText.Substring(0, 1).Contains("=")) return;

            int attributeId = item.Attribute?.ID ?? 0;
            var position = 0;
            foreach (Operation row in bsOperation)
            {
                if (row.Good.ID == item.Good.ID && row.AttributeID == attributeId)
                {
                    bsOperation.CurrencyManager.Position = position;
                    isHaveGood = true;
                    return;
                }

                position++;
            }
        }
    }
}
