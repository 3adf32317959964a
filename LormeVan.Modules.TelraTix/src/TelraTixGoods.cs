/*
 * Holds data for one goods item: name, weight, barcode, price, grouping, type and expiration date,
 * which defaults to the moment of creation.
 */
using System;

namespace LormeVan.Modules.TelraTix
{
    public class TelraTixGoods
    {
        public string Displayname { get; set; }
        public string Weight { get; set; }
        public string Barcode { get; set; }
        public decimal Price { get; set; }
        public string Grouping { get; set; }
        public int TypeID { get; set; } = 2;
        public string GroupName { get; set; }
        public DateTime ExpirationDate { get; set; } = DateTime.Now;
    }
}
