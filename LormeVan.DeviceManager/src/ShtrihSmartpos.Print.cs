/*
 * Prints documents on a fiscal device through the FPC driver object, using the device and receipt
 * data held in _context. Print sends service print requests to ServiceDoc, refund-client
 * operations to RefundSale and all others to Sale. ServiceDoc and ReportFront run the same steps
 * in order: open a service-mode connection, call CheckOpenDocument and CheckError, print lines,
 * then log and close the connection. ReportFront prints ready-made report lines, while ServiceDoc
 * prints header, item and footer templates and may cut the paper.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        #region Print

        /// <summary>
        /// Метод печати чеков конкретного устройства
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {             
            // The print type is checked first, so a service request never reaches the
            // operation-type checks.
            if (ePrintTypeCode == EPrintTypeCode.Service)
                return ServiceDoc();

            // Only the ПродажаВозврат operation type goes to RefundSale; every other operation type
            // falls through to Sale.
            if (this._context.Data.opData.OperType == ECodeOperationType.RefundClient)
                return RefundSale();

            return Sale();
        }

        /// <summary>
        /// Печать отчета из фронта. 
        /// </summary>
        /// <returns></returns>
        private bool ReportFront()
        {
            try
            {
                // A failed open returns false before any command is sent.
                if (!ConnectionOpen(EPrintTypeCode.Service))
                    return false;

                CheckOpenDocument();
                if (!CheckError())
                    return false;

                // Each line goes out as its own print command, with the password set again before
                // every string. An empty ReportFrontText prints nothing but still logs success and
                // returns true.
                foreach (string str in this._context.Data.ReportFrontText)
                {
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.StringForPrinting = str;
                    FPC.PrintString();
                }
                AppLogs.Info(Lang.ВыполненаПечатьОтчётаИзФронта, this._context.Device.Name, this._context.Data.ReportFrontName);
                
                CloseConnection();
                return true;
            }
            catch (Exception e)
            {
                // Any exception from the driver calls ends here: the connection is closed and
                // false is returned instead of the exception.
                AppLogs.MessageLog(e, String.Format(Lang.НеУдалосьВыполнитьПечатьОтчётаИзФронта, this._context.Device.Name, this._context.Data.ReportFrontName));
                CloseConnection();
                return false;
            }
        } 

        /// <summary>
        /// Печать служебного чека 
        /// </summary>
        /// <returns></returns>
        private bool ServiceDoc()
        {
            if (!ConnectionOpen(EPrintTypeCode.Service))
                return false;

            // Clears any discount total left in the shared data before the templates are printed.
            this._context.Data.TotalDiscountSum = 0;

            CheckOpenDocument();                        //Команда закрытия документа

            if (!CheckError())
                return false;

            PrintString(EPartTemplate.Header);          //Печать информации шапки            

            // Each item from GetReceiptPrintItems(true) is filled by FillDataRow before its
            // Details template is printed.
            if (this._context.Data.opData.PrintItems.Count > 0)
            { 
                foreach (ReceiptPrintItem recPrItem in this._context.Data.GetReceiptPrintItems(true))
                {
                    methodsFiscal.FillDataRow(recPrItem, this._context.Data);
                    PrintString(EPartTemplate.Details, recPrItem);
                }
            }

            PrintString(EPartTemplate.Footer);
            
            // If CheckPrint fails, the method returns false here, skipping the cut, the success
            // log and CloseConnection.
            if (!CheckPrint())                                      //Печать подвала и закрытие чека. Финала
                return false;

            // The paper is cut only when the device is set to cut and isCutCheck is false.
            if (!isCutCheck && this._context.Device.IsCut) CutCheck(3); //Обрезка чека

            AppLogs.Info(Lang.СлужебныйЧекРаспечатанУспешноДокументЗакрыт, this._context.Device.Name);
            CloseConnection();                                                         //Закрытие соединения с устройством  

            return true;
        }

        #endregion Print
    }
}
