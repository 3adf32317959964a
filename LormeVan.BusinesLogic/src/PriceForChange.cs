/*
 * Plain data holder for an item's ID, name, current price and a nullable new price.
 */
namespace LormeVan.BusinesLogic
{
    public class PriceForChange
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public decimal OldPrice { get; set; }
        public decimal? NewPrice { get; set; }
    }
}
