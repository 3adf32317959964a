using System.ComponentModel.DataAnnotations.Schema;

namespace MelsaLor.Models
{
    /// <summary>
    /// A row of Goods with its prices, image and stock rows; they hold no way back to the good.
    /// </summary>
    [Table("Goods")]
    public class Good
    {
        public int ID { get; set; }
        public string Barcode { get; set; } = null!; //Основной штрихкод

        public List<GoodsPrice> GoodsPrices { get; set; } = new List<GoodsPrice>();
        public GoodImage? GoodImage { get; set; }
        public List<Store> Store { get; set; } = new List<Store>();
    }

    [Table("GoodsPrices")]
    public class GoodsPrice
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public double Price { get; set; }
        public int PriceGroupID { get; set; }
    }

    [Table("GoodsImages")]
    public class GoodImage
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public int AttributeID { get; set; }
        public byte[] ImageData { get; set; } = null!;
    }

    [Table("Store")]
    public class Store
    {
        public int GoodID { get; set; }
        public int AttributeID { get; set; }
        public int ObjectID { get; set; }
        public double Quantity { get; set; } //Остаток
    }

    /// <summary>
    /// Additional barcodes of a good besides its main Goods.Barcode.
    /// </summary>
    [Table("GoodsBarcodes")]
    public class GoodBarcode
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public string Barcode { get; set; } = null!;
    }
}
