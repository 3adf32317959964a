using System;
using LormeVan.DeviceManager.Models;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Declared without an access modifier, so the interface is internal to this assembly.
    /// Members are the ones PrinterService calls on a driver; FiscalPrintBase implements them all.
    /// </summary>
    interface IFiscalPrint : IDisposable
    {
        /// <summary>
        /// The print mode decides between fiscal, service or fiscal-by-sum printing of the sale.
        /// </summary>
        bool Sale(EPrintTypeCode ePrintTypeCode);
        bool RefundSale(EPrintTypeCode ePrintTypeCode);
        bool Print();
        bool Print(EPrintTypeCode ePrintTypeCode);
        bool PrintReport(EReceiptType receiptType);
        bool PrintExpense();
        bool PrintCorrect();
        bool Prepayment();
        /// <summary>
        /// Unlike the other members, this returns nothing, so a caller gets no result value from
        /// it.
        /// </summary>
        void OpenDrawer();
        bool MoneyInOut();
        bool ReportX();
        bool ReportZ();
        bool IsDrawerOpen();
        bool CheckDateTime();
        bool ChangeDateTime();
        bool ForcedOpenShift();
        FiscalPrintInfo GetInfo();
        void GetDocs();
        void SetShiftClose();
    }
}
