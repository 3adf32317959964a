/*
 * Drives a fiscal printer over a serial port: each public operation opens a fresh port through
 * Connection, asks for the device status, sends a series of framed command packets and closes the
 * port in a finally block. Every request is framed by PreparingPacket and every reply is split
 * into data and status bytes by PreparingResponse. CheckStatus then turns the six status bytes
 * into a pass/fail result and an error text in the shared context's Data.Response. Sales open a
 * fiscal receipt, send one packet per printed item and per non-zero payment, then close it.
 * Service documents and reports send text lines between the open and close service-receipt
 * commands. The step methods use the serial field set by Connection, so they only work between
 * Connection and CloseConnection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System.Linq;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Implements the FiscalPrintBase operations (Print, PrintReport, MoneyInOut, OpenDrawer) for
    /// the one device described by the context. Results and error texts go back through
    /// _context.Data rather than exceptions, except where a step throws outside a catch.
    /// </summary>
    public class DaisyGE : FiscalPrintBase
    {
        /// <summary>
        /// True when the context carried no Response text at construction. Only MoneyInOut passes
        /// it on, as the last argument of AppLogs.MessageLog.
        /// </summary>
        readonly bool isOpenMsgBox;
        /// <summary>
        /// Helper built over the same context Data. FillDataRow is called on each printed item
        /// before that item's fields are read in CreateSale and CreateServiceSale.
        /// </summary>
        readonly MethodsFiscalPrint methodsFiscal;
        /// <summary>
        /// Port wrapper for the current operation. Connection replaces it with a new instance each
        /// time and CloseConnection closes that instance, so every command method must run between
        /// the two.
        /// </summary>
        private DevicesCOM serial;

        /// <summary>
        /// Command codes sent as the CMD byte of a packet. PrintServiceText carries each text line
        /// of service documents and front reports. DailyReport takes one data byte that chooses the
        /// X or Z variant.
        /// </summary>
        enum ECmd
        {
            PrintServiceText = 42,
            OpenServiceReceipt = 38, //26h команда открытия служебного текста
            CloseServiceReceipt = 39, //27h команда закрытия служебного текста
            OpenFiscalReceipt = 48, //Открыть фискальный чек Текст ответа: OPERATORID, POSID, INVNUM
            Sale = 49, //Продажа
            Pay = 53,
            CloseFiscalReceipt = 56, //Закрыть фискальный чек
            Status = 74, //Status
            LastFiscalReceiptInfo = 64, //Последняя информация по фискальным продажам
            DailyReport = 69, //Дневной отчет
            MoneyInOut = 70, //Внесение/Изъятие
            DuplicateDocument = 109, //Печать дубликат чека
            LastDocNumber = 113, //Последний номер чека
            CancelReceipt = 130, //Аннулировать чек
        }

        /// <summary>
        /// Bit meanings of status byte 0 of a reply. CheckStatus tests PrintError by name and the
        /// rest through the mask 51 (0x33 = SyntaxError | InvalidCommand | PrintError |
        /// GeneralError), so MissingDateTime, NoExternalDisplay and the top two bits never fail a
        /// command.
        /// </summary>
        [Flags]
        public enum EStatusByte0 : int
        {
            None = 0,
            SyntaxError = 0x01,
            InvalidCommand = 0x02,
            MissingDateTime = 0x04,
            NoExternalDisplay = 0x08,
            PrintError = 0x10,
            GeneralError = 0x20,
            NotUsed = 0x40,
            Reserved = 0x80,
        }
        /// <summary>
        /// Bit meanings of status byte 1. CheckStatus fails on the mask 71 (0x47 = FieldOverflow |
        /// UnauthorizedCommand | ResetRAM | WrongPassword); CutterError is not part of that mask.
        /// </summary>
        [Flags]
        public enum EStatusByte1 : int
        {
            None = 0,
            FieldOverflow = 0x01,
            UnauthorizedCommand = 0x02,
            ResetRAM = 0x04,
            NotUsed1 = 0x08,
            NotUsed2 = 0x010,
            CutterError = 0x20,
            WrongPassword = 0x40,
            Reserved = 0x80,
        }
        /// <summary>
        /// Bit meanings of status byte 2, the only byte GetStatus reads directly. The paper and
        /// control-tape bits stop the operation, and the two open-receipt bits make GetStatus
        /// cancel or close the pending receipt. LowPaper and PrintAllowed are not tested anywhere.
        /// </summary>
        [Flags]
        public enum EStatusByte2 : int
        {
            None = 0,
            NoPaper = 0x01,
            LowPaper = 0x02,
            NoControlTape = 0x04,
            FiscalReceiptOpen = 0x08,
            ControlTapeOpen = 0x10,
            NonFiscalReceiptOpen = 0x20,
            PrintAllowed = 0x40,
            Reserved = 0x80,
        }
        /// <summary>
        /// Bit meanings of status byte 3. CheckStatus fails when any of Error1 to Error6 is set
        /// (mask 63 = 0x3F).
        /// </summary>
        [Flags]
        public enum EStatusByte3 : int
        {
            None = 0,
            Error1 = 0x01,
            Error2 = 0x02,
            Error3 = 0x04,
            Error4 = 0x08,
            Error5 = 0x10,
            Error6 = 0x20,
            Reserved = 0x80,
        }
        /// <summary>
        /// Bit meanings of status byte 4. CheckStatus fails on the mask 53 (0x35 = WriteError |
        /// FPError | FullFP | GeneralError), so CommunicationError, LessThan50Records and
        /// TemporaryDeregistration do not fail a command.
        /// </summary>
        [Flags]
        public enum EStatusByte4 : int
        {
            None = 0,
            WriteError = 0x01,
            CommunicationError = 0x02,
            FPError = 0x04,
            LessThan50Records = 0x08,
            FullFP = 0x10,
            GeneralError = 0x20,
            TemporaryDeregistration = 0x40,
            Reserved = 0x80,
        }
        /// <summary>
        /// Bit meanings of status byte 5, listed from the high bit down. Only OverflowFP (0x01)
        /// fails a command in CheckStatus.
        /// </summary>
        [Flags]
        public enum EStatusByte5 : int
        {
            None = 0,
            Reserved = 0x80,
            ReadyFP = 0x40,
            ProgrammedIdentification = 0x20,
            SetTaxRates = 0x10,
            InOperation = 0x08,
            NotUsed1 = 0x04,
            NotUsed2 = 0x02,
            OverflowFP = 0x01,
        }

        /// <summary>
        /// Sent as the data of OpenFiscalReceipt in ASCII, joined by one comma. Neither field is
        /// changed anywhere in the class.
        /// </summary>
        private string login = "1";
        private string password = "1";
        /// <summary>
        /// Error text rebuilt by each CheckStatus call, always starting with the device name. It is
        /// copied into Data.Response only when a check fails.
        /// </summary>
        private string responseDescription = String.Empty;

        /// <summary>
        /// Framing bytes. SOH starts every request and reply. PostAmble (0x05) ends the data of a
        /// request and the status part of a reply. PostAmble2 (0x04) separates data from status in
        /// a reply, and ETH closes a request.
        /// </summary>
        private const byte SOH = 0x01;
        private const byte PostAmble = 0x05;
        private const byte PostAmble2 = 0x04;
        private const byte ETH = 0x03;
        /// <summary>
        /// A reply whose first byte is NAK makes PreparingResponse return false. The operation then
        /// stops; nothing here resends the packet.
        /// </summary>
        private const byte NAK = 0x15; //-21
        private const byte SYN = 0x16;

        /// <summary>
        /// Reads the context only to set isOpenMsgBox and build the helper. No port is opened until
        /// an operation calls Connection.
        /// </summary>
        public DaisyGE(IFiscalPrinterContext context) : base(context)
        {
            this.isOpenMsgBox = string.IsNullOrEmpty(this._context.Data.Response);
            this.methodsFiscal = new MethodsFiscalPrint(this._context.Data);
        }

        /// <summary>
        /// Проверяет коды Status, принятые из принтера.
        /// </summary>
        /// <returns>Возвращает результат проверки кода status.</returns>
        private bool GetStatus()
        {
            // Sends Status with sequence byte 33 and checks byte 2 itself before handing over to
            // CheckStatus. An open fiscal receipt is cancelled and an open non-fiscal one is
            // closed, but both cases still return false with a message asking to repeat, so the
            // calling operation stops and must be run again. This is how a receipt left open by a
            // failed Sale or ServiceDoc gets cleaned up on the next call.
            AppLogs.Info("{0}. Получаем статус устройства.", _context.Device.Name);
            var command = this.PreparingPacket(33, ECmd.Status);
            var result = this.serial.ExecuteCommandWithResponse(command);
            if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
            {
                return false;
            }

            // Paper and tape are checked first, so the missing-paper message wins over the
            // open-receipt handling below.
            if ((resultStatus[2] & (byte)EStatusByte2.NoPaper) != 0 ||
                (resultStatus[2] & (byte)EStatusByte2.ControlTapeOpen) != 0)
            {
                this._context.Data.Response = "Нет бумаги.\n";
                return false;
            }

            if ((resultStatus[2] & (byte)EStatusByte2.FiscalReceiptOpen) != 0)
            {
                _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Открыт фискальный чек. Будет предпринята попытка закрытия ранее открытого чека.", ELogStatus.Error, false);
                // The logged text from the line above is overwritten by one of the two texts
                // below, so Response ends up holding only the outcome of the cancel.
                if (this.CancelFiscalReceipt())
                {
                    this._context.Data.Response = _context.Device.Name + ". Была выполнена отмена чека, повторите операцию.";
                }
                else
                {
                    this._context.Data.Response = _context.Device.Name + ". Не удалось выполнить отмену ранее открытого чека.";
                }
                return false;
            }

            if ((resultStatus[2] & (byte)EStatusByte2.NonFiscalReceiptOpen) != 0)
            {
                _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Открыт нефискальный чек. Будет предпринята попытка закрытия ранее открытого чека.", ELogStatus.Error, false);
                if (this.CloseServiceReceipt())
                {
                    this._context.Data.Response = _context.Device.Name + ". Была выполнена закрытие чека, повторите операцию.";
                }
                else
                {
                    this._context.Data.Response = _context.Device.Name + ". Не удалось выполнить закрытие ранее открытого чека.";
                }
                return false;
            }

            // Only reached when no receipt is open; the remaining error bits decide the result.
            return this.CheckStatus(resultStatus);
        }

        /// <summary>
        /// Reads the last document number into Data.ReceiptNumber. Any failure returns silently and
        /// leaves ReceiptNumber as it was, and the callers do not check for this.
        /// </summary>
        private void GetInfoLastReceipt()
        {
            var command = this.PreparingPacket(34, ECmd.LastDocNumber);
            var result = this.serial.ExecuteCommandWithResponse(command);
            if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
            {
                return;
            }

            if (!this.CheckStatus(resultStatus))
            {
                return;
            }

            int number; //OPERATORID,POSID,INVNUM,…,HASHSUM(ELEMENT_INDEX),…,HASHSUM(INVNUM)
            // Takes the first comma-separated field. If that field is not an integer, TryParse
            // yields 0 and 0 is stored; an empty reply gives the single field "" and also stores
            // 0. Example: data "1234,5,6" stores 1234.
            int.TryParse(Encoding.ASCII.GetString(resultData.ToArray()).Split(',')[0], out number);
            this._context.Data.ReceiptNumber = number;
        }

        /// <summary>
        /// Sends CancelReceipt with sequence 34. Success here means only that a framed reply
        /// arrived; unlike the other step methods, the status bytes are not passed to CheckStatus.
        /// </summary>
        private bool CancelFiscalReceipt()
        {
            AppLogs.Info("{0}. Отмена фискального чека.", _context.Device.Name);
            var command = this.PreparingPacket(34, ECmd.CancelReceipt);
            var result = this.serial.ExecuteCommandWithResponse(command);
            if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the fiscal receipt that CreateSale and CreatePay fill and CloseFiscalReceipt ends.
        /// Sale calls it only after GetStatus has confirmed that no receipt is open.
        /// </summary>
        private bool OpenFiscalReceipt()
        {
            AppLogs.Info("{0}. Открытие фискального чека", _context.Device.Name);
            var data = this.login + "," + this.password; //Password (6chars ASCII)
            var command = this.PreparingPacket(34, ECmd.OpenFiscalReceipt, Encoding.ASCII.GetBytes(data));
            var result = this.serial.ExecuteCommandWithResponse(command);
            if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
            {
                return false;
            }

            return this.CheckStatus(resultStatus);
        }

        /// <summary>
        /// Starts a non-fiscal document. ServiceDoc and ReportFront send their PrintServiceText
        /// lines only after it succeeds, and they end the document with CloseServiceReceipt.
        /// </summary>
        private bool OpenServiceReceipt()
        {
            AppLogs.Info("{0}. Открытие служебного чека", _context.Device.Name);
            var command = this.PreparingPacket(34, ECmd.OpenServiceReceipt);
            var result = this.serial.ExecuteCommandWithResponse(command);
            if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
            {
                return false;
            }

            return this.CheckStatus(resultStatus);
        }

        /// <summary>
        /// Ends a non-fiscal document. GetStatus also calls it when status byte 2 shows a
        /// non-fiscal receipt still open, and then overwrites whatever Response this method set.
        /// </summary>
        private bool CloseServiceReceipt()
        {
            AppLogs.Info("{0}. Закрытие служебного чека.", _context.Device.Name);
            var command = this.PreparingPacket(34, ECmd.CloseServiceReceipt);
            var result = this.serial.ExecuteCommandWithResponse(command);
            if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
            {
                return false;
            }

            return this.CheckStatus(resultStatus);
        }

        /// <summary>
        /// Ends the fiscal receipt after all items and payments have been sent. Sale reads the
        /// document number only after this step succeeds.
        /// </summary>
        private bool CloseFiscalReceipt()
        {
            AppLogs.Info("{0}. Закрытие фискального чека.", _context.Device.Name);
            var command = this.PreparingPacket(34, ECmd.CloseFiscalReceipt);
            var result = this.serial.ExecuteCommandWithResponse(command);
            if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
            {
                return false;
            }

            return this.CheckStatus(resultStatus);
        }

        /// <summary>
        /// Sends one Sale packet per printed item, with sequence bytes from 35 upward; items marked
        /// IsNotPrint neither send a packet nor use a number. The first failing reply stops the
        /// loop and returns false with the fiscal receipt still open. An empty item list sends
        /// nothing and returns true. More than 221 printed items would push seq past 255, where
        /// Convert.ToByte throws OverflowException.
        /// </summary>
        private bool CreateSale()
        {
            int seq = 34;
            foreach (ReceiptPrintItem item in this._context.Data.GetReceiptPrintItems())
            {
                if (item.IsNotPrint)
                {
                    continue;
                }

                seq++;
                this.methodsFiscal.FillDataRow(item, this._context.Data);

                byte[] printName = Encoding.UTF8.GetBytes(item.PrintName);
                // Data layout, in order: name bytes, byte 10, an empty barcode, byte 9, the
                // tax-group byte, the sign byte, the price text, then "*" and the quantity text.
                // The fields have no separators other than these fixed bytes.
                byte replacementFlags = 10;
                byte[] barcode = new byte[] { };
                byte section = 9;
                // Codes 1 to 4 become bytes 65 to 68 ('A' to 'D' in ASCII).
                byte taxGroup = GetVatGroup(item.VatGroupCode);
                byte changePriceFlag = (byte)(this._context.Data.opData.OperType == ECodeOperationType.Sale ? 43 : 45); //'+' - выводит в чеке как приход товара '-' - расход
                // ToString uses the current culture, so a comma decimal separator is swapped for a
                // period: 12,5 becomes "12.5" and a quantity of 1,5 becomes "*1.5". The same
                // replacement is used for payment sums and MoneyInOut.
                byte[] price = Encoding.ASCII.GetBytes(item.PriceOut.ToString().Replace(',', '.')); //Price (10chars, max value 9999999999). The period is used as a dot.
                byte[] quantity = Encoding.ASCII.GetBytes("*" + item.Quantity.ToString().Replace(',', '.')); //Цифры, знак умножения «*» , символ «.» в роли десятичного разделителя

                var fdata = new List<byte>();
                fdata.AddRange(printName);
                fdata.Add(replacementFlags);
                fdata.AddRange(barcode);
                fdata.Add(section);
                fdata.Add(taxGroup);
                fdata.Add(changePriceFlag);
                fdata.AddRange(price);
                fdata.AddRange(quantity);

                // The reply for each item is checked before the next item is sent, so a rejected
                // item stops the receipt at that point.
                var command = this.PreparingPacket(Convert.ToByte(seq), ECmd.Sale, fdata.ToArray());
                var result = this.serial.ExecuteCommandWithResponse(command);
                if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
                {
                    return false;
                }

                if (!this.CheckStatus(resultStatus))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Prints the body of a service document between OpenServiceReceipt and CloseServiceReceipt
        /// as PrintServiceText packets: the header lines, one detail packet per printed item, then
        /// the footer. Exceptions are caught here and turned into a Response text, so ServiceDoc
        /// only sees false.
        /// </summary>
        private bool CreateServiceSale()
        {
            try
            {
                // The header lines go out from 35 on and each printed item after them takes the
                // next number. The footer gets the last number, so the count follows the printed
                // lines and items, not all items.
                int seq = 34;
                this.PrintString(EPartTemplate.Header, out var bytesHeader);
                // SplitLines always returns at least one element, so even an empty header sends
                // one packet with no data.
                foreach (byte[] lineHeader in SplitLines(bytesHeader))
                {
                    seq++;
                    var commandHeader = this.PreparingPacket(Convert.ToByte(seq), ECmd.PrintServiceText, lineHeader);
                    var resultHeader = serial.ExecuteCommandWithResponse(commandHeader);
                    if (!this.PreparingResponse(resultHeader, out var resultDataHeader, out var resultStatusHeader))
                    {
                        return false;
                    }

                    if (!this.CheckStatus(resultStatusHeader))
                    {
                        return false;
                    }
                }

                foreach (ReceiptPrintItem item in this._context.Data.GetReceiptPrintItems())
                {
                    if (item.IsNotPrint)
                    {
                        continue;
                    }

                    seq++;
                    this.methodsFiscal.FillDataRow(item, this._context.Data);
                    // The detail text of one item goes out as a single packet and is not split at
                    // line feeds, unlike the header.
                    this.PrintString(EPartTemplate.Details, out var bytesDetai, item);
                    var commandDetail = this.PreparingPacket(Convert.ToByte(seq), ECmd.PrintServiceText, bytesDetai.ToArray());
                    var resultDetail = serial.ExecuteCommandWithResponse(commandDetail);
                    if (!this.PreparingResponse(resultDetail, out var resultDetailFooter, out var resultStatusDetailFooter))
                    {
                        return false;
                    }

                    if (!this.CheckStatus(resultStatusDetailFooter))
                    {
                        return false;
                    }
                }

                seq++;
                // The footer is likewise sent as one packet. With the bank-slip template,
                // PrintString returns nothing for details and footer, so those packets carry no
                // data.
                this.PrintString(EPartTemplate.Footer, out var bytesFooter);
                var commandFooter = this.PreparingPacket(Convert.ToByte(seq), ECmd.PrintServiceText, bytesFooter.ToArray());
                var resultFooter = serial.ExecuteCommandWithResponse(commandFooter);
                if (!this.PreparingResponse(resultFooter, out var resultDataFooter, out var resultStatusFooter))
                {
                    return false;
                }

                return this.CheckStatus(resultStatusFooter);
            }
            catch (Exception ex)
            {
                this._context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Возникла не опознанная ошибка.", ELogStatus.Error, false);
                AppLogs.MessageLog(ex, this._context.Data.Response, ELogStatus.Error, false);
                return false;
            }
        }

        /// <summary>
        /// Sends one Pay packet per non-zero payment inside the open fiscal receipt, numbered from
        /// 35 like CreateSale. Zero sums are skipped, and negative ones are sent with their minus
        /// sign. The first failure returns false and leaves the receipt open, for GetStatus to
        /// cancel on the next run.
        /// </summary>
        private bool CreatePay() //Платеж
        {
            byte optionByte = 10; //Replacement flags for the last sale
            byte payFormat = 9; //  9 - показывать форматированные строки, 1 - скрыть форматированные
            int seq = 34;
            foreach (Payment_v2 item in this._context.Data.opData.Payments)
            {
                if (item.PaySum == 0) continue;

                seq++;

                byte[] typeChange = new byte[] { }; //Только в ФР с кассой Тип изменения Для получения сдачи «S»
                byte[] change = new byte[] { }; //Только в ФР с кассой Вход: Сумма сдачи. 10 цифр Ответ: Final amount in payment type. 10 цифр
                // Data layout: empty change type, option byte, empty change sum, format byte,
                // payment-type byte, then the sum as text with a period.
                var bytes = new List<byte>();
                bytes.AddRange(typeChange);
                bytes.Add(optionByte);
                bytes.AddRange(change);
                bytes.Add(payFormat);
                // 80 ('P' in ASCII) is the starting value, so any type other than Card keeps the
                // cash code; Card uses 78 ('N'). Example: a card payment whose sum prints as
                // 150,00 sends 78 followed by "150.00".
                byte payType = 80;
                byte[] bPayType = new byte[] { };
                switch ((ECodeTypePay)item.PayType)
                {
                    case ECodeTypePay.Cash:
                        payType = 80; //10 недоступна в 1.1.8
                        bPayType = Encoding.ASCII.GetBytes(item.PaySum.ToString().Replace(',', '.'));
                        break;
                    case ECodeTypePay.Card:
                        payType = 78;
                        bPayType = Encoding.ASCII.GetBytes(item.PaySum.ToString().Replace(',', '.'));
                        break;
                    default:
                        bPayType = Encoding.ASCII.GetBytes(item.PaySum.ToString().Replace(',', '.')); //Если применять payType (правило 21\22 закона) то надо разобраться
                        break;
                }
                bytes.Add(payType);
                bytes.AddRange(bPayType);

                var command = this.PreparingPacket(Convert.ToByte(seq), ECmd.Pay, bytes.ToArray());
                var result = this.serial.ExecuteCommandWithResponse(command);
                if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
                {
                    return false;
                }

                if (!this.CheckStatus(resultStatus))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Chooses the document kind. The Service print type always gives a service document.
        /// Otherwise only the Sale operation type prints a fiscal receipt, and every other
        /// operation type falls back to a service document.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                return this.ServiceDoc();
            }

            if (this._context.Data.opData.OperType == ECodeOperationType.Sale)
            {
                return this.Sale();
            }

            return this.ServiceDoc();
        }

        /// <summary>
        /// Runs the full fiscal receipt: connect, status, open, items, payments, close, then read
        /// the document number. The steps must run in this order because each command acts on the
        /// receipt state left by the one before. There is no catch, so an exception reaches the
        /// caller after the finally block has closed the port. A false return carries whatever
        /// Response text the failing step set, which may be none when a reply was malformed.
        /// </summary>
        public bool Sale()
        {
            // Set only after the port opens, so the finally block never tries to close a port that
            // failed to open.
            var isOpenConnect = false;
            try
            {
                if (!this.Connection())
                {
                    return false;
                }

                isOpenConnect = true;

                if (!this.GetStatus())
                {
                    return false;
                }

                if (!this.OpenFiscalReceipt())
                {
                    return false;
                }

                if (!this.CreateSale())
                {
                    return false;
                }

                if (!this.CreatePay())
                {
                    return false;
                }

                if (!this.CloseFiscalReceipt())
                {
                    return false;
                }

                // Stores the number of the receipt just closed in Data.ReceiptNumber, where both
                // the success log and the callers read it.
                GetInfoLastReceipt();
                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, this._context.Data.ReceiptNumber.ToString());

                return true;
            }
            finally
            {
                if (isOpenConnect)
                {
                    this.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Runs a non-fiscal document with the same frame as Sale: status, open service receipt,
        /// body from CreateServiceSale, close, then read the last document number.
        /// CreateServiceSale catches its own exceptions. Exceptions from Connection or the other
        /// steps pass through here after the port is closed.
        /// </summary>
        private bool ServiceDoc()
        {
            var isOpenConnect = false;
            try
            {
                if (!this.Connection())
                {
                    return false;
                }

                isOpenConnect = true;

                if (!this.GetStatus())
                {
                    return false;
                }

                // Печать шапки
                if (!this.OpenServiceReceipt())
                {
                    return false;
                }

                if (!this.CreateServiceSale())
                {
                    return false;
                }

                if (!this.CloseServiceReceipt())
                {
                    return false;
                }

                GetInfoLastReceipt();
                AppLogs.Info(Lang.СлужебныйЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name);

                return true;
            }
            finally
            {
                if (isOpenConnect)
                {
                    this.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Deposits or withdraws cash with one MoneyInOut packet whose data is the signed sum as
        /// text; for example, -200,5 becomes "-200.5". A positive sum is reported as a deposit, and
        /// zero or a negative sum as a withdrawal. Unlike Sale, every exception is caught, logged
        /// and turned into false.
        /// </summary>
        public override bool MoneyInOut()
        {
            var isOpenConnect = false;
            try
            {
                if (!this.Connection())
                {
                    return false;
                }

                isOpenConnect = true;
                if (!this.GetStatus())
                {
                    return false;
                }

                var data = Encoding.ASCII.GetBytes(this._context.Data.SumMoneyInOut.ToString().Replace(',', '.')); //Price (10chars, max value 9999999999). The period is used as a dot.
                var command = this.PreparingPacket(34, ECmd.MoneyInOut, data);
                var result = this.serial.ExecuteCommandWithResponse(command);
                if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
                {
                    return false;
                }

                if (!this.CheckStatus(resultStatus))
                {
                    // The failure text depends on the sign of the sum and replaces the text
                    // CheckStatus has just stored in Response.
                    this._context.Data.Response = this._context.Data.SumMoneyInOut > 0 ? AppLogs.MessageLog(string.Format(Lang.НеУдалосьВыполнитьОперациюВнесения, _context.Device.Name), ELogStatus.Error, this.isOpenMsgBox) : AppLogs.MessageLog(string.Format(Lang.НеУдалосьВыполнитьОперациюИзъятияПроверьтеДостаточноЛиНаличныхВКассе, _context.Device.Name), ELogStatus.Error, this.isOpenMsgBox);
                    return false;
                }

                // The reply data is checked only after the status bytes pass. A first field equal
                // to "F" is treated as a refused operation.
                if (Encoding.ASCII.GetString(resultData.ToArray()).Split(',')[0] == "F")
                {
                    this._context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Не удалось выполнить операцию внесения/изъятия.", ELogStatus.Error, this.isOpenMsgBox);
                    return false;
                }

                AppLogs.MessageLog(this._context.Data.SumMoneyInOut > 0 ? $"{_context.Device.Name}. Операция внесения на сумму {this._context.Data.SumMoneyInOut:0.00} выполнена успешно." : $"{_context.Device.Name}. Операция изъятия на сумму {this._context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Information, this.isOpenMsgBox);

                return true;
            }
            catch (Exception ex)
            {
                this._context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Не удалось выполнить операцию внесения/изъятия.", ELogStatus.Error, this.isOpenMsgBox);
                AppLogs.MessageLog(ex, this._context.Data.Response, ELogStatus.Error, false);
                return false;
            }
            finally
            {
                if (isOpenConnect)
                {
                    this.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Maps a report type to its method. Any other type returns false without opening the port
        /// or setting Response.
        /// </summary>
        public override bool PrintReport(EReceiptType receiptType)
        {
            switch (receiptType)
            {
                case EReceiptType.ReportX:
                    return this.ReportX();
                case EReceiptType.ReportZ:
                    return this.ReportZ();
                case EReceiptType.ReportOfGoods:
                    return this.ReportFront();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Prints each string of ReportFrontText as its own PrintServiceText packet inside a
        /// service receipt. Sequence bytes start at 36 here, because seq starts at 35 and is
        /// incremented before the first send. An empty list prints an empty service receipt.
        /// Exceptions are logged at Information level, and Response is left unchanged.
        /// </summary>
        private bool ReportFront()
        {
            bool isOpenConnect = false;
            try
            {
                if (!this.Connection())
                {
                    return false;
                }

                isOpenConnect = true;

                if (!this.GetStatus())
                {
                    return false;
                }

                if (!this.OpenServiceReceipt())
                {
                    return false;
                }

                int seq = 35;
                foreach (string item in this._context.Data.ReportFrontText)
                {
                    seq++;
                    var ds = new List<byte>();
                    ds.AddRange(Encoding.UTF8.GetBytes(item));
                    var commandDetail = this.PreparingPacket(Convert.ToByte(seq), ECmd.PrintServiceText, ds.ToArray());
                    var resultDetail = serial.ExecuteCommandWithResponse(commandDetail);
                    if (!this.PreparingResponse(resultDetail, out var resultDetailFooter, out var resultStatusDetailFooter))
                    {
                        return false;
                    }

                    if (!this.CheckStatus(resultStatusDetailFooter))
                    {
                        return false;
                    }
                }

                if (!this.CloseServiceReceipt())
                {
                    return false;
                }

                AppLogs.Info(Lang.ВыполненаПечатьОтчётаИзФронта, _context.Device.Name, this._context.Data.ReportFrontName);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Format(Lang.НеУдалосьВыполнитьПечатьОтчётаИзФронта, this._context.Device.Name, this._context.Data.ReportFrontName), ELogStatus.Information, false);
                return false;
            }
            finally
            {
                if (isOpenConnect)
                {
                    this.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Prints the X report with one DailyReport packet whose data byte is 50 ('2' in ASCII). It
        /// stores the first comma field of the reply in Data.ReceiptNumber, or 0 when that field
        /// does not parse.
        /// </summary>
        private bool ReportX()
        {
            var isOpenConnect = false;
            try
            {
                if (!this.Connection())
                {
                    return false;
                }

                isOpenConnect = true;

                //Получить статус.
                if (!this.GetStatus())
                {
                    return false;
                }

                byte[] data = new byte[] { 50 }; //X-отчет без обнуления
                var command = this.PreparingPacket(34, ECmd.DailyReport, data);
                var result = this.serial.ExecuteCommandWithResponse(command);
                if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
                {
                    return false;
                }

                if (!this.CheckStatus(resultStatus))
                {
                    return false;
                }

                int number;
                int.TryParse(Encoding.ASCII.GetString(resultData.ToArray()).Split(',')[0], out number); //OPERATORID,POSID,INVNUM,…,HASHSUM(ELEMENT_INDEX),…,HASHSUM(INVNUM)
                this._context.Data.ReceiptNumber = number;

                AppLogs.Info(Lang.ПолученыДанныеПоXОтчёту, _context.Device.Name);
                return true;
            }
            catch (Exception ex)
            {
                this._context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Возникла не опознанная ошибка.", ELogStatus.Error, false);
                AppLogs.MessageLog(ex, this._context.Data.Response, ELogStatus.Error, false);
                return false;
            }
            finally
            {
                if (isOpenConnect)
                {
                    this.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Works like ReportX but with data byte 48 ('0'). The document number is then read with a
        /// separate LastDocNumber request instead of from the report reply.
        /// </summary>
        private bool ReportZ()
        {
            var isOpenConnect = false;
            try
            {
                if (!this.Connection())
                {
                    return false;
                }

                isOpenConnect = true;

                //Получить статус.
                if (!this.GetStatus())
                {
                    return false;
                }

                byte[] data = new byte[] { 48 }; //Z-отчет с обнулением
                var command = this.PreparingPacket(34, ECmd.DailyReport, data);
                var result = this.serial.ExecuteCommandWithResponse(command);
                if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
                {
                    return false;
                }

                if (!this.CheckStatus(resultStatus))
                {
                    return false;
                }

                this.GetInfoLastReceipt();
                AppLogs.Info(Lang.ZОтчетСнятУспешно, _context.Device.Name);
                return true;
            }
            catch (Exception ex)
            {
                this._context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Возникла не опознанная ошибка.", ELogStatus.Error, false);
                AppLogs.MessageLog(ex, this._context.Data.Response, ELogStatus.Error, false);
                return false;
            }
            finally
            {
                if (isOpenConnect)
                {
                    this.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Reprints an earlier receipt. The data is the text "1," followed by
        /// opData.ReceiptNumberRefund, so number 57 sends "1,57". It is not an override, so it is
        /// reached only by callers that hold a DaisyGE.
        /// </summary>
        public bool PrintDuplicate()
        {
            var isOpenConnect = false;
            try
            {
                if (!this.Connection())
                {
                    return false;
                }

                isOpenConnect = true;

                if (!this.GetStatus())
                {
                    return false;
                }

                var ds = new List<byte>();
                ds.AddRange(Encoding.ASCII.GetBytes("1,"+ _context.Data.opData.ReceiptNumberRefund));
                var command = this.PreparingPacket(34, ECmd.DuplicateDocument, ds.ToArray());
                var result = this.serial.ExecuteCommandWithResponse(command);
                if (!this.PreparingResponse(result, out var resultData, out var resultStatus))
                {
                    return false;
                }

                if (!this.CheckStatus(resultStatus))
                {
                    return false;
                }

                AppLogs.Info(Lang.ВыполненаПечатьДубликатаЧека, _context.Device.Name, _context.Data.opData.ReceiptNumberRefund);
                return true;
            }
            catch (Exception ex)
            {
                this._context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Возникла не опознанная ошибка.", ELogStatus.Error, false);
                AppLogs.MessageLog(ex, this._context.Data.Response, ELogStatus.Error, false);
                return false;
            }
            finally
            {
                if (isOpenConnect)
                {
                    CloseConnection();
                }
            }
        }

        /// <summary>
        /// Only opens and closes the port, without sending any command. A failed open leaves the
        /// Response text set by Connection.
        /// </summary>
        public override void OpenDrawer()
        {
            //Открываем соединение с фискальным регистратором, должна открыться шторка.
            if (!this.Connection())
            {
                return;
            }

            this.CloseConnection();
        }

        /// <summary>
        /// Creates a new DevicesCOM from the device's COM, BaudRate and TimeOut settings plus three
        /// fixed arguments, then opens it. On failure Response gets the no-connection text, and the
        /// serial field still holds the unopened instance.
        /// </summary>
        private bool Connection()
        {
            serial = new DevicesCOM(this._context.Device.COM, this._context.Device.BaudRate, 
                this._context.Device.TimeOut, 0, true, 0);
            if (!this.serial.OpenPort())
            {
                this._context.Data.Response = string.Format(Lang.НетСвязиСФискальнымРегистратором, _context.Device.Name);
                return false;
            }

            AppLogs.Info(Lang.УстановленоСоединениеСФискальнымРегистратором, this._context.Device.Name);

            return true;
        }

        /// <summary>
        /// Closes the instance made by the last Connection. Every caller runs it only after
        /// Connection returned true, and none of them uses the result.
        /// </summary>
        private bool CloseConnection()
        {
            return this.serial.ClosePort();
        }

        /// <summary>
        /// Splits a byte list at each byte 10 and drops the separators. The piece after the last
        /// separator is always added, so "AB\nCD" gives [AB],[CD], "AB\n" gives [AB],[] and an
        /// empty list gives one empty array.
        /// </summary>
        private static List<byte[]> SplitLines(List<byte> bytes)
        {
            var lines = new List<byte[]>();
            var current = new List<byte>();
            foreach (var b in bytes)
            {
                if (b == 10)
                {
                    lines.Add(current.ToArray());
                    current.Clear();
                    continue;
                }

                current.Add(b);
            }

            lines.Add(current.ToArray());
            return lines;
        }

        /// <summary>
        /// Builds the UTF-8 text of one template part into listByte. The list is created first, so
        /// callers always get one, possibly empty. Template rows are filled by Scripts.GetDataRow
        /// and joined with no separator of their own; only line feeds inside the row text later
        /// split the header. Any exception is logged, and the bytes gathered so far are returned.
        /// </summary>
        private void PrintString(EPartTemplate ePart, out List<byte> listByte, ReceiptPrintItem printItem = null)
        {
            listByte = new List<byte>();

            try
            {
                if (this._context.Template == null)
                {
                    return;
                }

                // For a template whose name contains this phrase, only the first header row is
                // used and it holds the whole document; details and footer return nothing.
                if (this._context.Template.Name.Contains("Слип банка")) // Использует один шаблон для всего слипа
                {
                    if (ePart != EPartTemplate.Header)
                    {
                        return;
                    }

                    // Splitting on \r, \n and \r\n with RemoveEmptyEntries drops blank lines, so
                    // "A\r\n\r\nB" gives A and B.
                    string[] strs = Scripts.GetDataRow(this._context.Template.Header[0].Line, this._context.Data, out var visualEffect).Split(new[] { "\r", "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in strs)
                    {
                        if (Validations.IsCutSymbol(str))
                        {
                            continue;
                        }

                        // Lines are separated by a line feed, and the caller sends each line in
                        // its own packet.
                        if (listByte.Count > 0)
                        {
                            listByte.Add(10);
                        }

                        listByte.AddRange(Encoding.UTF8.GetBytes(str));
                    }
                    return;
                }

                switch (ePart)
                {
                    case EPartTemplate.Header:
                        foreach (TemplateRow item in this._context.Template.Header.ToArray())
                        {
                            string line = Scripts.GetDataRow(item.Line, this._context.Data, out var visualEffect);
                            listByte.AddRange(Encoding.UTF8.GetBytes(line));
                        }
                        break;
                    case EPartTemplate.Details:
                        foreach (TemplateRow item in this._context.Template.Detail.ToArray())
                        {
                            string line = Scripts.GetDataRow(item.Line, this._context.Data, out var visualEffect, printItem);
                            listByte.AddRange(Encoding.UTF8.GetBytes(line));
                        }
                        break;

                    case EPartTemplate.Footer:
                        foreach (TemplateRow item in this._context.Template.Footer.ToArray())
                        {
                            string line = Scripts.GetDataRow(item.Line, this._context.Data, out var visualEffect);
                            // A row flagged IsPayTypeSum is replaced by one "Name: sum" text per
                            // non-zero payment, with the sum formatted to two decimals and the
                            // texts written back to back. When the non-zero sums add up to zero,
                            // the no-payment text is written instead.
                            if (visualEffect.IsPayTypeSum)
                            {
                                decimal paySumTotal = 0;
                                foreach (Payment_v2 pay in this._context.Data.opData.Payments)
                                {
                                    if (pay.PaySum == 0)
                                    {
                                        continue;
                                    }

                                    paySumTotal += pay.PaySum;
                                    listByte.AddRange(Encoding.UTF8.GetBytes($"{pay.Name}: {pay.PaySum:0.00}"));
                                }

                                if (paySumTotal == 0)
                                {
                                    listByte.AddRange(Encoding.UTF8.GetBytes(Lang.БЕЗОПЛАТЫ));
                                }
                            }
                            else
                            {
                                listByte.AddRange(Encoding.UTF8.GetBytes(line));
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DaisyGE.PrintString]", ELogStatus.Information, false);
            }
        }

        /// <summary>
        /// Подготавливает пакет для передачи в фискальный регистратор.
        /// </summary>
        /// <param name="SEQ">Sequence number from ‘!’ to ‘!’ ASCII</param>
        /// <param name="CMD">Command</param>
        /// <param name="DATA">Parameters. Other data is the command specific data</param>
        // Структура пакета = <SOH><LEN 2 bytes><SEQ 1 byte><CMD 1 byte><NEXT 1 byte><DATA 1..n bytes><PostAmble 1 byte><HASHSUM 4 bytes><ETH 1 byte>
        private byte[] PreparingPacket(byte SEQ, ECmd CMD, byte[] DATA = null) //0h-1fh: Failed to execute commandsTDM-F29S.pdf Стр. 46
        {
            // Frames one request. SOH is followed by SEQ, CMD, DATA and PostAmble; then a single
            // length byte is inserted after SOH, and the checksum and ETH are appended. A null
            // DATA is treated as empty.
            if (DATA == null)
            {
                DATA = new byte[]{ };
            }

            var packet = new List<byte>();
            packet.Add(SOH); //SOH - 1byte
            packet.Add(SEQ);//Sequence number from ‘!’ to ‘!’ ASCII
            packet.Add((byte)CMD); //Command
            packet.AddRange(DATA); //Parameters. Other data is the command specific data

            packet.Add(PostAmble); //PostAmble 1byte
            byte offset = 0x20; //Смещение 
            // The count at this point includes SOH, SEQ, CMD, DATA and PostAmble, so it equals the
            // DATA length plus 4, and the byte sent is that count plus 0x20. Convert.ToByte throws
            // OverflowException once that total passes 255, which limits DATA to 219 bytes.
            byte len = Convert.ToByte(packet.Count); // SEQ+CMD+DATA+PostAmble
            packet.Insert(1, Convert.ToByte(len + offset)); //Len - 2byte

            // Add HASHSUM (4 bytes)
            var calc = new List<byte>();
            // Sums every byte after SOH as an int, including the length byte. BitConverter gives
            // the sum's bytes in machine order, and Reverse puts the high byte first on a
            // little-endian machine.
            calc.AddRange(BitConverter.GetBytes(packet.Skip(1).Sum(b => (int)b))); //Сумма всех кроме SOH
            calc.Reverse();
            // Assuming ByteArrayToString writes hex digits, leading zeros are trimmed and the text
            // is padded back to four characters. Each character c then becomes the pair "3c", so
            // each hex digit is sent as 0x30 plus its value. Example for Status with SEQ 33 and no
            // data: packet 01 24 21 4A 05, sum 0x24+0x21+0x4A+0x05 = 0x94, text "0094", checksum
            // bytes 30 30 39 34.
            string checksumHex = LormeVan.BusinesLogic.ConvertString.ByteArrayToString(calc.ToArray()).TrimStart('0').PadLeft(4, '0');
            string hashSumHex = string.Empty;
            foreach (char c in checksumHex)
            {
                hashSumHex += $"3{c}";
            }
            // Reads the "3c" pairs back as bytes, giving one checksum byte per character of
            // checksumHex.
            byte[] hashSum = LormeVan.BusinesLogic.ConvertString.StringToByteArray(hashSumHex);
            packet.AddRange(hashSum);

            packet.Add(ETH);

            AppLogs.MessageLog($"{_context.Device.Name}. Подготавливаем запрос к устройству:", ELogStatus.Information, false);
            AppLogs.MessageLog(string.Join("", packet.Select(b => " 0x" + b.ToString("X2"))), ELogStatus.Information, false);
            return packet.ToArray();
        }

        /// <summary>
        /// Производит проверку корректности полученного ответа от фискального регистратора.
        /// </summary>
        /// <param name="response">Полученный ответ</param>
        /// <param name="resultData">Содержимое ответа, т.е. без учета SOH, BCH, Status Code, HASHSUM, ETX у пришедшего пакета</param>
        /// <param name="resultStatus">Статус ответа, всегда 6 байт </param>
        /// <returns>True - данные корректные, false - где-то есть ошибка</returns>
        private bool PreparingResponse(byte[] response, out List<byte> resultData, out List<byte> resultStatus)
        {
            // Splits a reply into data and status. The first four bytes are skipped as the header;
            // data runs up to the first 0x04, status from there to the next 0x05, and the checksum
            // and closing byte are ignored. Returns true for any reply that starts with SOH,
            // however many status bytes were found.
            resultData = new List<byte>();
            resultStatus = new List<byte>();
            AppLogs.Info("Обрабатываем ответ:\n" + LormeVan.BusinesLogic.ConvertString.ByteArrayToString(response));
            if (response == null || response.Length == 0)
            {
                AppLogs.Info("Нет данных ответа");
                return false;
            }

            // Checked before the SOH test, so a one-byte NAK reply gets its own log line.
            if (response[0] == NAK)
            {
                AppLogs.Info("Требуется повторить отправку");
                return false;
            }

            if (response[0] != SOH)
            {
                AppLogs.Info("Не корректные данные ответа");
                return false;
            }

            var responsePacket = new List<byte>(response);
            var isData = true;
            // Example: reply 01 LEN SEQ CMD 31 2C 32 04 s0 s1 s2 s3 s4 s5 05 gives data "1,2" and
            // six status bytes. A 0x04 inside the data would end the data at that point.
            foreach (var b in responsePacket.Skip(4))
            {
                if (isData)
                {
                    if (b == PostAmble2)
                    {
                        isData = false;
                        continue;
                    }

                    resultData.Add(b);
                }
                else
                {
                    if (b == PostAmble)
                    {
                        break;
                    }

                    resultStatus.Add(b);
                }
            }

            // CheckStatus reads indexes 0 to 5 and GetStatus reads index 2 without a length check,
            // so a reply with fewer status bytes makes them throw ArgumentOutOfRangeException.
            return true;
        }

        /// <summary>
        /// Проверяет коды Status, принятые из принтера.
        /// </summary>
        /// <param name="resultStatus">Коды принятые из принтера</param>
        /// <returns>Возвращает результат проверки кода status.</returns>
        private bool CheckStatus(List<byte> resultStatus)
        {
            // Tests each of the six status bytes against the masks noted on the status enums and
            // adds one line per failing byte to responseDescription. On any failure the text is
            // logged and stored in Data.Response; on success Response is not touched.
            var result = true;
            this.responseDescription = this._context.Device.Name + ". ";

            //byte 0
            if ((resultStatus[0] & (byte)EStatusByte0.PrintError) != 0)
            {
                this.responseDescription += "Возникла ошибка при печати.\n";
                result = false;
            }
            else if ((resultStatus[0] & 51) != 0)
            {
                // Covers the other bits of mask 51, so a byte with PrintError and another bit
                // reports only the print error. The raw value is shown in decimal: 34 for 0x22
                // (InvalidCommand | GeneralError).
                this.responseDescription += $"Возникла не опознанная ошибка. Ответ устройства [0]: {Convert.ToInt32(resultStatus[0])}\n";
                result = false;
            }

            //byte 1
            if ((resultStatus[1] & 71) != 0)
            {
                this.responseDescription += $"Возникла не опознанная ошибка. Ответ устройства [1]: {Convert.ToInt32(resultStatus[1])}\n";
                result = false;
            }

            //byte 2
            if ((resultStatus[2] & (byte)EStatusByte2.NoPaper) != 0 || (resultStatus[2] & (byte)EStatusByte2.ControlTapeOpen) != 0)
            {
                // Missing paper or an open control tape returns at once with its own text. Bytes 3
                // to 5 are then not checked, and failures already collected from bytes 0 and 1 are
                // not reported.
                this._context.Data.Response = "Нет бумаги.\n";
                return false;
            }

            //byte 3
            if ((resultStatus[3] & 63) != 0)
            {
                this.responseDescription += $"Возникла не опознанная ошибка. Ответ устройства [3]: {Convert.ToInt32(resultStatus[3])}\n";
                result = false;
            }

            //byte 4
            if ((resultStatus[4] & 53) != 0)
            {
                this.responseDescription += $"Возникла не опознанная ошибка. Ответ устройства [4]: {Convert.ToInt32(resultStatus[4])}\n";
                result = false;
            }

            //byte 5
            if ((resultStatus[5] & 1) != 0)
            {
                this.responseDescription += $"Возникла не опознанная ошибка. Ответ устройства [5]: {Convert.ToInt32(resultStatus[5])}";
                result = false;
            }

            if (!result)
            {
                this._context.Data.Response = AppLogs.MessageLog(this.responseDescription, ELogStatus.Information, false);
            }

            return result;
        }

        // 1501 - 65
        // 2502 - 66
        // 150 - 67
        // 0 - 68
        private byte GetVatGroup(int vatGroupCode)
        {
            // Codes 1, 2, 3 and 4 give 65, 66, 67 and 68. Every other code, including 0 and
            // negatives, also gives 68.
            switch (vatGroupCode)
            {
                case 1:
                    return 65;
                case 2:
                    return 66;
                case 3:
                    return 67;
                case 4:
                    return 68;
                default:
                    return 68;
            }
        }

        /// <summary>
        /// Adds nothing to the base class cleanup. The port is closed by each operation's finally
        /// block, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
