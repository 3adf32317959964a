/*
 * Groups three per-user boolean switches with a set of string constants whose values are the
 * PascalCase form of their names. It also holds two boolean constants fixed at true.
 */
using Newtonsoft.Json;

namespace LormeVan.BusinesLogic
{
    public class UserOption
    {
        public bool ManualEditNoteDeletePosition { get; set; }

        public bool CreateDocCopyInOperation { get; set; }

        public bool CreateDocCopyInManager { get; set; }

        public const string MULTI_CARD_PAY = "MultiCardPay";

        public const string PAY_CERT = "PayCert";

        public const string PRINT_DRAFT = "PrintDraft";

        public const string CHANGE_QUANTITY = "ChangeQuantity";

        public const string SAVE_DRAFT_DOCUMENT = "SaveDraftDocument";

        public const string MASS_CHANGE_DICTIONARIES = "MassChangeDictionaries";

        public const string RECEIPT_EXPENSE = "ReceiptExpense";

        public const string SERVICE_PRINT_RESTAURANT = "ServicePrintRestaurant";

        public const string DISPLAY_ORDERS = "DisplayOrders";

        public const string IMPORT_EXCEL_TYPE = "ImportExcelType";

        public const string WRITE_OFF_CERTIFICATE_BALANCE = "WriteOffCertificateBalance";

        /// <summary>
        /// As const values, FullInventory and OpenDeferReceipts are copied into calling code at
        /// compile time. Changing them requires rebuilding the callers, and they cannot differ per
        /// user.
        /// </summary>
        public const bool FullInventory = true;

        public const bool OpenDeferReceipts = true;

        public const string DELIVERY_WORK = "DeliveryWork";

        public const string SETS_WORK = "SetsWork";
    }
}
