namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        /// <summary>
        /// Режим устройства (FPC.ECRMode), как в CheckOpenDocument драйвера ШтрихМ: 2 - открытая смена,
        /// 3 - открытая смена, 24 часа закончились, 4 - закрытая смена, 8 - открыт чек.
        /// </summary>
        private enum ERomModeNamber
        {
            OpenSession = 2,
            Session24Hour = 3,
            CloseSharp = 4,
            OpenReceipt = 8,
        }

        /// <summary>Код, который CheckOpenDocument ставит в ResultCode при смене больше 24 часов (ErrorFP.Session24Hours)</summary>
        private enum EDummyStatusNamber
        {
            Session24 = ErrorFP.Session24Hours,
        }

        /// <summary>Код, который CheckOpenDocument ставит в ResultCode при закрытой смене (ErrorFP.SessionClose)</summary>
        private enum EStatusNamber
        {
            SharpClosed = ErrorFP.SessionClose,

            /// <summary>Коды, на которых X-отчёт перестаёт ждать WaitForPrinting: те же -34, 0x50 и 0, что в CheckPrint (R2Electro.MarksAndTaxes)</summary>
            Busy = ErrorFP.NotPaper34,
            Printing = 0x50,
            OK = ErrorFP.NotError,
        }
    }
}
