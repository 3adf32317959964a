/*
 * Declares two private enums inside the partial NEVA class that name numeric codes, attribute
 * numbers and error codes, for use by the class's other parts.
 */
using CsvHelper;
using CsvHelper.Configuration;
using System.Data.OleDb;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Xml.Schema;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        #region Fields

        /// <summary>
        /// Each member maps a name to an integer code, which a cast recovers:
        /// (int)AttributeNumber.TaxSystem yields 1055. Members are not listed in numeric order.
        /// </summary>
        private enum AttributeNumber
        {
            TaxSystem = 1055,
            MarkGood = 1162,
            TypeGood = 1212,
            TypePay = 1214,
            ClientAddress = 1008,
            OperatorName = 1021,
            SupplierPhone = 1171,
            OperatorIdentityNumber = 1203,
            AgentType = 1222,
            SupplierData = 1224,
            SupplierName = 1225,
            SupplierIdentity = 1226,
            PartnerName = 1227,
            PartnerIdentityNumber = 1228
        }

        /// <summary>
        /// Codes are written in hex, with NotError as 0. MarkNotChecked, 0x01A4 (420), is the only
        /// value above one byte.
        /// </summary>
        private enum ErrorFP
        {
            NotError = 0x00,
            InvalidPositionCount = 0x6E,
            NotLoginOperator = 0xC4,
            NotCashInFP = 0x50,
            NotCorrectData = 0x94,
            DENIED_BY_LICENSE = 0x60,
            FullDataFD = 0x89,
            NotPaper = 0x2C,
            Session24Hours = 0x44,
            SessionClose = 0x49,
            ReceiptSaleOpen = 0x45,
            ReceiptRefundOpen = 0x43,
            ReceiptOpen = 0x52,
            SyncTime = 0xDA,
            MarkNotChecked = 0x01A4
        }
        #endregion
    }
}
