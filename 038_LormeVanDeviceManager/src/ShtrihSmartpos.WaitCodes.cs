namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        // Коды, на которых Z-отчёт (ShtrihSmartpos.7) перестаёт ждать WaitForPrinting:
        // те же -34, 0x50 и 0, что в CheckPrint (ShtrihSmartpos.Fiscal) и ResultCode (ShtrihSmartpos.10).

        private enum EResultCode
        {
            Timeout = ResultCode.NonFiscalDocumentNotFinished,
        }

        private enum EPrinterStatus
        {
            Ready = ResultCode.DocumentNotPrinted,
        }

        private enum ErrorCode
        {
            NoError = ResultCode.OperationSuccessful,
        }
    }
}
