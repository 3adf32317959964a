/*
 * Gathers the data for printing a waybill: goods positions, shipper and consignee lists and
 * related objects. PrintShipper turns any of four partner record kinds into one flat set of string
 * fields, filled by calling GetPartner on a new or reused instance.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS;
using LormeVan.UI.Components;

using System.CodeDom;
using System.Collections.Generic;
using System;

public class PrintTTN
{
    public TeltaRexBindingList<Position_v2> Positions { get; set; }
    public List<PrintShipper> Shipper { get; set; }
    public List<PrintShipper> Consigne { get; set; }
    public List<Object_v2> Object { get; set; }
}

public class PrintShipper
{
    public string ClientRegId { get; set; }
    public string FullName { get; set; }
    public string ShortName { get; set; }
    public string INN { get; set; }
    public string KPP { get; set; }
    public string Country { get; set; }
    public string RegionCode { get; set; }
    public string Address { get; set; }

    /// <summary>
    /// Checks the argument's runtime type against the four partner kinds in turn and copies from
    /// the first match. For null or any other type, nothing is assigned and all fields keep their
    /// earlier values.
    /// </summary>
    public void GetPartner(object fwb)
    {
        if (fwb is ULType)
        {
            var partner = fwb as ULType;
            INN = partner.INN;
            ClientRegId = partner.ClientRegId;
            FullName = partner.FullName;
            // A null, empty or whitespace-only short name falls back to the full name, so a
            // ShortName of "  " prints FullName instead.
            ShortName = string.IsNullOrWhiteSpace(partner.ShortName) ? partner.FullName : partner.ShortName;
            KPP = partner.KPP;
            Country = partner.address.Country;
            Address = partner.address.description;
            RegionCode = partner.address.RegionCode;
        }
        else if (fwb is FLType)
        {
            var partner = fwb as FLType;
            INN = partner.INN;
            ClientRegId = partner.ClientRegId;
            FullName = partner.FullName;
            ShortName = string.IsNullOrWhiteSpace(partner.ShortName) ? partner.FullName : partner.ShortName;
            // This kind has no KPP, so the field is set to an empty string rather than left
            // holding a value from an earlier call.
            KPP = string.Empty;
            Country = partner.address.Country;
            Address = partner.address.description;
            RegionCode = partner.address.RegionCode;
        }
        else if (fwb is FOType)
        {
            var partner = fwb as FOType;
            // This kind has no INN, KPP or region code, so all three become empty strings rather
            // than null.
            INN = string.Empty;
            ClientRegId = partner.ClientRegId;
            FullName = partner.FullName;
            ShortName = string.IsNullOrWhiteSpace(partner.ShortName) ? partner.FullName : partner.ShortName;
            KPP = string.Empty;
            Country = partner.address.Country;
            Address = partner.address.description;
            RegionCode = string.Empty;
        }
        else if (fwb is TSType)
        {
            var partner = fwb as TSType;
            // Same as the branch above: INN, KPP and RegionCode are cleared to empty strings, and
            // only ID, names, country and address are copied.
            INN = string.Empty;
            ClientRegId = partner.ClientRegId;
            FullName = partner.FullName;
            ShortName = string.IsNullOrWhiteSpace(partner.ShortName) ? partner.FullName : partner.ShortName;
            KPP = string.Empty;
            Country = partner.address.Country;
            Address = partner.address.description;
            RegionCode = string.Empty;
        }

    }

}
