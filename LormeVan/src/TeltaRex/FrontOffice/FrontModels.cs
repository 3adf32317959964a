using System.Collections.Generic;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Вызов официанта к столу (сообщение сервиса уведомлений)
    /// </summary>
    public class NotificationModel
    {
        public int TableID { get; set; }
        public string Table { get; set; }
    }

    /// <summary>
    /// Льготы покупателя, подтверждённые через MAX (FRequestAge.BenefitFlags)
    /// </summary>
    public class MaxBenefitFlags
    {
    }
}

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Изменения заказа для печати на кухне (сообщение сервиса заказов)
    /// </summary>
    public class PrintModel
    {
        public int OrderID { get; set; }
        public int PartnerID { get; set; }
        public int CreatedUserID { get; set; }
        public int ObjectID { get; set; }
        public int TableID { get; set; }
        public int DocNumber { get; set; }
        public int SecondDocNumber { get; set; }
        public List<PrintItem> PrintItems { get; set; }
    }

    /// <summary>
    /// Изменённая позиция заказа: Quantity - изменение количества (отрицательное - отказ)
    /// </summary>
    public class PrintItem
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public int AttributeID { get; set; }
        public decimal Quantity { get; set; }
        public decimal PriceOut { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// Источник данных заказов, изменяемый из фоновых задач
    /// </summary>
    public class SafeBindingSource : BindingSource
    {
    }
}
