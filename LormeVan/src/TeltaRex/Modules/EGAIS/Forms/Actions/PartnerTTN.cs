/*
 * Carries seven settable string properties describing a partner, all defaulting to null, with no
 * methods, validation or derived values.
 */
using LormeVan.BusinesLogic;
using LormeVan.Components;
using Newtonsoft.Json;
using RestSharp;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class PartnerTTN
    {
        public string ClientRegId { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string INN { get; set; }
        public string KPP { get; set; }
        public string address { get; set; }
        public string Country { get; set; }
    }
}
