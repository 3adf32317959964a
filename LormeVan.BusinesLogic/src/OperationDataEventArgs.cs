using System;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// класс данных для генерации внсешнего события на сумму операции
    /// </summary>
    public class OperationDataEventArgs
    {
        /// <summary>
        /// Сумма операции
        /// </summary>
        public Decimal Sum { get; }

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public OperationDataEventArgs(Decimal sum)
        {
            // The only place Sum is assigned, so listeners always see the amount fixed at
            // construction. Any decimal is stored unchanged, including zero or a negative amount,
            // since nothing here checks the range.
            this.Sum = sum;
        }
    }

    /// <summary>
    /// Действие для ценового правила
    /// </summary>
    public enum EActionPriceRule
    {
        /// <summary>
        /// Поменять цену
        /// </summary>
        ChangePrice = 1,

        /// <summary>
        /// Количество в строке
        /// </summary>
        QuantityRow = 2,

        /// <summary>
        /// Изменить скидку
        /// </summary>
        ChangeDiscount = 3
    }
}
