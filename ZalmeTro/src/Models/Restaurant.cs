using System.ComponentModel.DataAnnotations.Schema;

namespace ZalmeTro.Models
{
    /// <summary>
    /// State of the open order at a table, as the tablets show it.
    /// </summary>
    public enum OrderStatus
    {
        OrderEmpty,     //Заказ без позиций
        OrderNoEmpty,   //Заказ с позициями
        Precheque       //Напечатан предчек
    }

    [Table("Tables")]
    public class Table
    {
        public int ID { get; set; }
        public string DisplayName { get; set; }

        // Filled from the table's open order, not stored with the table.
        [NotMapped]
        public int OrderID { get; set; }
        [NotMapped]
        public bool isOrder { get; set; }
        [NotMapped]
        public string UserName { get; set; }
        [NotMapped]
        public OrderStatus OrdStatus { get; set; }
    }

    [Table("Orders")]
    public class Orders
    {
        public int ID { get; set; }
        public int DocNumber { get; set; }
        public int SecondNumber { get; set; } //Номер заказа в смене, 1..99
        public int ObjectID { get; set; }
        public int TableID { get; set; }
        public int PartnerID { get; set; }
        public int UserID { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public int Status { get; set; }
    }

    [Table("OrdersDetails")]
    public class OrdersDetails
    {
        public int ID { get; set; }
        public int OrderID { get; set; }
        public int ReferenceID { get; set; } //ID строки, к которой относится модификатор; 0 у основной строки
        public int GoodID { get; set; }
        public int AttributeID { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public string Note { get; set; }

        [NotMapped]
        public List<OrdersDetails> Modificators { get; set; }
    }

    [Table("Menu")]
    public class Menu
    {
        public int ID { get; set; }

        [NotMapped]
        public List<MenuGroup> Groups { get; set; }
    }

    /// <summary>
    /// A menu's groups are goods groups that carry the menu's ID.
    /// </summary>
    [Table("GoodsGroups")]
    public class MenuGroup
    {
        public int ID { get; set; }
        public int? MenuID { get; set; }
        public int ParentID { get; set; }
        public byte[] ImageData { get; set; }

        [NotMapped]
        public List<GoodsDict> ListGoods { get; set; }
    }

    [Table("MenuGoods")]
    public class MenuGoods
    {
        public int GoodID { get; set; }
        public int MenuGroupID { get; set; }
    }
}
