/*
 * Plain data holders for EGAIS grids: a producer that adds an ID to Partner_v3, excise-form rows
 * tied to a good and a waybill, and pairs of a form B with its bottling date.
 */
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class Producer : Partner_v3
    {
        public int ProducerID { get; set; }
    }
    public class ExciseForms
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public string FormA { get; set; }
        public string FormB { get; set; }
        public string Excise { get; set; }
        public int Status { get; set; }
        public string DocNumber { get; set; }
        public string TTNNumber { get; set; }
        public int ShipperID { get; set; }
        public string TTNRegID { get; set; }
        public decimal Quantity { get; set; }
        public decimal PriceIn { get; set; }
        /// <summary>
        /// Note defaults to an empty string, unlike the other string properties, which start as
        /// null.
        /// </summary>
        public string Note { get; set; } = string.Empty;
    }

    public class FormB_BottlingDate
    {
        public int GoodID { get; set; }
        public string FormB { get; set; }
        public string BottlingDate { get; set; }
    }
}
