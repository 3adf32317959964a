namespace ZalmeTro.Models
{
    /// <summary>
    /// A waiter call from a table.
    /// </summary>
    public class NotificationModel
    {
        public int TableID { get; set; }
        public string Table { get; set; }
    }

    /// <summary>
    /// Waiter calls waiting for one front PC.
    /// </summary>
    public class NotificationsFromPC
    {
        public string PC_IP { get; set; }
        public List<NotificationModel> Messages { get; set; }
    }

    /// <summary>
    /// Order changes waiting to be printed by one front PC.
    /// </summary>
    public class OrdersFromPC
    {
        public string PC_IP { get; set; }
        public List<PrintModel> Messages { get; set; }
    }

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
    /// A changed order line; Quantity is the change (negative for a removed line).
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
}
