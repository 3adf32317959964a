/*
 * Simulates a fiscal printer: instead of talking to a device, each operation opens a dialog where
 * the operator picks a result code. CheckCode turns that code into success or into a logged error
 * stored in data.Response. Print chooses refund or sale from the operation type, and reports, cash
 * moves and non-fiscal prints also go through CheckCode. Code 2 takes a Z report through a second
 * dialog and still fails the first call, so it must be repeated.
 */
using LormeVan.BusinesLogic;
using System;

namespace LormeVan.DeviceManager
{
    public class FakeDevice : FiscalPrintBase
    {
        private TemplateReceipt Template;
        private Scripts.DataTemplate data;
        /// <summary>
        /// Set once at construction: message boxes are shown only if the data had no Response then,
        /// and later writes to Response do not change it.
        /// </summary>
        private bool IsOpenMsgBox { get; set; }
        public FakeDevice(IFiscalPrinterContext context) : base(context)
        {
            this.Template = context.Template;
            this.data = context.Data;
            IsOpenMsgBox = string.IsNullOrEmpty(data.Response);
        }

        /// <summary>
        /// Builds straight from data and template, passing a null context to the base.
        /// </summary>
        public FakeDevice(Scripts.DataTemplate data, TemplateReceipt Template) : base(null)
        {
            this.Template = Template;
            this.data = data;
            IsOpenMsgBox = string.IsNullOrEmpty(data.Response);
        }

        public bool Sale(EPrintTypeCode TypePrint)
        {
            if (TypePrint == EPrintTypeCode.Fiscal)
                return Sale();
            else
                return CheckCode("Не фискальный чек (продажа)");
        }

        public bool RefundSale(EPrintTypeCode TypePrint)
        {
            if (TypePrint == EPrintTypeCode.Fiscal)
                return RefundSale();
            else
                return CheckCode("Не фискальный чек (возврат)");
        }

        /// <summary>
        /// A fiscal refund succeeds at once with no dialog, unlike a fiscal sale.
        /// </summary>
        private bool RefundSale()
        {
            return true;
        }

        /// <summary>
        /// Печать чека: продажа, или возврат для возврата от покупателя.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            // A null opData compares unequal to RefundClient through the null-conditional, so it
            // is treated as a sale.
            return data.opData?.OperType == ECodeOperationType.RefundClient ? RefundSale(ePrintTypeCode) : Sale(ePrintTypeCode);
        }

        public override bool PrintReport(EReceiptType receiptType)
        {
            switch (receiptType)
            {
                case EReceiptType.ReportX: return ReportX();
                case EReceiptType.ReportZ: return ReportZ();
                default: return CheckCode("Отчёт");
            }
        }

        bool CheckCode(string currentAction)
        {
            // The till prints on a worker thread. The window opens on the thread of the program's windows: Mono's ShowDialog
            // disables and enables every open window from the thread that shows it, while their own thread may be painting.
            var programWindow = System.Windows.Forms.Application.OpenForms.Count > 0 ? System.Windows.Forms.Application.OpenForms[0] : null;
            // The Invoke re-enters CheckCode on the window's thread, where InvokeRequired is
            // false, so the dialog opens there and the boxed result is unboxed here; with no open
            // forms the dialog opens on the calling thread.
            if (programWindow != null && programWindow.InvokeRequired)
                return (bool)programWindow.Invoke(new Func<string, bool>(CheckCode), currentAction);
            using (DorroTra.FP.FakeDevice.FFakeCodes fCods = new DorroTra.FP.FakeDevice.FFakeCodes(currentAction))
            {
                fCods.ShowDialog();

                // Read after the dialog closes: 0 means success, and every other value fails with
                // its own message.
                int code = fCods.resultCode;

                switch (code)
                {
                    case 0:
                        return true;
                    case 1:
                        data.Response = AppLogs.MessageLog("Фиктивный. Нет связи с устройством.", ELogStatus.Error, IsOpenMsgBox);
                        return false;
                    case 2:
                        // Logged without a message box, because one of the two messages below
                        // follows.
                        data.Response = AppLogs.MessageLog("Фиктивный. Смена превысила 24 часа. Будет предпринята попытка снятия Z отчета.",ELogStatus.Error, false);

                        // This nests a second dialog; for example, picking 2 and then 0 closes the
                        // shift, but the original call still returns false. Picking 2 again nests
                        // once more.
                        if (!ReportZ())
                        {
                            data.Response = AppLogs.MessageLog("Фиктивный. Смена превысила 24 часа. Не удалось выпонить закрытие смены.", ELogStatus.Error, IsOpenMsgBox);
                            return false;
                        }

                        data.Response = AppLogs.MessageLog("Фиктивный. Выполнено закрытие смены. Повторите операцию.", ELogStatus.Error, IsOpenMsgBox);
                        return false;
                    case 3:
                        data.Response = AppLogs.MessageLog("Фиктивный. Не достаточно денег в кассе для выплаты!", ELogStatus.Error, IsOpenMsgBox);
                        return false;
                    default:
                        data.Response = AppLogs.MessageLog("Фиктивный. Не удалось выполнить печать чека.", ELogStatus.Error, IsOpenMsgBox);
                        return false;
                }
            }
        }

        bool Sale()
        {
            return CheckCode("Продажа.");
        }
        public override void OpenDrawer()
        {
            // Only logs a fixed message, with Error status, and touches no data.
            AppLogs.MessageLog("Повелитель, где-то в паралельной вселенной открылся денежный ящик!", ELogStatus.Error, IsOpenMsgBox);
        }
        public override bool MoneyInOut()
        {
            return CheckCode("Внесение/выплата");
        }
        public bool ReportX()
        {
            if (!CheckCode("X отчёт"))
                return false;
              else   
              AppLogs.MessageLog("Фиктивный. X отчет снят успешно.", ELogStatus.Normal, false);

            return true;
        }
        public bool ReportZ()
        {
            if (!CheckCode("Z отчёт"))

                return false;
            else
                AppLogs.MessageLog("Фиктивный. Z отчет снят успешно.", ELogStatus.Normal, false);

            return true;
        }
        #region disposed

        /// <summary>
        /// Guards Dispose so that its body runs once, whether it is reached from Dispose() or from
        /// the finalizer.
        /// </summary>
        private bool disposed = false;

        ~FakeDevice()
        {
            // Passes false, since from the finalizer only unmanaged cleanup would be allowed.
            Dispose(false);
        }

        public void Dispose()
        { 
            Dispose(true);
            // After an explicit Dispose, the finalizer has nothing left to do.
            GC.SuppressFinalize(this); 
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {

                }
                disposed = true;
            }
        }

        #endregion
    }
}
