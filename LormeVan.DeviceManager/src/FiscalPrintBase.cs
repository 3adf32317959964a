using System;
using System.Linq;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.DeviceManager.Models;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Базовый класс для всех драйверов фискальных принтеров с поддержкой dependency injection
    /// </summary>
    public abstract class FiscalPrintBase : IFiscalPrint, IDisposable
    {
        /// <summary>
        /// Контекст фискального принтера (данные, устройство, шаблон)
        /// </summary>
        protected readonly IFiscalPrinterContext _context;

        /// <summary>
        /// Конструктор базового драйвера с внедрением контекста
        /// </summary>
        /// <param name="context">Контекст фискального принтера</param>
        protected FiscalPrintBase(IFiscalPrinterContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Обрабатывает неподдерживаемую команду для текущего оборудования
        /// </summary>
        /// <param name="cmd">Имя неподдерживаемого метода (по умолчанию берется автоматически)</param>
        /// <returns>Всегда возвращает false</returns>
        protected bool Unsupported([System.Runtime.CompilerServices.CallerMemberName] string cmd = "")
        {
            // The message is stored in Data.Response so the caller can show why the command
            // failed, and it is also written to the log as a warning.
            _context.Data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, _context.Device.Name, cmd);
            AppLogs.Warning(_context.Data.Response);
            return false;
        }

        /// <summary>
        /// Изменение даты и времени в фискальнике
        /// </summary>
        /// <returns>Возвращает true в случае успешной установки даты и времени</returns>
        public virtual bool ChangeDateTime()
        {
            // Returns true although nothing was done, so a device without clock support never
            // blocks the steps that follow the time change.
            Unsupported();
            return true;
        }

        /// <summary>
        /// Проверка времени и даты на фискальном устройстве
        /// </summary>
        /// <returns>Возвращает true в случае совпадения даты и времени</returns>
        public virtual bool CheckDateTime()
        {
            // Returns true so a device that cannot report its clock is treated as having matching
            // time.
            Unsupported();
            return true;
        }

        /// <summary>
        /// Сохраняет фактическое фискальное время из ответа аппарата в DataTemplate.
        /// </summary>
        protected void RememberFiscalDateTime(DateTime deviceDateTime)
        {
            _context.Data.FiscalDateTime = deviceDateTime;
        }

        /// <summary>
        /// Сохраняет фактическое фискальное время, разделённое на дату и время.
        /// </summary>
        protected void RememberFiscalDateTime(DateTime date, DateTime time)
        {
            // The date comes from the first value and the time of day from the second, e.g.
            // 2024-03-05 00:00 plus 1899-12-30 14:25:10 gives 2024-03-05 14:25:10.
            _context.Data.FiscalDateTime = date.Date.Add(time.TimeOfDay);
        }

        /// <summary>
        /// Печать чека расходной операции
        /// </summary>
        public virtual bool PrintExpense()
        {
            return Unsupported(nameof(PrintExpense));
        }

        /// <summary>
        /// Печать чека коррекции
        /// </summary>
        public virtual bool PrintCorrect()
        {
            return Unsupported(nameof(PrintCorrect));
        }

        /// <summary>
        /// Only the warning and Data.Response are produced; the false result is dropped because the
        /// method returns void.
        /// </summary>
        public virtual void GetDocs() => Unsupported();

        /// <summary>
        /// Открыть денежный ящик
        /// </summary>
        public virtual void OpenDrawer()
        {
            Unsupported(nameof(OpenDrawer));
        }

        /// <summary>
        /// Внесение или изъятие средств
        /// </summary>
        public virtual bool MoneyInOut()
        {
            return Unsupported("MoneyInOut");
        }

        // The first members of IFiscalPrint, on this base's print and report calls: Print picks the sale or the
        // refund by the operation of the receipt data.
        bool IFiscalPrint.Sale(EPrintTypeCode ePrintTypeCode) => Print(ePrintTypeCode);
        bool IFiscalPrint.RefundSale(EPrintTypeCode ePrintTypeCode) => Print(ePrintTypeCode);
        bool IFiscalPrint.ReportX() => PrintReport(EReceiptType.ReportX);
        bool IFiscalPrint.ReportZ() => PrintReport(EReceiptType.ReportZ);

        /// <summary>
        /// Печать чека
        /// </summary>
        public virtual bool Print()
        {
            // The device's configured PrintType is cast straight to EPrintTypeCode, so derived
            // drivers usually override only the overload that takes a code.
            var printTypeCode = (EPrintTypeCode)_context.Device.PrintType;
            
            return Print(printTypeCode);
        }

        /// <summary>
        /// Печать чека
        /// </summary>
        public virtual bool Print(EPrintTypeCode ePrintTypeCode)
        {
            return Unsupported(nameof(Print));
        }

        /// <summary>
        /// Печать отчета
        /// </summary>
        public virtual bool PrintReport(EReceiptType receiptType)
        {
            return Unsupported(nameof(PrintReport));
        }

        /// <summary>
        /// Печать предоплаты
        /// </summary>
        public virtual bool Prepayment()
        {
            return Unsupported(nameof(Prepayment));
        }

        /// <summary>
        /// Проверка состояния смены (открыта или закрыта) при включенной настройке ForcedOpenShift
        /// </summary>
        public virtual bool ForcedOpenShift() => true;

        /// <summary>
        /// Проверка состояния смены (открыта или закрыта)
        /// </summary>
        protected virtual bool CheckShiftStatus()
        {
            // A device with no recorded expiry counts as a closed shift.
            if (!MethodsFiscalPrint.ShiftStatus.TryGetValue(_context.Device.GUID, out DateTime expired)) return false;
            // The shift counts as open only while the stored expiry is later than the local
            // current time.
            return expired > DateTime.Now;
        }

        protected virtual void SetShiftStatus(DateTime shiftExpired)
        {
            // The expiry is kept in a shared dictionary keyed by device GUID, so every driver
            // instance for the same device sees it.
            MethodsFiscalPrint.ShiftStatus[_context.Device.GUID] = shiftExpired;
        }

        /// <summary>
        /// Закрытие смены и обновление статуса кэширования
        /// </summary>
        public virtual void SetShiftClose()
        {
            // A date long in the past makes CheckShiftStatus report the shift as closed without
            // removing the entry.
            MethodsFiscalPrint.ShiftStatus[_context.Device.GUID] = new DateTime(1900, 1, 1);
        }
        
        /// <summary>
        /// Получить информацию о устройстве
        /// </summary>
        public virtual FiscalPrintInfo GetInfo()
        {
            return new FiscalPrintInfo
            {
                IsSupported = false,
                Message = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, _context.Device.Name, Lang.Тест)
            };
        }

        /// <summary>
        /// Проверка, открыт ли денежный ящик
        /// </summary>
        /// <returns>Возвращает true если ящик открыт</returns>
        public virtual bool IsDrawerOpen()
        {
            // Reports the drawer as closed when the device cannot tell.
            Unsupported();
            return false;
        }
        
        /// <summary>
        /// Преобразование адреса получателя чека в корректный формат 7...(email@domain или +7...)
        /// </summary>
        public virtual string GetClientAddress(string text)
        {
            // The checks run in order, and e-mail addresses and numbers already in +7 form pass
            // through unchanged.
            if (string.IsNullOrWhiteSpace(text)) return text;
            if (text.Contains("@")) return text;
            if (text.StartsWith("+7")) return text;
            // Text that is not a plain number is returned as given, not cleared.
            if (!long.TryParse(text, out long num)) return text;
            // "79161234567" becomes "+79161234567".
            if (text.StartsWith("7")) return $"+{num}";
            // "89161234567" becomes "+79161234567".
            if (text.StartsWith("8")) return "+7" + text.Substring(1);
            // A numeric value starting with any other digit yields an empty string, not the input.
            return string.Empty;
        }

        #region IDisposable Support

        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;
            // This class holds no resources itself; derived drivers override this method and
            // release theirs once.
            disposed = true;
        }

        ~FiscalPrintBase()
        {
            Dispose(false);
        }

        #endregion
    }
}
