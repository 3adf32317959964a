/*
 * Editable waybill data. FileWaybillV3_v2 is a header with shipper, consignee, dates, transport
 * info and a binding list of Position_v2 rows. Position_v2 carries each line's product, form,
 * quantity and price data. Its PercentPrice derives a markup from PriceIn and PriceOut and, when
 * set, recomputes PriceOut. IsBeer checks ProductVCode against the numeric values of CodeAP_Beer.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class FileWaybillV3_v2
    {
        public OrgInfoRus_v2 Shipper;
        public ItemChoiceType ItemChoiceType { get; set; }

        public string WBRegId { get; set; }

        public string OwnerFSRARID { get; set; }

        public string Identity { get; set; }
        
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public DateTime ShippingDate { get; set; }

        /// <summary>
        /// Transport info starts as a new instance, so it is non-null unless replaced. The other
        /// reference members start as null.
        /// </summary>
        public TransportType3 transportType3 { get; set; } = new TransportType3();

        /// <summary>
        /// Type is an object, so it can hold any value.
        /// </summary>
        public object Type { get; set; }

        public OrgInfo_v2 Consignee { get; set; }

        public TeltaRexBindingList<Position_v2> Positions { get; set; }
    }

    public class Position_v2
    {
        private string fullName;

        public int IDRowOp { get; set; }

        public int RowNumber { get; set; }

        public string Identity { get; set; }
        public string FullName { get => fullName; set { fullName = value; } }
        public string ShortName { get; set; }
        public decimal Quantity { get; set; }
        public decimal PriceIn { get; set; }
        /// <summary>
        /// The markup is computed as PriceOut×100/PriceIn − 100. For example, PriceIn 100 and
        /// PriceOut 125 give 25. A zero PriceIn returns 0 instead of dividing by zero.
        /// </summary>
        public decimal PercentPrice
        {
            get
            {
                if (PriceIn == 0) return 0M;
                else return ((PriceOut * 100) / PriceIn) - 100;
            }
            set
            {
                // The percentage itself is not stored; only PriceOut changes, so PriceIn must be
                // set first. The result is rounded to two places, half away from zero. For
                // example, PriceIn 10.05 at 10% gives 11.055, which becomes 11.06. Reading
                // PercentPrice back then yields about 10.0498, not exactly 10.
                PriceOut = Math.Round(PriceIn + (PriceIn * value / 100), 2, MidpointRounding.AwayFromZero);
            }
        }
        public decimal SumPriceIn { get; set; }
        public string AlkoCode { get; set; }
        public decimal Capacity { get; set; }
        public decimal AlcVolume { get; set; }
        public string ProductVCode { get; set; }
        public string FormB { get; set; }
        public List<string> MarkCodes { get; set; }
        public string FormA { get; set; }
        public OrgInfo_v2 Producer { get; set; }
        public List<ReadInfo_v2> AmcList { get; set; }
        public string PackID { get; set; }
        public decimal alcPerccent { get; set; }
        public decimal alcPercentMin { get; set; }
        public decimal alcPercentMax { get; set; }
        public int ID { get; set; }
        public string Code { get; set; }
        public string Barcode { get; set; }
        public string BarcodeSupplier { get; set; }

        /// <summary>
        /// Заказанное кол-во из Документа (это кол-во, которое в ТТН)
        /// </summary>        
        public decimal PurshaseQuantity { get; set; }
        public decimal oldPriceIn { get; set; }
        public decimal PriceOut { get; set; }
        public string Measure { get; set; }
        /// <summary>
        /// Информация о форме А или Б для импорта. Информация о справке 2
        /// </summary>
        public string FormBRegInfo { get; set; }

        /// <summary>
        /// Дата разлива
        /// </summary>
        public DateTime BottlingDate { get; set; }

        /// <summary>
        /// Кол-во фактическое
        /// </summary>
        public decimal QuantityReg { get; set; }
        /// <summary>
        /// Кол-во фактическое (1/10)
        /// </summary>
        public decimal QuantityRegBase { get; set; }
        /// <summary>
        /// Кол-во по единицам измерения
        /// </summary>
        public decimal QuantityBase { get; set; }
        /// <summary>
        /// The list of enum values is rebuilt on every read. The code must equal an enum value's
        /// decimal text exactly, so a leading zero or a space prevents a match, and a null code
        /// returns false.
        /// </summary>
        public bool IsBeer
        {
            get
            {
                List<string> ints = new List<string>();

                foreach (CodeAP_Beer value in Enum.GetValues(typeof(CodeAP_Beer)))
                    ints.Add(((int)value).ToString());

                return ints.Contains(this.ProductVCode);
            }
        }
        public WbUnitType1 WbUnitType1 { get; set; }
    }
}
