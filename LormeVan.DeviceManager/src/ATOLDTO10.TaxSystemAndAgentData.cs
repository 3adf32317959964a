/*
 * Maps a template's numeric tax-system code onto the FPC driver's tax-system parameter. For a
 * goods row with an agent type, it packs the supplier phone and name into a TLV byte array. Both
 * methods work only by setting and reading parameters on the static FPC object.
 */
using System.Data;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        private static void SetTaxSystem(Scripts.DataTemplate data)
        {
            switch(data.TaxSystem)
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
                // Codes outside 1–6, such as 0 or 7, get the same value as code 4.
                default:
                    FPC.setParam((int)AttributeNumber.TaxSystem, FPC.LIBFPTR_TT_ENVD);
                    break;
            }
        }

        private static void GetAgentData(DataRow good, out byte[] supplierInfo)
        {
            // A null result means the row has no agent data: AgentType is empty or whitespace.
            supplierInfo = null;

            if (string.IsNullOrWhiteSpace(good["AgentType"].ToString()))
                return;

            FPC.setParam(AttributeNumber.SupplierPhone, good["SupplierPhone"].ToString());
            FPC.setParam(AttributeNumber.SupplierName, good["SupplierName"].ToString());

            // Packs the two supplier parameters set just above, which are then read back as bytes
            // from the tag-value parameter.
            FPC.utilFormTlv();
            supplierInfo = FPC.getParamByteArray(FPC.LIBFPTR_PARAM_TAG_VALUE);
        }
    }
}
