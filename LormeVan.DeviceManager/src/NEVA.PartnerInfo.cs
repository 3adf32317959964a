
/*
 * Packs the partner's print name and identity number into one TLV byte array, then attaches it as
 * receipt partner info; a null array from the first step makes the second do nothing.
 */
namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        private void PreparingPartnerInfo(out byte[] result)
        {
            // Null stays the result when ffdVersion isn't 120 or the identity number is blank.
            result = null;

            if (ffdVersion != 120)
                return;

            if (string.IsNullOrWhiteSpace(_context.Data.Partner.IdentityNumber))
                return;

            FPC.setParam(EReceiptProperty.PartnerName, _context.Data.Partner.PrintName);
            FPC.setParam(EReceiptProperty.PartnerIdentity, _context.Data.Partner.IdentityNumber);
            // Both values must be set first so the formed TLV holds them together.
            FPC.utilFormTlv();
            result = FPC.getParamByteArray(FPC.LIBFPTR_PARAM_TAG_VALUE);
        }

        private void ApplyPartnerInfo(byte[] partnerInfo)
        {
            if (partnerInfo == null)
                return;
            
            FPC.setParam(EReceiptProperty.PartnerInfo, partnerInfo);
        }
    }
}
