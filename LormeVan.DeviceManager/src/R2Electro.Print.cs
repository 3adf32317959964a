/*
 * Routes a print request to a service document, a sale or a refund, and also prints front-office
 * report lines to the fiscal device. Each path opens the device connection, reads the
 * open-document state, checks device errors, prints its rows and closes the connection.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            // The service type is checked first, so a service request prints a service document
            // whatever the operation type is.
            if (ePrintTypeCode == EPrintTypeCode.Service)
                return ServiceDoc();

            if (_context.Data.opData.OperType == ECodeOperationType.Sale)
                return Sale();

            // Any operation type other than Sale is printed through the refund path.
            return RefundSale();
        }

        private bool ReportFront()
        {
            try
            {
                if (!ConnectionOpen(EPrintTypeCode.Service))
                    return false;

                CheckOpenDocument();

                //Проверка ошибок
                if (!CheckError(EventType.Standart))
                    return false;

                foreach (var printRow in _context.Data.ReportFrontText)
                {
                    // The password and the text are set on FPC before each PrintString call, which
                    // prints the current StringForPrinting as one line.
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.StringForPrinting = printRow;
                    FPC.PrintString();
                }

                AppLogs.MessageLog(string.Format(Lang.ВыполненаПечатьОтчётаИзФронта, _context.Device.Name, _context.Data.ReportFrontName), ELogStatus.Information);

                CloseConnection();

                return true;
            }
            catch (Exception ex)
            {
                // A failure is logged and the connection is still closed, so the method returns
                // false instead of throwing.
                AppLogs.MessageLog(ex, string.Format(Lang.НеУдалосьВыполнитьПечатьОтчётаИзФронта, _context.Device.Name, _context.Data.ReportFrontName), ELogStatus.Information, false, true);
                CloseConnection();
                return false;
            }
        }

        private bool ServiceDoc()
        {
            //Подключение к кассе
            if (!ConnectionOpen(EPrintTypeCode.Service))
                return false;

            // The discount total is zeroed before any template part is printed, so a total left
            // from an earlier document is not carried into this one.
            _context.Data.TotalDiscountSum = 0;

            //Открытие смены и Чтение статуса фискальника
            CheckOpenDocument();

            //Проверка ошибок
            if (!CheckError(EventType.Standart))
                return false;

            PrintString(EPartTemplate.Header, null);

            if (_context.Data.opData.PrintItems.Count > 0)
            {
                foreach (var item in _context.Data.GetReceiptPrintItems(true))
                {
                    // Each item's data row is filled in before its Details template row is
                    // printed.
                    methodsFiscal.FillDataRow(item, _context.Data);
                    PrintString(EPartTemplate.Details, item);
                }
            }

            PrintString(EPartTemplate.Footer, null);

            if (!CheckPrint())
                return false;

            // The receipt is cut with an argument of 3 only when the device supports cutting and
            // isCutCheck shows it has not been cut yet.
            if (!isCutCheck && _context.Device.IsCut)
                CutCheck(3);

            AppLogs.MessageLog(string.Format(Lang.СлужебныйЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name), ELogStatus.Information);

            CloseConnection();

            return true;
        }

        private bool Sale()
        {
            if (!ConnectionOpen(EPrintTypeCode.Fiscal))
                return false;

            // The connection is opened as fiscal before the online or non-online sale flow is
            // chosen.
            if (IsOnlineFP)
                return SaleOnline();
            else
                return SaleNotOnline();
        }

    }
}
