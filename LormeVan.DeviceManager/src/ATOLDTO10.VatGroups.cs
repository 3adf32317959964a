/*
 * Converts a numeric VAT group code into an FPC tax constant for the ATOLDTO10 class, using a
 * switch over codes 1 to 6.
 */
using System.Security.Cryptography.X509Certificates;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        static private int GetVatGroup(int VatGroupCode)
        {
            switch (VatGroupCode)
            {
                case 1:
                    return FPC.LIBFPTR_TAX_VAT20;


                case 2:
                    return FPC.LIBFPTR_TAX_VAT10;

                case 3:
                    return FPC.LIBFPTR_TAX_VAT0;

                case 4:
                    return FPC.LIBFPTR_TAX_NO;

                case 5:
                    return FPC.LIBFPTR_TAX_VAT120;

                case 6:
                    return FPC.LIBFPTR_TAX_VAT110;

                // Codes outside 1 to 6, including zero or negative values, return the same
                // constant as code 4 and are not rejected.
                default:
                    return FPC.LIBFPTR_TAX_NO;
            }
        }
    }
}
