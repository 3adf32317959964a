/*
 * Sets a goods row's agent type, supplier identity and supplier data as parameters through FPC,
 * skipping all three when AgentType is blank.
 */
using System.Data;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        private static void SendAgentData(DataRow good, byte[] supplierInfo)
        {
            // A blank or whitespace AgentType means no agent parameters are set, so supplierInfo
            // is ignored too.
            if (string.IsNullOrWhiteSpace(good["AgentType"].ToString())) return;
            FPC.setParam(ATOLDTO10.AttributeNumber.AgentType, GetAgentType(good["AgentType"].ToString()));
            FPC.setParam(ATOLDTO10.AttributeNumber.SupplierIdentity, good["SupplierIdentity"].ToString());
            FPC.setParam(ATOLDTO10.AttributeNumber.SupplierData, supplierInfo);
            return;
        }

        private static object GetAgentType(string agentType)
        {
            // Any string, "64" or otherwise, returns LIBFPTR_AT_ANOTHER.
            switch (agentType)
            {
                case "64":
                    return FPC.LIBFPTR_AT_ANOTHER;
                default:
                    return FPC.LIBFPTR_AT_ANOTHER;
            }
        }
    }

}
