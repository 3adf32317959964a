namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        // Коды, на которых Z-отчёт (ShtrihSmartpos.AgentPartnerAndReportZ) перестаёт ждать WaitForPrinting:
        // те же -34, 0x50 и 0, что в CheckPrint (ShtrihSmartpos.Fiscal) и ResultCode (ShtrihSmartpos.SessionAndInfo).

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
