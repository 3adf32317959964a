/*
 * Presents a stock position (St1) or a shop position (St) as an item carrying its alcohol product
 * details, quantity and producer. The product properties read St1 first and St second, and give
 * empty, zero or null when neither is set. Quantity works the other way round: it reads St first
 * and otherwise sums the FormsAB lines, and QuantityRegBase scales that result for litre measures.
 * Producer converts the reply-shaped producer through the private GetProducer(OrgInfoReply_v2),
 * and both ProducerClientRegId and GetProducerImporter switch on the organisation kind of that
 * result. GetProducerImporter returns a matching entry from TeltaRexData.Partners, or else builds
 * a new Partner_v3, normalises it and calls Add on it.
 */
using LormeVan.BusinesLogic;
using System.Linq;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    /// <summary>
    /// One alcohol code within a row. Product data comes from St1 when it is set, otherwise from
    /// St.
    /// </summary>
    public class EgaisGood
    {
        /// <summary>
        /// Wins over St for every product field and for WbUnitType1. When it is set, the unit type
        /// is read from its product rather than inferred.
        /// </summary>
        public StockPositionType1 St1 { get; set; }
        /// <summary>
        /// Read only when St1 is null, except in Quantity, which checks this position first.
        /// </summary>
        public ShopPositionType St { get; set; }
        public string AlcoCode
        {
            get
            {
                // The both-null check guards the Product dereferences below. Text properties then
                // give string.Empty, numeric ones give 0 and Producer gives null.
                if (this.St1 == null && this.St == null)
                {
                    return string.Empty;
                }
                if (this.St1 != null)
                {
                    return this.St1.Product.AlcCode;
                }
                return this.St.Product.AlcCode;
            }
            set
            {
            }
        }
        public string ProductVCode
        {
            get
            {
                if (this.St1 == null && this.St == null)
                {
                    return string.Empty;
                }
                if (this.St1 != null)
                {
                    return this.St1.Product.ProductVCode;
                }
                return this.St.Product.ProductVCode;
            }
            set
            {

            }
        }
        public decimal Capacity
        {
            get
            {
                if (this.St1 == null && this.St == null)
                {
                    return 0;
                }
                if (this.St1 != null)
                {
                    return this.St1.Product.Capacity;
                }
                return this.St.Product.Capacity;
            }
            set
            {
            }
        }
        public decimal AlcVolume
        {
            get
            {
                if (this.St1 == null && this.St == null)
                {
                    return 0;
                }
                if (this.St1 != null)
                {
                    return this.St1.Product.AlcVolume;
                }
                return this.St.Product.AlcVolume;
            }
            set
            {
            }
        }
        /// <summary>
        /// Builds a new OrgInfo_v2 on every read, so two reads return two different objects.
        /// </summary>
        public OrgInfo_v2 Producer
        {
            get
            {
                if (this.St1 == null && this.St == null)
                {
                    return null;
                }
                if (this.St1 != null)
                {
                    // Each read goes through the conversion, so the returned producer's Item is
                    // null when the source organisation matches none of the converter's four
                    // cases.
                    return GetProducer(this.St1.Product.Producer);
                }
                return GetProducer(this.St.Product.Producer);
            }
            set
            {
            }
        }
        /// <summary>
        /// A register-2 position supplies its own quantity. Otherwise the quantity is the sum over
        /// the reference forms, and 0 when there are none.
        /// </summary>
        public decimal Quantity
        {
            get
            {
                // The precedence here is the reverse of the product fields. When both positions
                // are set, product data comes from St1 but the quantity comes from St.
                if (this.St != null)
                {
                    return this.St.Quantity;
                }
                if (this.FormsAB == null)
                {
                    return 0;
                }
                // An empty list also yields 0. Example: two forms with quantities 3 and 2 give 5.
                return this.FormsAB.Sum(x => x.Quantity);
            }
            set
            {
            }
        }
        /// <summary>
        /// Chooses whether QuantityRegBase multiplies Quantity by 10. It is not derived from the
        /// product, so it must be set from outside.
        /// </summary>
        public bool isMeasureLiter { get; set; }
        /// <summary>
        /// Litres are scaled by 10 for the base quantity. Example: a quantity of 2.5 gives 25.
        /// </summary>
        public decimal QuantityRegBase
        {
            get
            {
                if (this.isMeasureLiter)
                {
                    return this.Quantity * 10;
                }
                return this.Quantity;
            }
            set
            {
            }
        }

        /// <summary>
        /// Supplies the quantity only while St is null. Replacing the list changes what Quantity
        /// returns on its next read.
        /// </summary>
        public TeltaRexBindingList<FormsAB> FormsAB { get; set; }

        public string ProducerClientRegId
        {
            get
            {
                // Each read rebuilds the producer through Producer and then picks ClientRegId
                // according to the organisation kind.
                return this.GetProducer();
            }
        }
        /// <summary>
        /// A register-2 entry records no unit type, so it is inferred: a non-zero capacity means
        /// packed, otherwise unpacked.
        /// </summary>
        public WbUnitType1 WbUnitType1
        {
            get
            {
                // This branch also covers the case where both positions are null. Capacity is then
                // 0, so the result is Unpacked.
                if (this.St1 == null)
                {
                    if (this.Capacity != 0)
                    {
                        return WbUnitType1.Packed;
                    }
                    return WbUnitType1.Unpacked;
                }
                return this.St1.Product.UnitType;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns an empty string for any organisation kind not listed, or when there is no producer.
        /// </summary>
        private string GetProducer()
        {
            var producerclientregId = string.Empty;
            // With no producer the switch sees null, no case matches and the empty string is
            // returned.
            switch (this.Producer?.Item)
            {
                case ULType itemUL:
                    producerclientregId = itemUL.ClientRegId;
                    break;
                case FLType itemFL:
                    producerclientregId = itemFL.ClientRegId;
                    break;
                case FOType itemFO:
                    producerclientregId = itemFO.ClientRegId;
                    break;
                case TSType itemTS:
                    producerclientregId = itemTS.ClientRegId;
                    break;
            }
            return producerclientregId;
        }

        /// <summary>
        /// Reuses an existing partner with the same ClientRegId. Otherwise it builds a new one from
        /// the producer's details, with a missing INN or KPP stored as empty.
        /// </summary>
        public Partner_v3 GetProducerImporter()
        {
            // This initial object is kept only when the organisation kind matches no case, because
            // every case replaces it.
            Partner_v3 importer = new Partner_v3();
            switch (this.Producer.Item)
            {
                case ULType itemUL:
                    // Matches a partner's UniqueCode against the producer's ClientRegId, and
                    // FirstOrDefault takes the first hit. A found partner is returned untouched,
                    // without the group, type or truncation steps below.
                    importer = TeltaRexData.Partners.FirstOrDefault(x => x.UniqueCode == itemUL.ClientRegId);
                    if (importer != null)
                    {
                        return importer;
                    }
                    importer = new Partner_v3();
                    importer.UniqueCode = itemUL.ClientRegId;
                    importer.DisplayName = itemUL.FullName;
                    importer.PrintName = itemUL.ShortName;
                    importer.Address = itemUL.address.description;
                    importer.AddressBusiness = itemUL.address.description;
                    // Only the UL kind fills both identifiers. FL keeps its INN but gets an empty
                    // TaxNumber, and FO and TS leave both empty.
                    importer.IdentityNumber = itemUL.INN == null ? string.Empty : itemUL.INN;
                    importer.TaxNumber = itemUL.KPP == null ? string.Empty : itemUL.KPP;
                    // The country of the producer's address goes into PublicCode for every kind.
                    importer.PublicCode = itemUL.address.Country;
                    break;
                case FLType itemFL:
                    importer = TeltaRexData.Partners.FirstOrDefault(x => x.UniqueCode == itemFL.ClientRegId);
                    if (importer != null)
                    {
                        return importer;
                    }
                    importer = new Partner_v3();
                    importer.UniqueCode = itemFL.ClientRegId;
                    importer.DisplayName = itemFL.FullName;
                    importer.PrintName = itemFL.ShortName;
                    importer.Address = itemFL.address.description;
                    importer.AddressBusiness = itemFL.address.description;
                    importer.IdentityNumber = itemFL.INN == null ? string.Empty : itemFL.INN;
                    importer.TaxNumber = string.Empty;
                    importer.PublicCode = itemFL.address.Country;
                    break;
                case FOType itemFO:
                    importer = TeltaRexData.Partners.FirstOrDefault(x => x.UniqueCode == itemFO.ClientRegId);
                    if (importer != null)
                    {
                        return importer;
                    }
                    importer = new Partner_v3();
                    importer.UniqueCode = itemFO.ClientRegId;
                    importer.DisplayName = itemFO.FullName;
                    importer.PrintName = itemFO.ShortName;
                    importer.Address = itemFO.address.description;
                    importer.AddressBusiness = itemFO.address.description;
                    importer.IdentityNumber = string.Empty;
                    importer.TaxNumber = string.Empty;
                    importer.PublicCode = itemFO.address.Country;
                    break;
                case TSType itemTS:
                    importer = TeltaRexData.Partners.FirstOrDefault(x => x.UniqueCode == itemTS.ClientRegId);
                    if (importer != null)
                    {
                        return importer;
                    }
                    importer = new Partner_v3();
                    importer.UniqueCode = itemTS.ClientRegId;
                    importer.DisplayName = itemTS.FullName;
                    importer.PrintName = itemTS.ShortName;
                    importer.Address = itemTS.address.description;
                    importer.AddressBusiness = itemTS.address.description;
                    importer.IdentityNumber = string.Empty;
                    importer.TaxNumber = string.Empty;
                    importer.PublicCode = itemTS.address.Country;
                    break;
            }
            // Falls back to group 1 when the partners group lookup returns 0.
            importer.GroupID = DataBaseEgaisManager.GetGroupID("PartnersGroups");
            importer.GroupID = importer.GroupID == 0 ? 1 : importer.GroupID;
            // Every newly built importer gets the fixed type 3, whatever its organisation kind.
            importer.TypeID = 3;
            // Names and addresses are cut to 255 characters. These values must be non-null, so an
            // unknown organisation kind with a fresh empty Partner_v3 can fail here.
            importer.DisplayName = importer.DisplayName.Length >= 255 ? importer.DisplayName.Substring(0, 255) : importer.DisplayName;
            // Example of the cut: a 300-character name keeps its first 255 characters, and a name
            // of exactly 255 comes through unchanged.
            importer.PrintName = importer.PrintName.Length >= 255 ? importer.PrintName.Substring(0, 255) : importer.PrintName;
            importer.Address = importer.Address.Length >= 255 ? importer.Address.Substring(0, 255) : importer.Address;
            importer.AddressBusiness = importer.AddressBusiness.Length >= 255 ? importer.AddressBusiness.Substring(0, 255) : importer.AddressBusiness;
            // Runs only for a newly built partner, because a partner found in
            // TeltaRexData.Partners returns before this point.
            importer.Add("TeltaRex. ЕГАИС");
            return importer;
        }
        /// <summary>
        /// Converts a reply-shaped organisation into the OrgInfo_v2 shape. For foreign and TS
        /// organisations the address object is shared with the source, not copied.
        /// </summary>
        private OrgInfo_v2 GetProducer(OrgInfoReply_v2 org)
        {
            // When org.Item matches none of the cases, the result keeps a null Item.
            // ProducerClientRegId then returns empty, and GetProducerImporter reaches the
            // normalisation steps with an empty partner.
            OrgInfo_v2 producer = new OrgInfo_v2();
            switch (org.Item)
            {
                case ULReplyType itemUL:
                    // The UL and FL cases build a fresh address and copy description, Country and
                    // RegionCode field by field, so changing the result's address does not touch
                    // the source.
                    producer.Item = new ULType();
                    (producer.Item as ULType).ClientRegId = itemUL.ClientRegId;
                    (producer.Item as ULType).address = new OrgAddressTypeULFL();
                    (producer.Item as ULType).address.description = itemUL.address.description;
                    (producer.Item as ULType).address.Country = itemUL.address.Country;
                    (producer.Item as ULType).address.RegionCode = itemUL.address.RegionCode;
                    (producer.Item as ULType).FullName = itemUL.FullName;
                    (producer.Item as ULType).ShortName = itemUL.ShortName;
                    (producer.Item as ULType).INN = itemUL.INN;
                    (producer.Item as ULType).KPP = itemUL.KPP;
                    break;
                // FL copies INN but has no KPP to carry over, which is why GetProducerImporter
                // stores an empty TaxNumber for this kind.
                case FLReplyType itemFL:
                    producer.Item = new FLType();
                    (producer.Item as FLType).ClientRegId = itemFL.ClientRegId;
                    (producer.Item as FLType).address = new OrgAddressTypeULFL();
                    (producer.Item as FLType).address.description = itemFL.address.description;
                    (producer.Item as FLType).address.Country = itemFL.address.Country;
                    (producer.Item as FLType).address.RegionCode = itemFL.address.RegionCode;
                    (producer.Item as FLType).FullName = itemFL.FullName;
                    (producer.Item as FLType).ShortName = itemFL.ShortName;
                    (producer.Item as FLType).INN = itemFL.INN;
                    break;
                // This case matches FOType directly rather than a reply type, so the source item
                // is already the same type as the item being built.
                case FOType itemFO:
                    producer.Item = new FOType();
                    (producer.Item as FOType).ClientRegId = itemFO.ClientRegId;
                    (producer.Item as FOType).address = new OrgAddressTypeFOTS();
                    (producer.Item as FOType).address = itemFO.address;
                    (producer.Item as FOType).FullName = itemFO.FullName;
                    (producer.Item as FOType).ShortName = itemFO.ShortName;
                    break;
                // Only ClientRegId, the names and the address are carried over for TS. No INN or
                // KPP exists on this path.
                case TSReplyType itemTS:
                    producer.Item = new TSType();
                    (producer.Item as TSType).ClientRegId = itemTS.ClientRegId;
                    (producer.Item as TSType).address = new OrgAddressTypeFOTS();
                    (producer.Item as TSType).address = itemTS.address;
                    (producer.Item as TSType).FullName = itemTS.FullName;
                    (producer.Item as TSType).ShortName = itemTS.ShortName;
                    break;
            }
            return producer;
        }
    }
}
