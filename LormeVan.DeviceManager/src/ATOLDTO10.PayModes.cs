/*
 * Translates an integer payment-type code into the fiscal driver's payment-method constant, with
 * static settings kept alongside for the device class.
 */
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using RestSharp;
using RestSharp.Authenticators;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        #region ATOL Methods

        public static string AtolConfig = string.Empty;

        private static int ffdVersion = 115;
        private static int validationResult = 0;


        private static int PaidMode(int PayType)
        {
            switch ((ECodeTypePay)PayType)
            {
                case ECodeTypePay.Cash:
                    return FPC.LIBFPTR_PT_CASH;
                case ECodeTypePay.Account:
                // Account and card payments both report as electronic.
                case ECodeTypePay.Card:
                    return FPC.LIBFPTR_PT_ELECTRONICALLY;
                case ECodeTypePay.Prepay:
                    return FPC.LIBFPTR_PT_PREPAID;
                case ECodeTypePay.Credit:
                    return FPC.LIBFPTR_PT_CREDIT;
                // Integers with no matching enum member also land here, since the cast does not
                // validate, so they print as cash.
                default:
                    return FPC.LIBFPTR_PT_CASH;

            }

        }

        #endregion
    }
}
