// The EDO operators: the number stored in the EDO device (Devices_v2.EDOProvider) and in CurrentSettings_v2.EDOProvider.
// 1 and 3 sign with a certificate, 2 and 4 (Belarus) log in with a login and a password; 0 is no operator.
namespace CylaRen
{
    public enum EDOProvider
    {
        None = 0,
        Platform = 1,
        Contour = 2,
        Potok = 3,
        Bidmart = 4,
    }
}

namespace LormeVan.BusinesLogic.Enums
{
    /// <summary>The same operator numbers as CylaRen.EDOProvider, by the names fEDOConnectorMain reads.</summary>
    public enum EEdoProvider
    {
        None = CylaRen.EDOProvider.None,
        Platforma = CylaRen.EDOProvider.Platform,
        CTT = CylaRen.EDOProvider.Contour,
        PotokMinjkh = CylaRen.EDOProvider.Potok,
        BIDMART = CylaRen.EDOProvider.Bidmart,
    }
}

namespace CylaRen
{
    /// <summary>The same operator numbers by the names the document lists use (Dn - the Belarus operators).</summary>
    public enum EProvider
    {
        Platforma = EDOProvider.Platform,
        Dn = EDOProvider.Contour,
        Potok = EDOProvider.Potok,
        Dn_TEST = EDOProvider.Bidmart,
    }

    /// <summary>The same operator numbers by the names of the Belarus documents' tab (EDO - the operator that sends outgoing UPD).</summary>
    public enum EDOProviderDesignation
    {
        EDO = EDOProvider.Platform,
        Ctt = EDOProvider.Contour,
        BidMart = EDOProvider.Bidmart,
    }
}
