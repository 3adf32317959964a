/*
 * Holds one organization's ID, FSRAR ID, full and short names, INN, KPP and address as public
 * get/set properties, with no logic.
 */
using System;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class CurrentOrganization
    {
        public Int32 ID { get; set; }
        public String FsrarID { get; set; }
        public String FullName { get; set; }
        public String ShortName { get; set; }
        public String INN { get; set; }
        public String KPP { get; set; }
        public String Address { get; set; }
    }
}
