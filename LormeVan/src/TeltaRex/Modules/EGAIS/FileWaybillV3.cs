/*
 * Data holder for a waybill. It carries registration and owner ids, a number, document and
 * shipping dates, a type, shipper and consignee partners, and its list of positions. Shipper is a
 * public field; every other member is a property.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class FileWaybillV3
    {
        public Partner Shipper;
        public ItemChoiceType ItemChoiceType { get; set; }

        public string WBRegId { get; set; }

        public string OwnerFSRARID { get; set; }

        public string Identity { get; set; }


        public string Number { get; set; }

        public DateTime Date { get; set; }

        public DateTime ShippingDate { get; set; }

        public WbType Type { get; set; }

        public Partner Consignee { get; set; }

        /// <summary>
        /// This list is not initialised here, so it stays null until it is assigned.
        /// </summary>
        public List<Position> Positions { get; set; }
    }
}
