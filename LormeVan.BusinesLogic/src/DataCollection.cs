/*
 * Three property-only holders: one with just a text code, and two that add a decimal quantity, the
 * last calling its text Code instead of Barcode.
 */
namespace LormeVan.BusinesLogic
{
    public class DataCollection
    {
        public string Barcode { get; set; }
    }

    public class DataCollection_v2
    {
        public string Barcode { get; set; }

        public decimal Quantity { get; set; }
    }

    public class DataCollection_v3
    {
        public string Code { get; set; }

        public decimal Quantity { get; set; }
    }
}
