using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Члены заказа, которые отмечает касса SmartX_v2 по документам смены (038).
    /// </summary>
    public partial class Order
    {
        /// <summary>Идентификатор заказа на кассе (uuid документа)</summary>
        public string Guid { get; set; } = System.Guid.NewGuid().ToString();

        /// <summary>Заказ оплачен на кассе</summary>
        public bool IsPaid { get; set; }

        /// <summary>Оплаты заказа, полученные с кассы</summary>
        public List<Payment_v2> Payments { get; set; } = new List<Payment_v2>();
    }
}
