/*
 * PrintTTN groups positions, shipper and consignee lists, and objects, and each PrintShipper
 * flattens one party into plain string properties. GetPartner checks which of four party types it
 * received and copies the identifiers, names and address parts. Fields that a type does not supply
 * become empty strings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using LormeVan.BusinesLogic;
using LormeVan;

using LormeVan.TeltaRex.Modules.EGAIS.Models.GetData.TTN;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class PrintTTN
    {
        public TeltaRexBindingList<Position_v2> Positions { get; set; }
        public List<PrintShipper> Shipper { get; set; }
        public List<PrintShipper> Consigne { get; set; }
        public List<Object_v3> Object { get; set; }
    }

    /// <summary>
    /// Each call to GetPartner overwrites the mapped properties, so one instance can be refilled
    /// from another party.
    /// </summary>
    public class PrintShipper {
        public string ClientRegId { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string INN { get; set; }
        public string KPP { get; set; }
        public string Country { get; set; }
        public string RegionCode { get; set; }
        public string Address { get; set; }
        public Organization_v3 Organization { get; set; }
        public Partner_v3 Partner { get; set; }
        /// <summary>
        /// Checks for ULType, FLType, FOType and TSType in that order. A null or any other object
        /// matches none of them, leaving all properties unchanged. Organization and Partner are
        /// never set here.
        /// </summary>
        public void GetPartner(object fwb)
        {
            if (fwb is ULType)
            {
                ULType pt = fwb as ULType;
                this.INN = pt.INN;
                this.ClientRegId = pt.ClientRegId;
                this.FullName = pt.FullName;
                // A blank short name falls back to the full name: a ShortName of "  " with a
                // FullName of "A" yields "A".
                this.ShortName = string.IsNullOrWhiteSpace(pt.ShortName) ? pt.FullName : pt.ShortName;
                this.KPP = pt.KPP;
                this.Country = pt.address.Country;
                this.Address = pt.address.description;
                this.RegionCode = pt.address.RegionCode;
            }
            else if (fwb is FLType)
            {
                FLType pt = fwb as FLType;
                this.ClientRegId = pt.ClientRegId;
                this.FullName = pt.FullName;
                this.ShortName = string.IsNullOrWhiteSpace(pt.ShortName) ? pt.FullName : pt.ShortName;
                // FLType supplies no KPP here, so it is cleared rather than left over from an
                // earlier call.
                this.KPP = string.Empty;
                this.Country = pt.address.Country;
                this.Address = pt.address.description;
                this.RegionCode = pt.address.RegionCode;
                this.INN = pt.INN;
            }
            else if (fwb is FOType)
            {
                FOType pt = fwb as FOType;
                // FOType supplies no INN, KPP or region code, so all three are cleared.
                this.INN = string.Empty;
                this.ClientRegId = pt.ClientRegId;
                this.FullName = pt.FullName;
                this.ShortName = string.IsNullOrWhiteSpace(pt.ShortName) ? pt.FullName : pt.ShortName;
                this.KPP = string.Empty;
                this.Country = pt.address.Country;
                this.Address = pt.address.description;
                this.RegionCode = string.Empty;
            }
            else if (fwb is TSType)
            {
                // Same mapping as FOType: INN, KPP and RegionCode are cleared.
                TSType pt = fwb as TSType;
                this.INN = string.Empty;
                this.ClientRegId = pt.ClientRegId;
                this.FullName = pt.FullName;
                this.ShortName = string.IsNullOrWhiteSpace(pt.ShortName) ? pt.FullName : pt.ShortName;
                this.KPP = string.Empty;
                this.Country = pt.address.Country;
                this.Address = pt.address.description;
                this.RegionCode = string.Empty;
            }
        }
    }

}
