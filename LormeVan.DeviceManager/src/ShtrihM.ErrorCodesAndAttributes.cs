/*
 * Gathers the fixed numeric codes the partial ShtrihM class uses, in two private nested enums: one
 * for result and error codes, one for numbered attributes.
 */
using System;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihM:IDisposable
    {
      
        /// <summary>
        /// Zero means no error. Values mix negative codes with positive ones written in decimal or
        /// hex; for example, 0x37 is 55, 0x94 is 148 and 0x91 is 145.
        /// </summary>
        private enum ErrorFP
        {
            NotError = 0,
            NotConn = (-1),
            NotAvailablePort = (-2),
            PortUsed = (-3),
            NotTimeout = (-8),
            NotLoginOperator = 196,
            NotForCurrentFP = 0x37,
            NotForCurrentMode = 0x73,
            NotCashInFP = 70,
            NotCorrectData = 0x94,
            NotPaper = 0x6b,
            NotPaper34 = (-34),
            NotCorrectMark = 0xD3,
            Session24Hours = 78,
            SessionOpen = (-3837),
            SessionClose = 73,
            ReceiptRefundOpen = (-3821),
            ReceiptOpen = 82,
            WaitCommandPrint = 88,
            NotFullPay = 69,
            SyncTime = 0xDA,
            PrintError145 = 0x91
        }
        /// <summary>
        /// The numbers are neither sequential nor ordered, so each member must keep its exact
        /// value.
        /// </summary>
        private enum AttributeNumber
        {
            TypeGood = 1212,
            ClientAddress = 1008,
            RefundSignDoc = 1192,
            OperatorName = 1021,
            OperatorIdentityNumber = 1203,
            AgentType = 1222,
            SupplierData = 1224,
            SupplierName = 1225,
            SupplierIdentity = 1226,
            SupplierPhone = 1171,
            PartnerName = 1227,
            PartnerIdentityNumber = 1228
        }
    }
}
