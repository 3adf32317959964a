/*
 * Sets the fiscal printer's tax system from a numeric code in the shared context, and packs a
 * receipt item's agent supplier phone and name into a byte block. Both methods write parameters
 * through FPC before a later library call uses them.
 */
using System.Drawing.Imaging;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        private void SetTaxSystem()
        {
            // Codes 1 to 6 each select their own library constant. Any other value, including 0,
            // falls through to the same constant as code 4.
            switch (_context.Data.TaxSystem)
            {
                case 1:
                    FPC.setParam((int)AttributeNumber.TaxSystem, FPC.LIBFPTR_TT_OSN);
                    break;
                case 2:
                    FPC.setParam((int)AttributeNumber.TaxSystem, FPC.LIBFPTR_TT_USN_INCOME);
                    break;
                case 3:
                    FPC.setParam((int)AttributeNumber.TaxSystem, FPC.LIBFPTR_TT_USN_INCOME_OUTCOME);
                    break;
                case 4:
                    FPC.setParam((int)AttributeNumber.TaxSystem, FPC.LIBFPTR_TT_ENVD);
                    break;
                case 5:
                    FPC.setParam((int)AttributeNumber.TaxSystem, FPC.LIBFPTR_TT_ESN);
                    break;
                case 6:
                    FPC.setParam((int)AttributeNumber.TaxSystem, FPC.LIBFPTR_TT_PATENT);
                    break;
                default:
                    FPC.setParam((int)AttributeNumber.TaxSystem, FPC.LIBFPTR_TT_ENVD);
                    break;
            }
        }




        void GetAgentData(ReceiptPrintItem printItem, out byte[] supplierInfo)
        {
            supplierInfo = null;
            // When AgentType is null, empty or whitespace, supplierInfo stays null. Otherwise
            // Partner must be non-null, because its fields are read.
            if (string.IsNullOrWhiteSpace(printItem.AgentType))
                return;
            FPC.setParam(AttributeNumber.SupplierPhone, printItem.Partner.Phone);
            FPC.setParam(AttributeNumber.SupplierName, printItem.Partner.PrintName);
            // The phone and name must be set before this call packs them. The packed bytes are
            // read back only afterwards, from the tag-value parameter.
            FPC.utilFormTlv();
            supplierInfo = FPC.getParamByteArray(FPC.LIBFPTR_PARAM_TAG_VALUE);
        }
    }
}
