/*
 * Belongs to the NEVA fiscal printer class: it passes a receipt item's agent attributes to FPC and
 * sends each print request to either the service document or the sale/refund path.
 */
using LormeVan.BusinesLogic;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        void SendAgentData(ReceiptPrintItem printItem, byte[] supplierInfo)
        {
            // An empty or whitespace-only agent type means no agent attributes are set for this
            // item.
            if (string.IsNullOrWhiteSpace(printItem.AgentType))
                return;

            // The agent type, supplier identity and supplier data are set as three FPC parameters
            // in turn.
            FPC.setParam(AttributeNumber.AgentType, GetAgentType(printItem.AgentType));
            FPC.setParam(AttributeNumber.SupplierIdentity, printItem.Partner.IdentityNumber);
            FPC.setParam(AttributeNumber.SupplierData, supplierInfo);
        }

        dynamic GetAgentType(string agentType)
        {
            return agentType == "64" ? FPC.LIBFPTR_AT_ANOTHER : FPC.LIBFPTR_AT_ANOTHER;
        }

        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            // Only the Service code prints a service document; every other code takes the sale or
            // refund path.
            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                return ServiceDoc();
            }
            else
            {
                var operType = _context.Data.opData.OperType;
                return SaleOrRefund();
            }
        }
    }
}
