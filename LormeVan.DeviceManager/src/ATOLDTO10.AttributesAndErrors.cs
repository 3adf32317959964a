using HWND = System.IntPtr;
using UINT = System.UInt32;
using DT = System.DateTime;
using ST = System.String;
using LPCWSTR = System.String;
using BOOL = System.Boolean;
using INT = System.Int32;
using LONGLONG = System.Int64;
using LPINT = System.Int32;
using NUM = System.Decimal;

using System;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        /// <summary>
        /// Each value is the fiscal tag number sent to the register, so the numbers must stay
        /// exactly as they are. The member names only label them.
        /// </summary>
        private enum AttributeNumber
        {
            TaxSystem = 1055, 
                // Код товара (тег 1162).
                MarkGood = 1162,
	            // Тип номенклатуры (тег 1212).
	            TypeGood = 1212,
	            // Адрес покупателя (тег 1008).
	            ClientAddress = 1008,
	            // ФИО кассира (тег 1021).
	            OperatorName = 1021,
	            //Телефон поставщика (тег 1171).
	            SupplierPhone = 1171,
                OperatorIdentityNumber = 1203, 
	            //признак агента по предмету расчета (тег 1222)
                AgentType = 1222,
                //Данные поставщика перевода
                SupplierData = 1224,
                //Наименование  поставщика перевода (тег 1225)
                SupplierName = 1225,
                //ИНН Поставщика перевода (тег 1226)
                SupplierIdentity = 1226,
                PartnerName = 1227,
                PartnerIdentityNumber = 1228

        }
        /// <summary>
        /// Each value must equal the numeric code the register reports. Zero means no error, so an
        /// unset ErrorFP field reads as no error.
        /// </summary>
        private enum ErrorFP
        {
            /// <summary>
            /// Members are not in numeric order. Order does not matter because every value is
            /// explicit.
            /// </summary>
            DENIED_BY_LICENSE = 96,
            MarkNotChecked = 420,
            NotCashInFP = 80,
            NotCorrectData = 148,
            Session24Hours = 68,
            InvalidPositionCount = 110,
            FullDataFD = 137,
            NotPaper = 44,
            ReceiptSaleOpen = 69,
            ReceiptRefundOpen = 67,
            // Чек открыт
            ReceiptOpen = 82,
            SyncTime = 218,
            // Сессия закрыта
            SessionClose = 73,
            NotLoginOperator = 196,
            //  нет Errors
            NotError = 0
        }    
    }
}
