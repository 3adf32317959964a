/*
 * Holds one document's fields and derives a status label from its sign and status values.
 */
using System;

namespace LormeVan.TeltaRex
{
    class Document
    {
        public int DocNumber { get; set; }
        public string PartnerDisplayName { get; set; }
        public string ObjectDisplayName { get; set; }
        public double SumPriceIn { get; set; }
        public double SumPriceOut { get; set; }
        public double PaySum { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public int Sign { get; set; }
        public int Status { get; set; }

        /// <summary>
        /// Only Sign 0 with Status 1 gives the draft label; any other pair, such as Sign 1 and
        /// Status 1, returns "111".
        /// </summary>
        public string StatusName
        {
            get
            {
                if (Sign == 0 && Status == 1)
                {
                    return ("Черновик");
                }

                return ("111");
            }
        }
    }
}
