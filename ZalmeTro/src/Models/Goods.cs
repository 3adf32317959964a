using System.ComponentModel.DataAnnotations.Schema;

namespace ZalmeTro.Models
{
    [Table("Goods")]
    public class GoodsDict
    {
        public int ID { get; set; }
        public int Status { get; set; }

        // Filled for the menu from GoodsImages, GoodsPrices and GoodsProperties.
        [NotMapped]
        public byte[] ImageData { get; set; }
        [NotMapped]
        public decimal? PriceOut { get; set; }
        [NotMapped]
        public string Color { get; set; }
        [NotMapped]
        public string FontColor { get; set; }
    }

    [Table("GoodsProperties")]
    public class GoodsProperties
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public string Value { get; set; }
        public int TypeID { get; set; } //17 - цвет, 19 - цвет шрифта
    }

    [Table("GoodsImages")]
    public class GoodsImages
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public byte[] ImageData { get; set; }
    }

    [Table("GoodsModifiers")]
    public class GoodsModifiers
    {
        public int GoodID { get; set; }
        public int ModifierID { get; set; }
    }

    [Table("GoodsPrices")]
    public class PricesDict
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public decimal Price { get; set; }
        public int PriceGroupID { get; set; }
    }

    [Table("PricesGroups")]
    public class PricesGroupsDict
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    [Table("GoodsBarcodes")]
    public class BarcodesDict
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public string Barcode { get; set; }
    }

    [Table("GoodsAttributes")]
    public class AttributesDict
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public string Value { get; set; }
        public string Barcode { get; set; }
        public decimal Price { get; set; }
        public int TypeID { get; set; }
        public string Grouping { get; set; }
    }

    [Table("EGAISExcise")]
    public class ExcisesDict
    {
        public int ID { get; set; }
        public string FormB { get; set; }
        public byte Status { get; set; }
    }

    /// <summary>
    /// Stock of a good at an object (the Store view).
    /// </summary>
    [Table("Store")]
    public class Quantities
    {
        public int GoodID { get; set; }
        public int AttributeID { get; set; }
        public int ObjectID { get; set; }
        public decimal Quantity { get; set; }
    }
}
