/*
 * Part of the NEVA fiscal printer class: it translates the application's payment type codes into
 * FPC payment constants and resets the static FPC and FPObject references.
 */
using System;
using System.Drawing.Imaging;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        /// <summary>
        /// Both fields are static, so nulling them affects every NEVA instance at once.
        /// </summary>
        public static void ClearObjects()
        {
            FPC = null;
            FPObject = null;
        }

        /// <summary>
        /// Casts the raw code to ECodeTypePay; any value without a case, including out-of-range
        /// integers, falls to default and is treated as cash.
        /// </summary>
        private int PaidMode(int payType)
        {
            switch ((ECodeTypePay)payType)
            {
                case ECodeTypePay.Cash:
                    return FPC.LIBFPTR_PT_CASH;

                case ECodeTypePay.Card:
                case ECodeTypePay.Electron:
                    return FPC.LIBFPTR_PT_ELECTRONICALLY;

                case ECodeTypePay.CardRecurs:
                case ECodeTypePay.FoodVoucher:
                case ECodeTypePay.Account:
                    return FPC.LIBFPTR_PT_PREPAID;

                case ECodeTypePay.QRCode:
                    return FPC.LIBFPTR_PT_CREDIT;

                default:
                    return FPC.LIBFPTR_PT_CASH;
            }
        }

        protected override void Dispose(bool disposing)
        {

            base.Dispose(disposing);
        }

        private static string nevaConfig = String.Empty;

    }
}
