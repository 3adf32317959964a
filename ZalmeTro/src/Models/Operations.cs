using System.ComponentModel.DataAnnotations.Schema;

namespace ZalmeTro.Models
{
    /// <summary>
    /// A document line as the scanner terminal sends it.
    /// </summary>
    public class OperationsMobile
    {
        public int GoodID { get; set; }
        public decimal Quantity { get; set; }
        public decimal PriceIn { get; set; }
        public decimal PriceOut { get; set; }
    }

    /// <summary>
    /// Document header from the query string: operation type and object.
    /// </summary>
    public class SomeModel
    {
        public int OperationType { get; set; }
        public int ObjectId { get; set; }
    }

    [Table("Operations")]
    public class OperationsDict
    {
        public int ID { get; set; }
        public int OperType { get; set; }
        public string DocPrefix { get; set; }
        public int DocNumber { get; set; }
        public int GoodID { get; set; }
        public int ObjectID { get; set; }
        public decimal Quantity { get; set; }
        public int Sign { get; set; }
        public decimal PriceIn { get; set; }
        public decimal PriceOut { get; set; }
        public decimal Total { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public int Status { get; set; }

        private OperationsDict()
        {
        }

        /// <summary>
        /// A line of a new document: the good and its prices from the terminal, the type and
        /// object from the header. The document fills number, prefix, sign, quantity and total.
        /// </summary>
        public OperationsDict(OperationsMobile operation, SomeModel model)
        {
            GoodID = operation.GoodID;
            PriceIn = operation.PriceIn;
            PriceOut = operation.PriceOut;
            OperType = model.OperationType;
            ObjectID = model.ObjectId;
            CreatedDateTime = DateTime.Now;
            Status = 1;
        }
    }
}
