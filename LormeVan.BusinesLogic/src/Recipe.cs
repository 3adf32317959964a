/*
 * Extends Good_v2 with a decimal Quantity that can be read and set.
 */
namespace LormeVan.BusinesLogic
{
    public class Recipe : Good_v2
    {
        public decimal Quantity { get; set; }
    }
}
