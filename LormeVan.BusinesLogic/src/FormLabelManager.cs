namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Saved label print settings; the start and end document numbers and the operation type all
    /// default to 1.
    /// </summary>
    public class FormLabelManager
    {
        /// <summary>
        /// Последняя этикетка
        /// </summary>
        public int LastLabel { get; set; }

        /// <summary>
        /// Начальный номер документа
        /// </summary>
        public int StartDocNumber { get; set; } = 1;

        /// <summary>
        /// Конечный номер документа
        /// </summary>
        public int EndDocNumber { get; set; } = 1;

        /// <summary>
        /// Тип движения товара Приход = 1, Расход = 2
        /// </summary>
        public int OperationType { get; set; } = 1;

        /// <summary>
        /// Кол-во копий для каждой этикетки. =1 - по кол-ву товара, =2 - по 1 штуке 
        /// </summary>
        public int TypeQuantityPrint { get; set; }

        /// <summary>
        /// Номер организации
        /// </summary>
        public int OrganizationID { get; set; }
    }
}
