/*
 * Gives names to integer codes used by the R2Electro partial class, so they can be compared by
 * name instead of as raw numbers.
 */
using System;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        /// <summary>
        /// Has a single member, with the value 7.
        /// </summary>
        private enum EDataType { String = 7, }

        private enum ErrorFP
        {
            /// <summary>
            /// Every value in this enum is distinct, so each integer code matches at most one name.
            /// </summary>
            NotError = 0,

            NotConn = -1,
            NotAvailablePort = -2,
            PortUsed = -3,
            ConnectTimeout = -8,
            
            NotLoginOperator = 196,
            NotForCurrentFP = 55,
            NotForCurrentMode = 115,
            NotCashInFP = 70,
            NotCorrectData = 148,
            NotPaper = 107,
            /// <summary>
            /// Each paper condition has two codes, 107 and -34; the session conditions below are
            /// set up the same way, with 22 and 78.
            /// </summary>
            NotPaper34 = -34,
            NotCorrectMark = 211,
            Session24Hours_v2 = 22,
            Session24Hours = 78,


            SessionOpen = -3837,
            SessionClose = 73,

            BufferFull = 75,
            NoCorrectCardSum = 77,

            ReceiptRefundOpen = -3821,
            ReceiptOpen = 82,

            WaitCommandPrint = 88,
            NotFullPay = 69,

            SyncTime =  218,

            PrintError145 = 145
        }
    }
}
