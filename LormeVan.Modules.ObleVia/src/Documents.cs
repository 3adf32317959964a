/*
 * Holds one document's data as settable properties with no logic, validation or required call
 * order.
 */
using System;

namespace LormeVan.Modules.ObleVia
{
   public class Documents
   {
        /// <summary>
        /// Dates are value types, so one never assigned reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime DocCreatedDate { get; set; }

        public DateTime DocStartDate { get; set; }

        public DateTime DocEndDate { get; set; }

        public string DocNumber { get; set; }

        public int DocType { get; set; }

        public int CreatedUserID { get; set; }

        public int PartnerID { get; set; }

        public int OrganizationID { get; set; }

        public string DocTypeName { get; set; }

        public string DocStatus { get; set; }
   }
}
