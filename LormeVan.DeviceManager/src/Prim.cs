/*
 * Drives a fiscal register through the static AzimuthLib driver calls, serving cash in/out, the
 * cash drawer, sale and refund receipts, marked-goods checks and X/Z reports. Each public
 * operation opens the driver connection with Connection, runs one or more driver calls, and closes
 * it again in a finally block with Disconnection. Every driver call stores its return in the
 * shared resultCode field, and CheckError then reads that field, writes any failure text into
 * _context.Data.Response and returns false. For receipts the order is fixed: connect, ensure an
 * open shift, start the receipt, check marks, send items, send payments, and close or cancel the
 * receipt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Промтех
    /// </summary>
    public class Prim : FiscalPrintBase
    {
        /// <summary>
        /// Методы
        /// </summary>
        private readonly MethodsFiscalPrint methodsFiscal;

        /// <summary>
        /// Выводить всплывающие окно
        /// </summary>
        private bool isOpenMsgBox { get; set; }

        /// <summary>
        /// Код возврата
        /// </summary>
        public int resultCode;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">контекст</param>
        public Prim(IFiscalPrinterContext context) : base(context)
        {
            // The helper object is built once per instance over the same operation data that every
            // method reads and writes.
            methodsFiscal = new MethodsFiscalPrint(_context.Data);
            // Pop-up messages are enabled only when the operation data carries no response text at
            // the moment the object is created.
            isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
        }

        #region Методы

        /// <summary>
        /// Подключение
        /// </summary>
        /// <returns>false - не удалось подключиться</returns>
        private bool Connection()
        {
            // The port number is taken from the COM name with the "COM" prefix removed, for
            // example "COM12" gives 12 and "COM3" gives 3; an empty or blank name counts as port
            // 1.
            int comNumber = string.IsNullOrWhiteSpace(_context.Device.COM) ? 1 : ConvertString.ToInt(_context.Device.COM.Replace("COM", ""), false);
            // Ports above 9 go through OpenDLLPlus and all others through OpenDLLEx, with the same
            // arguments and the baud rate passed as text. For example, "COM12" uses OpenDLLPlus
            // and "COM3" uses OpenDLLEx.
            resultCode = comNumber > 9
                                ? AzimuthLib.OpenDLLPlus(_context.Data.User, _context.Device.Password, _context.Device.COM, _context.Device.BaudRate.ToString(), 0)
                                : AzimuthLib.OpenDLLEx(_context.Data.User, _context.Device.Password, _context.Device.COM, _context.Device.BaudRate.ToString(), 0);
            // The open result goes through the same CheckError path as every other call, so a
            // missing port or library is reported in Response.
            return CheckError();
        }

        /// <summary>
        /// Закрыть соединение
        /// </summary>
        private void Disconnection()
        {
            // The driver's return code is ignored here, because this runs from finally blocks,
            // including after a failed Connection.
            AzimuthLib.CloseDLL();
        }

        /// <summary>
        /// Получить информацию о ФР
        /// </summary>
        /// <returns>Информация о ФР</returns>
        public override FiscalPrintInfo GetInfo()
        {
            FiscalPrintInfo info = new FiscalPrintInfo();

            try
            {
                // The driver version comes from GetVersion before any connection is opened, so
                // this field is filled even when connecting fails.
                info.VersionFirmware = AzimuthLib.GetVersion();
                if (!Connection())
                {
                    return info;
                }

                // The serial number is the plain integer returned by the driver, turned into text
                // without checking it against a return-code range.
                int fiscalNums = AzimuthLib.GetFiscalNums();
                info.SerialNumber = fiscalNums.ToString();
                return info;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Prim.GetInfo]", ELogStatus.Error, false, true);
                return info;
            }
            finally
            {
                // CloseDLL runs on every path, including the early return after a failed
                // connection.
                Disconnection();
            }
        }

        /// <summary>
        /// Поступление / выплата
        /// </summary>
        /// <returns>false - ошибка</returns>
        public override bool MoneyInOut()
        {
            try
            {
                if (!Connection())
                {
                    return false;
                }

                // The signed amount is scaled to kopecks with Convert.ToInt32, which rounds
                // midpoints to even. For example, 12.34 becomes 1234 and -5.50 becomes -550.
                int sum = Convert.ToInt32(_context.Data.SumMoneyInOut * 100M);
                // Positive amounts are deposits. Zero and negative amounts go to FromCash with
                // their absolute value, so -550 becomes a 550-kopeck payout and 0 becomes a payout
                // of 0.
                if (sum > 0)
                {
                    resultCode = AzimuthLib.ToCash(sum);
                }
                else
                {
                    resultCode = AzimuthLib.FromCash(Math.Abs(sum));
                }

                if (!CheckError())
                {
                    return false;
                }

                AppLogs.Info(Lang._0ОперацияВнесенияВыплатаВыполненаУспешно, _context.Device.Name);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged as critical, and the returned text is kept in Response for
                // the caller.
                _context.Data.Response = AppLogs.MessageLog(ex, $"{_context.Device.Name}. Возникла ошибка при выполнении операции внесения/выплата. Пожалуйста обратитесь к специалисту.", ELogStatus.Critical, isOpenMsgBox, true);
                return false;
            }
            finally
            {
                Disconnection();
            }
        }

        /// <summary>
        /// Открытие денежного ящика
        /// </summary>
        public override void OpenDrawer()
        {
            try
            {
                if (!Connection())
                {
                    return;
                }

                // Failures are only logged through CheckError. The caller gets no result.
                resultCode = AzimuthLib.CashDriverOpen();
                CheckError();
            }
            finally
            {
                Disconnection();
            }
        }

        /// <summary>
        /// Печать
        /// </summary>
        /// <param name="ePrintTypeCode">Тип</param>
        /// <returns>false - если ошибка</returns>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            // Service documents are not supported by this device, so they fail at once without
            // connecting.
            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                return false;
            }

            var operType = _context.Data.opData.OperType;
            // The receipt kind comes from the operation data, not from the print type code.
            return SaleOrRefund(operType);
        }

        /// <summary>
        /// Печать чека
        /// </summary>
        /// <param name="operType">Тип чека</param>
        /// <returns>false - если ошибка</returns>
        private bool SaleOrRefund(ECodeOperationType operType)
        {
            // totalItems adds up item totals and then subtracts the payment types 3 and 9. The
            // remainder decides whether the other payment types are sent at all.
            decimal totalItems = 0;
            bool isOpenReceipt = false;
            // commitCheck becomes true only after CloseReceipt succeeds. Together with
            // isOpenReceipt, it decides whether the finally block cancels the receipt.
            bool commitCheck = false;

            try
            {
                #region Подключение к фискальному регистратору

                if (!Connection())
                {
                    return false;
                }

                // OpenShift expects the connection opened just above, because it does not connect
                // by itself.
                if (!OpenShift())
                {
                    return false;
                }

                #endregion

                #region Стартуем чек

                // A sale starts document type 0 and every other operation type starts type 2.
                // OpenReceipt also maps the tax system code to the driver's value.
                resultCode = AzimuthLib.OpenReceipt((byte)(operType == ECodeOperationType.Sale ? 0 : 2), _context.Data.TaxSystem);
                if (!CheckError())
                {
                    return false;
                }

                #endregion

                #region Проверка кодов маркировки в ОИСМ (ФФД 1.2)

                // The marks must be checked after the receipt starts and before any item is sent.
                // This step stores each mark's Tag2110 value, which SetMark120 later passes to
                // KMItemSendData.
                if (!CheckMarksFfd120())
                    return false;

                #endregion

                // From here on, any failure or exception makes the finally block cancel the
                // receipt on the device.
                isOpenReceipt = true;

                #region Заполняем данными чек

                // The current shift and receipt numbers are read from the fiscal storage status
                // and copied into the operation data before it is passed to SendChequeGlobal; a
                // false result from that call aborts the receipt.
                AzimuthLib.GetInfoReceipt(out ushort shiftNumber, out ushort receiptNumber);
                _context.Data.ShiftNumber = shiftNumber;
                _context.Data.ReceiptNumber = receiptNumber;

                if (!Devices.SendChequeGlobal(_context.Data))
                    return false;

                if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress))
                {
                    // The client address is attached as TLV tag 1008 when it is present. Its
                    // return code is not checked.
                    AzimuthLib.AddTLV(1008, _context.Data.ClientAddress);
                }

                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    foreach (var printItem in _context.Data.GetReceiptPrintItems(true))
                    {
                        // The mark data is sent for each item just before the item itself, so a
                        // failed mark stops the receipt before that item is added.
                        if (!CheckMark(printItem))
                        {
                            return false;
                        }

                        // Dots are removed from the unit name, for example "kg." becomes "kg".
                        var measure = printItem.Good.MeasureMain.Replace(".", "");

                        // The price goes to the driver in kopecks. For example, 99.99 becomes
                        // 9999.
                        int retRes = Convert.ToInt32(printItem.PriceOut * 100M);
                        // The quantity is scaled by one million, so 1.5 units become 1500000 and 2
                        // units become 2000000.
                        int quantity = Convert.ToInt32(printItem.Quantity * 1000M * 1000);

                        // With department 0, the upper byte of wareType is zero, so the value is
                        // just the mapped VAT code.
                        ushort wareType = AzimuthLib.MakeWareType(0, printItem.VatGroupCode);
                        // A Good.TypeID of 8 sets the excise flag that is passed to
                        // GetPaymentTypeSign.
                        bool isExcise = printItem.Good.TypeID == 8;
                        byte payItemType = (byte)MethodsFiscalPrint.GetPaymentTypeSign(_context.Data.opData.Payments, _context.Data.opData, isExcise);

                        resultCode = AzimuthLib.ItemReceiptPlus20(printItem.PrintName, printItem.Good.Code, measure, string.Empty, retRes, quantity,
                                                                  wareType, (byte)printItem.FPID, payItemType, 0);
                        if (!CheckError())
                        {
                            return false;
                        }

                        totalItems += printItem.Total;
                    }
                }

                // Payment types 3 and 9 with a non-zero sum are sent first, and each one is
                // subtracted from the item total.
                foreach (var p in _context.Data.opData.Payments)
                {
                    if ((p.PayType == 3) || (p.PayType == 9))
                    {
                        if (p.PaySum == 0)
                            continue;

                        resultCode = AzimuthLib.Pay(p.PayType, p.PaySum);
                        if (!CheckError())
                        {
                            return false;
                        }

                        totalItems -= p.PaySum;
                    }
                }

                // The other payment types are sent only if something is still unpaid. For example,
                // items of 1000 fully covered by a type 3 payment of 1000 leave 0, so no other
                // payment is sent.
                if (totalItems > 0M)
                {
                    //Все остальное
                    foreach (var p in _context.Data.opData.Payments)
                    {
                        // Types 3 and 9 were already sent in the loop above, so they are skipped
                        // here to avoid sending them twice.
                        if ((p.PayType == 3) || (p.PayType == 9))
                        {
                            continue;
                        }

                        if (p.PaySum == 0)
                            continue;

                        resultCode = AzimuthLib.Pay(p.PayType, p.PaySum);
                        if (!CheckError())
                        {
                            return false;
                        }
                    }
                }

                #endregion

                #region Закрываем чек

                // The receipt is closed only after all items and payments were accepted.
                resultCode = AzimuthLib.CloseReceipt();
                if (!CheckError())
                {
                    return false;
                }

                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                commitCheck = true;

                #endregion

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = string.Format("{0}. Возникла не опознанная ошибка.", _context.Device.Name);
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Error, false, true);
                return false;
            }
            finally
            {
                // The non-short-circuit & evaluates both flags, and cancelling happens only for a
                // receipt that was opened but not committed.
                if (!commitCheck & isOpenReceipt)
                {
                    // The cancel result is ignored, so the original error text stays in Response.
                    AzimuthLib.CancelReceipt();
                }

                Disconnection();
            }
        }

        /// <summary>
        /// Установить коды маркировки товаров
        /// </summary>
        /// <param name="printItem">Позиция чека</param>
        /// <returns>false - если ошибка</returns>
        private bool CheckMark(ReceiptPrintItem printItem)
        {
            // Items without a mark need no mark data, so they pass.
            if (printItem.ItemMark == null)
                return true;

            // Marks of length 68 or 150 are accepted without sending anything to the register. All
            // other marks go through the FFD 1.2 path.
            if (SetAlkoMark(printItem.ItemMark))
                return true;

            return SetMark120(printItem);
        }

        /// <summary>
        /// Проверить код маркировки алкоголя
        /// </summary>
        /// <param name="itemMark">Марка товара</param>
        /// <returns>true - марка алкоголя или отсутствует</returns>
        private bool SetAlkoMark(ItemMark itemMark)
        {
            // This null check repeats the one in CheckMark. It keeps the method usable on its own.
            if (itemMark == null)
                return true;

            // Only the length of the mark's text form is compared, and its content is not checked.
            int i_mark_len = itemMark.Value.ToString().Length;
            if ((i_mark_len == 68) || (i_mark_len == 150))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Установка кода маркировкив формате ФФД 1.2
        /// </summary>
        /// <param name="printItem">Позиция чека</param>
        /// <returns>false - если ошибка</returns>
        private bool SetMark120(ReceiptPrintItem printItem)
        {
            // For DataMatrix2X2 marks, only the first 43 characters are sent. For example, a
            // 60-character mark is cut to 43, while a 30-character mark stays as it is.
            var markDataType = printItem.ItemMark.SafeMark;
            if (printItem.ItemMark.MarkCodeType == EMarkCodeType.DataMatrix2X2)
                markDataType = markDataType.Length <= 43 ? markDataType : markDataType.Substring(0, 43);
            AppLogs.Info("{0}. Передача значения марки [{1}] по ФФД 1.2", _context.Device.Name, markDataType);

            // When Tag1265 is present, tags 1262 to 1264 are added with fixed values before it.
            // Their return codes are not checked.
            if(!string.IsNullOrWhiteSpace(printItem.ItemMark.Tag1265))
            {
                AzimuthLib.AddTLV(1262, "030");
                AzimuthLib.AddTLV(1263, "21.11.2023");
                AzimuthLib.AddTLV(1264, "1944");
                AzimuthLib.AddTLV(1265, printItem.ItemMark.Tag1265);
            }

            // Only the mark text, Tag2110 and the status are filled, and all other fields are sent
            // as zero. Tag2110 comes from CheckMarksFfd120 for marks checked there, and Status is
            // converted to a byte.
            resultCode = AzimuthLib.KMItemSendData(markDataType,
                                                   0,
                                                   0,
                                                   0,
                                                   0,
                                                   (byte)printItem.ItemMark.Tag2110,
                                                   0,
                                                   (byte)ConvertString.ToInt(printItem.ItemMark.Status, false));
            return CheckError();
        }

        /// <summary>
        /// Проверка кодов маркировки товаров в ОИСМ
        /// </summary>
        /// <returns>false - если ошибка</returns>
        private bool CheckMarksFfd120()
        {
            try
            {
                // When there are no print items, the method returns true without clearing the mark
                // check state on the register.
                if (_context.Data.opData.PrintItems.Count == 0)
                    return true;

                // Only items whose mark asks for a check are handled here, and their Tag2110
                // values are set for the later SetMark120 call.
                List<ReceiptPrintItem> imarkItem = _context.Data.GetReceiptPrintItems(true).Where(i => i.ItemMark != null && i.ItemMark.IsCheckOISM).ToList();
                if (imarkItem.Count == 0)
                {
                    return true;
                }

                AppLogs.Info(Lang._0ЗапущенаПроверкаМарокВОИСМ, _context.Device.Name);

                // The register's mark check state is cleared once before the loop, so earlier
                // checks do not carry over into this receipt.
                AzimuthLib.KMClearAll();
                foreach (var printItem in imarkItem)
                {
                    var markDataType = printItem.ItemMark.SafeMark;
                    if (printItem.ItemMark.MarkCodeType == EMarkCodeType.DataMatrix2X2)
                        markDataType = markDataType.Length <= 43 ? markDataType : markDataType.Substring(0, 43);

                    resultCode = AzimuthLib.KMCheck(0, markDataType, 0, 0);
                    if (!CheckError())
                    {
                        return false;
                    }

                    // Tag2110 is 1 for a sale and 3 for other operations. If either partial flag
                    // on the item is set, it becomes 2 for a sale and 4 otherwise.
                    printItem.ItemMark.Tag2110 = _context.Data.opData.OperType == ECodeOperationType.Sale ? 1 : 3;
                    if (printItem.UsePartMark)
                    {
                        printItem.ItemMark.Tag2110 = _context.Data.opData.OperType == ECodeOperationType.Sale ? 2 : 4;
                    }
                    if (printItem.Operation.IsPartialMark)
                    {
                        printItem.ItemMark.Tag2110 = _context.Data.opData.OperType == ECodeOperationType.Sale ? 2 : 4;
                        // For partial marks, the mark quantity and the goods ratio are converted
                        // to integers and sent. For example, a quantity of 2 with a ratio of 10
                        // sends "2" with 10 per box.
                        var qty = Convert.ToInt32(printItem.ItemMark.Quantity);
                        var commonRatio = Convert.ToInt32(printItem.Good.Ratio);
                        resultCode = AzimuthLib.KMCreateNoticeEx((byte)printItem.ItemMark.Tag2110, (byte)printItem.MeasureUnit, qty.ToString(), (byte)commonRatio, 1);
                    }
                    else
                    {
                        // A whole item sends its rounded quantity as text with 1 per box. For
                        // example, 3.0 becomes "3".
                        resultCode = AzimuthLib.KMCreateNoticeEx((byte)printItem.ItemMark.Tag2110, (byte)printItem.MeasureUnit, Convert.ToInt32(printItem.Quantity).ToString(), 1, 1);
                    }
                    if (!CheckError())
                    {
                        return false;
                    }

                    // The item mark's Status is converted to an integer and sorted into groups.
                    // Codes 15, 0, 3, 16 and 19 are only logged. Codes 1, 5, 7 and 17 depend on
                    // AllowUncheckedMarks. Any other code fails the check.
                    var markCheckResult = ConvertString.ToInt(printItem.ItemMark.Status, false);
                    switch (markCheckResult)
                    {
                        case 15:
                            AppLogs.Info("{0}. Результат проверки марки в ОИСМ [{1}]: {2}[M+]", _context.Device.Name, markDataType, printItem.ItemMark.Status);
                            break;
                        case 0:
                        case 3:
                        case 16:
                        case 19:
                            AppLogs.Info("{0}. Результат проверки марки в ОИСМ [{1}]: {2}[M]", _context.Device.Name, markDataType, printItem.ItemMark.Status);
                            break;
                        case 1:
                        case 5:
                        case 7:
                        case 17:
                            AppLogs.Warning("{0}. Результат проверки марки в ОИСМ [{1}]: {2}[M-] ({3})", _context.Device.Name, markDataType, printItem.ItemMark.Status);
                            // With AllowUncheckedMarks on, these codes only cause a warning and
                            // the mark is still saved. With it off, the receipt stops and Response
                            // names the item.
                            if (CurrentSettings_v2.AllowUncheckedMarks)
                            {
                                AppLogs.Warning("{0}. Проверка кодов марок для товара [{1}] не пройдена, но марка будет передана.", _context.Device.Name, printItem.PrintName);
                            }
                            else
                            {
                                _context.Data.Response = "Проверка кодов марок для товара [" + printItem.PrintName + "] не пройдена.";
                                return false;
                            }
                            break;
                        default:
                            _context.Data.Response = "Проверка кодов марок для товара [" + printItem.PrintName + "] не пройдена.";
                            AppLogs.Warning("{0}. Результат проверки марки в ОИСМ [{1}]: {2}", _context.Device.Name, markDataType, printItem.ItemMark.Status);
                            return false;
                    }

                    // Each accepted mark is saved on the register before the next one is checked.
                    resultCode = AzimuthLib.KMSave(1);
                    if (!CheckError())
                    {
                        return false;
                    }
                }

                AppLogs.Info(Lang._0ПроверкаМарокВОИСМЗавершена, _context.Device.Name);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged without a pop-up. Response keeps whatever it held
                // before.
                AppLogs.MessageLog(ex, "Method [Prim.CheckMarksFfd120]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Открыть смену
        /// </summary>
        /// <returns>false - если ошибка</returns>
        public bool OpenShift()
        {
            try
            {
                // The open flag is read but not used. Only the shift state code decides the
                // result.
                resultCode = AzimuthLib.GetShiftState(out int shift, out int open);
                if (!CheckError())
                {
                    return false;
                }
                // State 0 is treated as an open shift that can be used as it is.
                if (shift == 0)
                {
                    return true;
                }
                // State 1 stops the operation with a message asking for a Z report. Any other
                // state leads to opening a new shift.
                if (shift == 1)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Требуется снять Z отчёт и повторить операцию.", ELogStatus.Warning, isOpenMsgBox);
                    return false;
                }

                resultCode = AzimuthLib.ShiftOpen(string.Empty);
                if (!CheckError())
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(ex, $"{_context.Device.Name}. Возникла ошибка при открытии смены. Пожалуйста обратитесь к специалисту.", ELogStatus.Critical, isOpenMsgBox, true);
                return false;
            }
        }

        /// <summary>
        /// Печать X или Z отчёта
        /// </summary>
        /// <param name="receiptType">Тип отчёта</param>
        /// <returns>false - если ошибка</returns>
        public override bool PrintReport(EReceiptType receiptType)
        {
            // Report types other than X and Z return false without connecting.
            switch (receiptType)
            {
                case EReceiptType.ReportZ:
                    return ReportZ();
                case EReceiptType.ReportX:
                    return ReportX();
            }

            return false;
        }

        /// <summary>
        /// Отчёт XReport
        /// </summary>
        /// <returns>false - если ошибка</returns>
        private bool ReportX()
        {
            try
            {
                if (!Connection())
                {
                    return false;
                }

                resultCode = AzimuthLib.XReport();
                if (!CheckError())
                {
                    return false;
                }

                AppLogs.Info(Lang.XОтчетСнятУспешно, _context.Device.Name);
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(ex, $"{_context.Device.Name}. Возникла ошибка при снятии X отчета. Пожалуйста обратитесь к специалисту.", ELogStatus.Critical, isOpenMsgBox, true);
                return false;
            }
            finally
            {
                Disconnection();
            }
        }

        /// <summary>
        /// Отчёт ZReport
        /// </summary>
        /// <returns>false - если ошибка</returns>
        private bool ReportZ()
        {
            try
            {
                if (!Connection())
                {
                    return false;
                }

                // The Z report is made through the driver's shift close call.
                resultCode = AzimuthLib.ShiftClose();
                if (!CheckError())
                {
                    return false;
                }

                AppLogs.Info(Lang.ZОтчетСнятУспешно, _context.Device.Name);
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(ex, $"{_context.Device.Name}. Возникла ошибка при снятии Z отчета. Пожалуйста обратитесь к специалисту.", ELogStatus.Critical, isOpenMsgBox, true);
                return false;
            }
            finally
            {
                Disconnection();
            }
        }

        /// <summary>
        /// Проверка ошибок в полученном коде
        /// </summary>
        /// <returns>false - если ошибка</returns>
        private bool CheckError()
        {
            // BitConverter gives the bytes in machine order. On little-endian machines they are
            // reversed so the most significant byte comes first.
            byte[] codeRes = BitConverter.GetBytes(resultCode);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(codeRes);
            }
            // Leading zero bytes are removed. A code of 0 leaves nothing and counts as success,
            // while 240 leaves the single byte 240.
            codeRes = codeRes.SkipWhile(b => b == 0).ToArray();

            if (codeRes.Length == 0)
            {
                return true;
            }

            // Only the first non-zero byte, counted from the most significant end, is looked at.
            // For example, 0x1234 gives 0x12, which is 18.
            byte errorByte = codeRes[0];
            switch (errorByte)
            {
                // Codes 177 and 240 get their own messages and never show a pop-up. Every other
                // non-zero byte gets the generic message, which follows isOpenMsgBox.
                case 177:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не подключена библиотека.", ELogStatus.Error, false);
                    return false;
                case 240:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Порт [" + _context.Device?.COM + "] не найден.", ELogStatus.Error, false);
                    return false;
            }

            _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
            AppLogs.Warning(string.Format("{0}. Возникла не опознанная ошибка. Ответ устройства: {1}", _context.Device.Name, errorByte));
            return false;
        }

        /// <summary>
        /// Disposal only passes on to the base class, because this class holds no resources of its
        /// own beyond the connection that each operation already closes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion
    }
}
