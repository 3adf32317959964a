/*
 * Drives a fiscal receipt printer over a serial port. Each public operation opens the port, checks
 * that the device answers an ENQ byte with ACK, runs a fixed sequence of framed commands, and
 * closes the port in a finally block. PreparingCommand wraps a command code and its field data
 * into an STX…ETX frame with a two-character XOR checksum. ExecuteCommand writes the frame and
 * ReadResponse collects the reply up to ETX; CheckError and PreparingBlocksData then turn that
 * reply into a status and a list of FS-separated fields. Results and error texts go back into the
 * shared _context.Data, which the caller reads once the call returns.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using LormeVan.DeviceManager.SpecialMethods;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Реализация последовательного интерфейса фискального регистратора версии 3.4.
    /// </summary>
    public class AlphaF : FiscalPrintBase
    {
        #region Constants

        /// <summary>Протокол версии 3.4. Начало стартового байта</summary>
        private const byte STX = 2;

        /// <summary>Протокол версии 3.4. Конец последнего байта команды</summary>
        private const byte ETX = 3;

        /// <summary>Протокол версии 3.4. Разделитель в ответе ФР</summary>
        private const byte FS = 28;

        /// <summary>Протокол версии 3.4. Разделитель в ответе ФР</summary>
        private const byte FS1 = 27;

        #endregion

        #region Fields

        /// <summary>
        /// Password bytes that PreparingCommand places right after STX in every outgoing frame; set
        /// once in the constructor.
        /// </summary>
        private readonly byte[] password;
        /// <summary>
        /// Operator name in code page 866. It is the only field of the open-shift, X-report and
        /// Z-report commands, and one field of the open-document command.
        /// </summary>
        private readonly byte[] operatorName;

        /// <summary>Сериал порта выбранного устройства.</summary>
        private SerialPort serialPort;

        /// <summary>True - В случае, если всплывающее сообщение осуществляется первый раз, False - В противном случае.</summary>
        private readonly bool isOpenMsgBox;

        /// <summary>Вспомогательные методы для фискальной печати.</summary>
        private readonly MethodsFiscalPrint methodsFiscal;

        #endregion

        #region Constructors

        /// <summary>
        /// Инициализирует интерфейс фискального регистратора.
        /// </summary>
        public AlphaF(IFiscalPrinterContext context) : base(context)
        {
            methodsFiscal = new MethodsFiscalPrint(_context.Data);
            // Captured once, when the driver is built: true when the context's Response text is
            // null or empty at that moment. Later steps overwrite Response with their messages.
            isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
            // When the device has no password configured, the ASCII bytes of "PIRI" are used.
            // Otherwise the first characters of the configured password, as returned by
            // SafeSubstring(0, 4), are encoded as ASCII.
            password = string.IsNullOrWhiteSpace(_context.Device.Password) ? Encoding.ASCII.GetBytes("PIRI") : Encoding.ASCII.GetBytes(_context.Device.Password.SafeSubstring(0, 4));
            // The user name is cut with SafeSubstring(0, 64) and encoded in code page 866, the
            // same encoding used for printed text and item names.
            operatorName = Encoding.GetEncoding(866).GetBytes(_context.Data.User.SafeSubstring(0, 64));
        }

        #endregion

        #region Methods.PortConnection

        /// <summary>
        /// Создает и открывает новый COM-порт для подключения к фискальному регистратору.
        /// </summary>
        /// <returns>True - Порт успешно создан и открыт. False - В противном случае.</returns>
        private bool CreatePort()
        {
            try
            {
                // Settings are 8 data bits, no parity, one stop bit and no handshake, with RTS and
                // DTR raised. Both timeouts come from the device settings, and ReadResponse
                // restores the read timeout to that value after each reply.
                serialPort = new SerialPort(_context.Device.COM, _context.Device.BaudRate)
                {
                    Parity = Parity.None,
                    Handshake = Handshake.None,
                    DataBits = 8,
                    StopBits = StopBits.One,
                    RtsEnable = true,
                    DtrEnable = true,
                    WriteTimeout = _context.Device.TimeOut,
                    ReadTimeout = _context.Device.TimeOut
                };
                // If Open throws, serialPort already holds the unopened instance, so
                // CloseConnection in the caller's finally can still dispose it.
                serialPort.Open();
                return true;
            }
            catch (System.IO.IOException ioEx)
            {
                // An IO failure is logged, and Response gets the localized no-connection message
                // formatted with the device name. Returning false makes Connection stop before any
                // command is sent.
                AppLogs.MessageLog(ioEx, "Не удалось открыть порт", ELogStatus.Error, false);
                AppLogs.MessageLog(Lang.НетСвязиСФискальнымРегистратором, ELogStatus.Information, false);
                _context.Data.Response = string.Format(Lang.НетСвязиСФискальнымРегистратором, _context.Device.Name);
                return false;
            }
            catch (Exception ex)
            {
                // Any other exception takes the same path as the IO branch, for example an unknown
                // port name or a port already held by another process
                // (UnauthorizedAccessException).
                AppLogs.MessageLog(ex, "Ошибка при открытии COM порта.", ELogStatus.Error, false);
                AppLogs.MessageLog(Lang.НетСвязиСФискальнымРегистратором, ELogStatus.Information, false);
                _context.Data.Response = string.Format(Lang.НетСвязиСФискальнымРегистратором, _context.Device.Name);
                return false;
            }
        }

        /// <summary>
        /// Закрытие COM-порта.
        /// </summary>
        private void ClosePort()
        {
            try
            {
                // Guarded so it can run from every finally block, including after CreatePort
                // failed and the port was never opened.
                if (serialPort != null && serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure while closing is only logged as a warning; the operation's result is
                // not changed.
                AppLogs.MessageLog(ex, "Ошибка при закрытии COM порта", ELogStatus.Warning, false);
            }
        }
        /// <summary>
        /// Подготавливает и отправляет команду фискальному регистратору.
        /// </summary>
        /// <param name="command">Данные команды в байтах.</param>
        private void ExecuteCommand(byte[] command)
        {
            AppLogs.MessageLog("ExecuteCommand: " + ConvertString.ByteArrayToString(command), ELogStatus.Information, false);
            // Both buffers are emptied before writing. This drops leftover bytes, such as the two
            // checksum characters ReadResponse leaves unread after ETX, or the unread reply to a
            // send-only command. Without it they could be taken as the reply to this command.
            serialPort.DiscardOutBuffer();
            serialPort.DiscardInBuffer();
            serialPort.Write(command, 0, command.Length);
        }

        /// <summary>
        /// Подготавливает и отправляет команду фискальному регистратору.
        /// </summary>
        /// <param name="command">Данные команды в байтах.</param>
        /// <param name="response">В случае успеха возвращается массив байт ответа от ФР. В противном случае <i>null</i>.</param>
        /// <param name="isCheckError">Если <i>true</i>, то происходит проверка на ошибки после обработки ответа, в противном случае - проверка на ошибки не выполняется.</param>
        /// <returns><i>true</i> - Успешно выполнено, в противном случае - <i>false</i>.</returns>
        private bool ExecuteCommand(byte[] command, out List<byte> response, bool isCheckError = false)
        {
            // response is always a new list, never null, even when reading fails, so callers may
            // call ToArray on it without checks.
            response = new List<byte>();

            // подготавливает и отправляет команду фискальному регистратору
            ExecuteCommand(command);

            // A missing or malformed reply returns false before any status check. The device's
            // status code is examined only when isCheckError is true; otherwise the caller must
            // pass the reply to CheckError itself.
            if (!ReadResponse(response)) { return false; }

            // With isCheckError the reply's status decides the result. CheckError may also set
            // Response and, for status 1, annul the open document.
            return isCheckError ? CheckError(response.ToArray()) : true;
        }

        /// <summary>
        /// Чтение байта из порта (Код вернувшего байта не проверяется!!!).
        /// </summary>
        private byte Read()
        {
            var oneByte = default(byte);
            try
            {
                // A timeout or any other exception is logged and swallowed, and the method returns
                // 0. Since 0 is neither STX nor ACK, ReadResponse and CheckConnection treat it as
                // no reply.
                oneByte = (byte)serialPort.ReadByte();
                return oneByte;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(AlphaF)}.{nameof(Read)}]", ELogStatus.Information, false);
                return oneByte;
            }
        }

        /// <summary>
        /// Читает ответ фискального регистратора.
        /// </summary>
        /// <param name="response">В случае успеха возвращается массив байт ответа от ФР. В противном случае <i>null</i>.</param>
        /// <param name="timeOut">Время ожидания ответа фискального регистратора. Указывается только в случае отличия от таймаута по-умолчанию.</param>
        /// <returns><i>True</i> - Чтения прошло успешно, в противном случае - <i>false</i>.</returns>
        private bool ReadResponse(List<byte> response, int timeOut = -1)
        {
            // -1 means "use the device timeout". Every shown caller leaves the default, so the
            // configured timeout is what applies.
            timeOut = (timeOut == -1) ? _context.Device.TimeOut : timeOut;
            try
            {
                // The timeout is changed only for this read and restored in finally, so a custom
                // value never carries over to later commands.
                serialPort.ReadTimeout = timeOut;
                byte startByte = Read();
                AppLogs.MessageLog("startByte: " + ConvertString.ByteArrayToString([startByte]), ELogStatus.Information, false);

                // Anything other than STX as the first byte is rejected without reading further.
                // The rest of that reply stays in the input buffer until the next send discards
                // it.
                if (startByte != STX)
                {
                    return false;
                }

                response.Add(startByte);
                byte result;
                do
                {
                    // Unlike the first byte, these reads call ReadByte directly. A timeout in the
                    // middle of a frame therefore throws and is caught below, which returns false
                    // with a partly filled list.
                    result = (byte)serialPort.ReadByte();
                    // The collected frame includes both STX and ETX. The two checksum characters
                    // that follow ETX are never read or verified here.
                    response.Add(result);
                } while (result != ETX);

                AppLogs.MessageLog("endByte: " + ConvertString.ByteArrayToString([result]), ELogStatus.Information, false);
                AppLogs.MessageLog("response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(DevicesCOM)}.{nameof(ReadResponse)}]", ELogStatus.Information, false);
                return false;
            }
            finally
            {
                serialPort.ReadTimeout = _context.Device.TimeOut;
            }
        }
        #endregion

        /// <summary>
        /// Устанавливает соединение с выбранным в настройках устройством.
        /// </summary>
        private bool Connection()
        {
            // Connection is the first step of every public operation. It fails either when the
            // port cannot be opened or when the device does not answer the ENQ probe.
            if (!CreatePort()) { return false; };

            // The probe shows the device is listening before any framed command is sent. On
            // failure the port stays open here and is closed by the caller's finally block.
            if (!CheckConnection())
            {
                _context.Data.Response = string.Format(Lang.НетСвязиСФискальнымРегистратором, _context.Device.Name);
                AppLogs.Warning(_context.Data.Response);
                return false;
            }

            AppLogs.Info(Lang.УстановленоСоединениеСФискальнымРегистратором, _context.Device.Name);
            return true;
        }

        /// <summary>
        /// Выполняет команду <i>StartWork</i>.
        /// <br>Начало совместного обмена данными между ФР и персональным компьютером..</br>
        /// <c>Впутри выполняется <see cref="SetTaxSystem()"/>.</c>
        /// </summary>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool StartWork()
        {
            try
            {
                // (ДДММГГччммсс)
                var dt = DateTime.Now;
                // The data is the local date as ddMMyy, an FS byte, then the local time as HHmmss:
                // six digits, 0x1C, six digits.
                var kkm = new List<byte>();
                kkm.AddRange(Encoding.ASCII.GetBytes(dt.ToString("ddMMyy")));
                kkm.Add(FS);
                kkm.AddRange(Encoding.ASCII.GetBytes(dt.ToString("HHmmss")));

                // Sent as command 16. Only the arrival of a reply frame is checked, not its status
                // code, before the tax system is set.
                var command = PreparingCommand(16, kkm.ToArray());

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; }

                AppLogs.MessageLog("StartWork_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                // The whole start sequence succeeds or fails with SetTaxSystem.
                return SetTaxSystem();
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Закрывает соединение с фискальным регистратором.
        /// </summary>
        private void CloseConnection()
        {
            // The port is closed before it is disposed. The null-conditional call covers the case
            // where the SerialPort constructor itself threw, leaving the field null.
            ClosePort();
            serialPort?.Dispose();
        }

        /// <summary>
        /// Проверка соединения с фискальным регистратором.
        /// </summary>
        /// <returns>True - Соединение установлено. False - В противном случае.</returns>
        private bool CheckConnection()
        {
            // Sends the single ASCII ENQ byte (0x05) outside the framed protocol. The device is
            // expected to answer with a single ACK byte (0x06).
            ExecuteCommand(new byte[1] { 0x05 });
            byte result = Read();
            AppLogs.MessageLog("CheckConnection_Response: " + ConvertString.ByteArrayToString([result]), ELogStatus.Information, false);

            // Any other byte, including the 0 that Read returns on timeout, counts as no
            // connection.
            return result.Equals((byte)6);
        }

        /// <summary>
        /// Расчет суммы контроля КС (контрольная сумма) - код четырехбайтного шестнадцатеричного числа. Вычисляется как результат операции "побитовое исключающее ИЛИ" по модулю 2 всех байтов кадра запроса. Расчет начинается со второго байта номера кода команды.
        /// </summary>
        /// <param name="command">Команда</param>
        private byte[] CalcCRC(List<byte> command)
        {
            // The XOR starts at index 1, so STX is left out. The password, the 0xEF byte, the code
            // characters, the data and the trailing ETX are all included, because PreparingCommand
            // calls this after adding ETX.
            byte result = 0x00;
            for (int i = 1; i < command.Count; i++)
            {
                result ^= command[i];
            }

            // The one-byte result is sent as two upper-case hex characters. For example, an XOR of
            // 0x5A becomes the text "5A" (bytes 0x35 0x41), and 0x07 becomes "07".
            string crcHEX = result.ToString("X2");

            AppLogs.MessageLog("CRC: " + crcHEX, ELogStatus.Information, false);
            return System.Text.Encoding.ASCII.GetBytes(crcHEX);
        }

        /// <summary>
        /// Подготовка кода команды в соответствии с протоколом версии 3.4. Вычисление контрольной суммы.
        /// </summary>
        /// <param name="code">Номер кода команды.</param>
        /// <param name="commandData">Данные команды.</param>
        /// <returns>Полностью сформированный код команды.</returns>
        private List<byte> PreparingCommand(byte code, byte[] commandData)
        {
            // Frame layout: STX, the password bytes, the fixed byte 0xEF, the command code as two
            // hex characters, optional data followed by FS, ETX, then the two checksum characters.
            List<byte> command = new() { STX };
            command.AddRange(password);
            command.Add(0xEF);
            // The code goes out as hex text, not as a raw byte: code 48 becomes "30", 191 becomes
            // "BF", and 2 becomes "02".
            command.AddRange(Encoding.ASCII.GetBytes(code.ToString("X2")));

            // With null data no FS is added, so a bare command is just the header, the code and
            // ETX. With data a closing FS is appended, which is why callers do not end their own
            // field lists with one.
            if (commandData != null)
            {
                command.AddRange(commandData);
                command.Add(0x1C);
            }

            command.Add(ETX);
            // The checksum is computed over everything built so far, ETX included, and appended
            // after it.
            command.AddRange(CalcCRC(command));

            return command;
        }

        /// <summary>
        /// Команда открытия документа,
        /// </summary>
        /// <param name="typeDoc">Тип открываемого документа.</param>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool OpenDocument(int typeDoc)
        {
            try
            {
                List<byte> kkm = new();
                // Fields, separated by FS: the document type as decimal text, the constant "1",
                // the operator name, and an empty field. PreparingCommand then adds the closing
                // FS.
                kkm.AddRange(Encoding.ASCII.GetBytes(typeDoc.ToString()));
                kkm.Add(FS);
                kkm.AddRange(Encoding.ASCII.GetBytes("1"));
                kkm.Add(FS);
                kkm.AddRange(operatorName);
                kkm.Add(FS);
                kkm.Add(FS);

                // Command 48 with its status checked. A refused opening therefore stops the sale
                // before SaleOrRefund marks the document for annulment.
                var command = PreparingCommand(48, kkm.ToArray());

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; }

                AppLogs.MessageLog("OpenDocument_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                return CheckError(response.ToArray());
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Закрытие текущего документа (команда с кодом 49).
        /// </summary>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool CloseDocument()
        {
            try
            {
                // Command 49 with the single field "0". Its success is what lets SaleOrRefund and
                // Service skip the automatic annulment.
                var command = PreparingCommand(49, Encoding.ASCII.GetBytes("0"));

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("CloseDocument_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                return CheckError(response.ToArray());
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Команда аннулирования документа.<br/>
        /// Аннулирует документ, печатающийся в данный момент.
        /// </summary>
        private void CancelDocument()
        {
            try
            {
                // Command 50 with no data. The reply is not read, so it stays in the input buffer
                // until the next ExecuteCommand discards it. Exceptions are only logged and
                // written to Response.
                var command = PreparingCommand(50, null);
                ExecuteCommand(command.ToArray());
                AppLogs.Info($"{_context.Device.Name}. Выполнено автоматическое аннулирование чека.");
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
            }
        }

        /// <summary>
        /// Команда выполнения операции внесения в кассу\выплаты из кассы.
        /// </summary>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool CreateMoneyInOut()
        {
            try
            {
                // The list starts with FS, so the first field is empty and the second is the
                // amount. The direction comes from the document type MoneyInOut opened, so only
                // the absolute value is sent.
                List<byte> kkm = [FS];
                // Math.Abs, the "0.00" format and the comma replacement turn -250.5 into "250.50".
                // The replacement yields a dot even when the current culture uses a comma as
                // decimal separator.
                var sumPayment = Math.Abs(_context.Data.SumMoneyInOut).ToString("0.00").Replace(',', '.');
                kkm.AddRange(Encoding.ASCII.GetBytes(sumPayment));
                var command = PreparingCommand(72, kkm.ToArray());

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("CreateMoneyInOut_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                return CheckError(response.ToArray());
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Prints one line of free text inside the currently open document with command 64: the
        /// text in code page 866, FS, then "0". The reply is received but its status is not
        /// checked, and exceptions are only logged, so a failed text line never stops a receipt.
        /// </summary>
        private void PrintText(string text)
        {
            try
            {
                List<byte> kkm = new();
                kkm.AddRange(Encoding.GetEncoding(866).GetBytes(text));
                kkm.Add(FS);
                kkm.AddRange(Encoding.ASCII.GetBytes("0"));

                var command = PreparingCommand(64, kkm.ToArray());

                ExecuteCommand(command.ToArray(), out _);
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
            }
        }

        /// <summary>
        /// Команда установки признаков подакцизного товара в чеке
        /// </summary>
        /// <param name="tag">Тег устанавливаемого признака в чеке.</param>
        /// <param name="tagData">Двоичные данные, представляющие собой тег.</param>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool SetTag(int tag, byte[] tagData)
        {
            // The data is the tag number as decimal text, FS, then the raw tag bytes, sent as
            // command 208.
            try
            {
                List<byte> buffer = new();
                buffer.AddRange(Encoding.ASCII.GetBytes(tag.ToString()));
                buffer.Add(FS);
                buffer.AddRange(tagData);

                var command = PreparingCommand(208, buffer.ToArray());

                // Success only means a reply frame arrived; its status code is not examined.
                if (!ExecuteCommand(command.ToArray(), out _ )) { return false; };

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Команда добавляет данные тегов в чек.
        /// </summary>
        /// <param name="printItem">Товар/услуга.</param>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool AddTagChz(ReceiptPrintItem printItem)
        {
            // Items without a mark, or whose Tag1265 colour value is blank, get no extra tag and
            // count as success.
            if (printItem.ItemMark == null || string.IsNullOrWhiteSpace(printItem.ItemMark.Tag1265))
            {
                return true;
            }

            // x01 Сведения о КИЗ (код маркировки)
            // 1262 (x04) - Код вида товара 30 - обувные товары
            // 1263 (x04) - Дата производства товара
            // 1264 (x04) - Размер
            // 1265 (x04) - Цвет (обязательное)
            byte[] FS = [0x1C]; // ASCII символ 28 (0x1C)
            // These locals hide the class constant FS inside this method. Both hold 0x1C. MS holds
            // 0x1B, the same value as FS1, and separates each tag number from its value.
            byte[] MS = [0x1B]; // ASCII символ 27 (0x1B)

            List<byte> buffer = [];
            // Builds "tag MS value" pairs joined by FS. Of the four values only the colour comes
            // from the item; the others are fixed literals. The last pair has no FS of its own,
            // because PreparingCommand appends one after the data.
            buffer.AddRange(Encoding.ASCII.GetBytes("1262")); // Код вида товара
            buffer.AddRange(MS);
            buffer.AddRange(Encoding.ASCII.GetBytes("030")); // 030 - обувные товары
            buffer.AddRange(FS);

            buffer.AddRange(Encoding.ASCII.GetBytes("1263")); // Дата производства товара
            buffer.AddRange(MS);
            buffer.AddRange(Encoding.ASCII.GetBytes("21.11.2023"));
            buffer.AddRange(FS);

            buffer.AddRange(Encoding.ASCII.GetBytes("1264")); // Размер
            buffer.AddRange(MS);
            buffer.AddRange(Encoding.ASCII.GetBytes("1944")); // Размер обуви по ближайшему числовому коду КТРУ
            buffer.AddRange(FS);

            buffer.AddRange(Encoding.ASCII.GetBytes("1265")); // Цвет
            buffer.AddRange(MS);
            buffer.AddRange(Encoding.ASCII.GetBytes(printItem.ItemMark.Tag1265));

            // All four pairs are sent together as the value of tag 1260 through SetTag.
            return SetTag(1260, buffer.ToArray());
        }

        /// <summary>
        /// Команда установки системы налогообложения.
        /// </summary>
        /// <returns>True - Успешно, в противном случае - false.</returns>
        private bool SetTaxSystem()
        {
            try
            {
                List<byte> kkm = [];

                // Each tax system is sent as the decimal text of a single bit value: Osn "1",
                // UsnDown "2", UsnDownExpenses "4", Envd "8", Esn "16", Patent "32". A value
                // outside these cases falls back to "32", the same as Patent.
                switch ((ETaxSystem)_context.Data.TaxSystem)
                {
                    case ETaxSystem.Osn:
                        kkm.AddRange(Encoding.ASCII.GetBytes("1"));
                        break;
                    case ETaxSystem.UsnDown:
                        kkm.AddRange(Encoding.ASCII.GetBytes("2"));
                        break;
                    case ETaxSystem.UsnDownExpenses:
                        kkm.AddRange(Encoding.ASCII.GetBytes("4"));
                        break;
                    case ETaxSystem.Envd:
                        kkm.AddRange(Encoding.ASCII.GetBytes("8"));
                        break;
                    case ETaxSystem.Esn:
                        kkm.AddRange(Encoding.ASCII.GetBytes("16"));
                        break;
                    case ETaxSystem.Patent:
                        kkm.AddRange(Encoding.ASCII.GetBytes("32"));
                        break;
                    default:
                        kkm.AddRange(Encoding.ASCII.GetBytes("32"));
                        break;
                }

                // Command 191, with the reply's status checked.
                var command = PreparingCommand(191, kkm.ToArray());

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("SetTaxSystem_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                return CheckError(response.ToArray());
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Команда устанавливает адрес узла расчетов.
        /// </summary>
        /// <returns>True - Успешно, в противном случае - false.</returns>
        private bool SetClientAddress()
        {
            try
            {
                // GetClientAddress comes from the base class. A null, empty or whitespace result
                // skips the command and counts as success, so sales without an address are not
                // blocked.
                string clientAddress = GetClientAddress(_context.Data.ClientAddress);

                if (string.IsNullOrWhiteSpace(clientAddress))
                {
                    return true;
                }

                List<byte> buffer = [];
                // Encoded as ASCII, so any non-ASCII character, such as Cyrillic, is replaced with
                // '?' by the .NET ASCII encoder.
                buffer.AddRange(Encoding.ASCII.GetBytes(clientAddress));

                var command = PreparingCommand(184, buffer.ToArray());

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("SetClientAddress_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                return CheckError(response.ToArray());
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Команда записывает значения в указанную строку/элемент таблицы настроек.
        /// </summary>
        /// <param name="number">Номер таблицы настроек</param>
        /// <param name="index">Номер/идентификатор строки записи таблицы</param>
        /// <param name="value">Новое значение поля</param>
        /// <returns>True - Успешно, в противном случае - false.</returns>
        private bool SetTableSetting(int number, int index, byte[] value)
        {
            try
            {
                // Fields: table number, FS, row index, FS, then the value bytes as given;
                // PreparingCommand adds the final FS. Sent as command 18 with its status checked.
                // SaleOrRefund uses table 77, row 0 for the user code.
                List<byte> kkm = [];
                kkm.AddRange(Encoding.ASCII.GetBytes(number.ToString()));
                kkm.Add(FS);
                kkm.AddRange(Encoding.ASCII.GetBytes(index.ToString()));
                kkm.Add(FS);
                kkm.AddRange(value);

                var command = PreparingCommand(18, kkm.ToArray());

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("SetTableSetting_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                return CheckError(response.ToArray());
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Команда получения суммы продаж, покупок, возвратов и внесений.
        /// <br/>Учитываются показания денежных счетчиков внутри смены (перед снятием Z отчета).
        /// </summary>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool GetTotals()
        {
            try
            {
                // тип 3 - Сумма продаж
                var command = PreparingCommand(1, Encoding.ASCII.GetBytes("3"));

                // Three requests with command 1 and the parameters "3", "4" and "6" are sent
                // first. Parsing starts only after all three replies have arrived, so a missing
                // reply ends the method without touching Receipts.
                if (!ExecuteCommand(command.ToArray(), out List<byte> responseSales)) { return false; };

                AppLogs.MessageLog("responseTotalSales: " + ConvertString.ByteArrayToString(responseSales.ToArray()), ELogStatus.Information, false);

                // тип 4 - Сумма возвратов
                command = PreparingCommand(1, Encoding.ASCII.GetBytes("4"));
                if (!ExecuteCommand(command.ToArray(), out List<byte> responseRefunds)) { return false; };

                AppLogs.MessageLog("responseTotalRefunds: " + ConvertString.ByteArrayToString(responseRefunds.ToArray()), ELogStatus.Information, false);

                // тип 6 - Сумма внесений и выплат
                command = PreparingCommand(1, Encoding.ASCII.GetBytes("6"));
                if (!ExecuteCommand(command.ToArray(), out List<byte> responseMoney)) { return false; };
                
                AppLogs.MessageLog("responseTotalMoneyInOut: " + ConvertString.ByteArrayToString(responseMoney.ToArray()), ELogStatus.Information, false);

                var encoding = Encoding.GetEncoding(866);

                List<byte[]> blocks = [];
                // Each reply is split into FS-separated fields. Field 0 begins with the status
                // characters, so amounts are read from index 1 upwards.
                PreparingBlocksData(responseSales, out blocks);

                // Total sales is the sum of fields 1 to 5. For example, "100.00", "50.00", "0",
                // "0", "0" give 150. A reply with fewer fields throws an index exception, which
                // the catch below treats as a general failure.
                var result = encoding.GetString(blocks[1]).ToDecimal() + encoding.GetString(blocks[2]).ToDecimal() + encoding.GetString(blocks[3]).ToDecimal() + encoding.GetString(blocks[4]).ToDecimal() + encoding.GetString(blocks[5]).ToDecimal();

                List<byte[]> blocksMoney = new();
                // blocksMoney holds the refunds reply, summed the same way from fields 1 to 5.
                PreparingBlocksData(responseRefunds, out blocksMoney);
                var resultMoney = encoding.GetString(blocksMoney[1]).ToDecimal() + encoding.GetString(blocksMoney[2]).ToDecimal() + encoding.GetString(blocksMoney[3]).ToDecimal() + encoding.GetString(blocksMoney[4]).ToDecimal() + encoding.GetString(blocksMoney[5]).ToDecimal();

                List<byte[]> blocksZeroing = new();
                // blocksZeroing holds the reply to the deposits and payouts request. Only its
                // fields 2 and 3 are used, as money in and money out.
                PreparingBlocksData(responseMoney, out blocksZeroing);

                _context.Data.Receipts = new Receipts
                {
                    TotalSale = result,
                    TotalSalePayments =
                    [
                        new()
                        {
                            // Field 1 is reported as the cash part and field 2 as the electronic
                            // part. Fields 3 to 5 count toward the totals but get no payment entry
                            // of their own.
                            PaySum = encoding.GetString(blocks[1]).ToDecimal(),
                            PayType = (int)ECodeTypePay.Cash
                        },
                        new()
                        {
                            PaySum = encoding.GetString(blocks[2]).ToDecimal(),
                            PayType = (int)ECodeTypePay.Electron
                        }
                    ],
                    TotalRefund = resultMoney,
                    TotalRefundPayments =
                    [
                        new()
                        {
                            PaySum = encoding.GetString(blocksMoney[1]).ToDecimal(),
                            PayType = (int)ECodeTypePay.Cash
                        },
                        new()
                        {
                            PaySum = encoding.GetString(blocksMoney[2]).ToDecimal(),
                            PayType = (int)ECodeTypePay.Electron
                        }
                    ],
                    TotalMoneyIn = encoding.GetString(blocksZeroing[2]).ToDecimal(),
                    TotalMoneyOut = encoding.GetString(blocksZeroing[3]).ToDecimal(),
                };

                // The report's cash figure is sales minus refunds, for example 150 − 20 = 130.
                // Deposits and payouts are not included.
                _context.Data.ReportCashSum = _context.Data.Receipts.TotalSale - _context.Data.Receipts.TotalRefund;
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Splits a reply frame into fields. After the first four bytes, everything up to ETX is
        /// cut at each FS byte. For example, a remainder of "005" FS "12" FS ETX gives blocks "005"
        /// and "12". A field is stored only when an FS follows it, so bytes between the last FS and
        /// ETX are not added, and a reply with no FS gives an empty list.
        /// </summary>
        private void PreparingBlocksData(List<byte> response, out List<byte[]> blocks)
        {
            // Skip(4) removes STX and the next three bytes. The two status characters that
            // CheckError reads at indexes 4 and 5 therefore open blocks[0].
            byte[] bytes = response.Skip(4).ToArray();

            blocks = [];
            List<byte> list = [];

            foreach (byte symbol in bytes)
            {
                // FS is tested before ETX, and the loop stops at the first ETX, so nothing after
                // it is examined.
                if (symbol == FS)
                {
                    blocks.Add(list.ToArray());
                    list.Clear();
                    continue;
                }

                if (symbol == ETX)
                {
                    break;
                }

                list.Add(symbol);
            }
        }

        /// <summary>
        /// Проверяет коды маркировки товаров (при работе по версии ФФД 1.2)
        /// </summary>
        /// <returns><i>True</i> - Проверка прошла успешно, в противном случае - <i>false</i>.</returns>
        private bool CheckMarksFfd120()
        {
            try
            {
                // No items, or no items whose mark asks for an online check, means nothing is sent
                // and the check counts as passed.
                if (_context.Data.opData.PrintItems.Count == 0)
                {
                    return true;
                }

                // Only items with a mark and IsCheckOISM set take part. They come from
                // GetReceiptPrintItems(true), the same list SaleOrRefund prints later.
                var goodsMarks = _context.Data.GetReceiptPrintItems(true).Where(i => i.ItemMark != null && i.ItemMark.IsCheckOISM).ToList();

                if (goodsMarks.Count == 0)
                {
                    return true;
                }

                AppLogs.Info(Lang._0ЗапущенаПроверкаМарокВОИСМ, _context.Device.Name);

                // x66 - Начать проверку кодов маркировки
                var checkMarksStart = PreparingCommand(209, null).ToArray();
                // Command 209 opens one checking session for all items. From here on every step
                // passes isCheckError, so any non-zero status ends the method with false.
                if (!ExecuteCommand(checkMarksStart, out List<byte> responseT, true)) { return false; }

                foreach (var goods in goodsMarks)
                {
                    string value = goods.ItemMark.SafeMark;

                    // Items with an empty SafeMark are skipped. So are marks exactly 68 or 150
                    // characters long; these receive no check at all.
                    if (string.IsNullOrWhiteSpace(value)) { continue; };

                    switch (value.Length)
                    {
                        case 68:
                            continue;
                        case 150:
                            continue;
                    }

                    // x67 - Передать код маркировки
                    List<byte> checkMarkCode = [];
                    // Command 204 carries the mark as ASCII, then FS, then the modification flag
                    // "0".
                    checkMarkCode.AddRange(Encoding.ASCII.GetBytes(value));
                    checkMarkCode.Add(FS);
                    checkMarkCode.AddRange(Encoding.ASCII.GetBytes("0")); // Модификация кода товара: 0 – модификация не требуется, в ответе: 1 – требуется модификация
                    var checkMarksData = PreparingCommand(204, checkMarkCode.ToArray());
                    if (!ExecuteCommand(checkMarksData.ToArray(), out List<byte> response, true)) { return false; }

                    // x68 - Передать данные товара
                    int typeOperationWork = _context.Data.opData.OperType == ECodeOperationType.Sale ? 1 : 3; // 1 – продажа, 3 – возврат
                    decimal quantity = 1;

                    if (goods.UsePartMark)
                    {
                        typeOperationWork = _context.Data.opData.OperType == ECodeOperationType.Sale ? 2 : 4;
                        quantity = goods.Quantity;
                    }

                    List<byte> checkWorkGoods = [];
                    checkWorkGoods.AddRange(Encoding.ASCII.GetBytes("0"));// Длина кода товара (не используется для типа кода DataMatrix, всегда 0)
                    checkWorkGoods.Add(FS);
                    checkWorkGoods.AddRange(Encoding.ASCII.GetBytes(typeOperationWork.ToString()));
                    checkWorkGoods.Add(FS);
                    // The quantity uses three decimals with a dot: 1.5 gives "1.500" in any
                    // culture. It is followed by the measure unit code as decimal text, all sent
                    // as command 205.
                    checkWorkGoods.AddRange(Encoding.ASCII.GetBytes(quantity.ToString("0.000").Replace(',', '.')));
                    checkWorkGoods.Add(FS);
                    checkWorkGoods.AddRange(Encoding.ASCII.GetBytes(goods.MeasureUnit.ToString())); // 0 – штука
                    var checkWorks = PreparingCommand(205, checkWorkGoods.ToArray());
                    if (!ExecuteCommand(checkWorks.ToArray(), out List<byte> responseW, true)) { return false; }

                    // x69 - Получить результат проверок
                    var checkResult = PreparingCommand(207, null);
                    // Command 207 asks for the verdict. The first field of the reply, parsed as an
                    // integer, selects the branch below.
                    if (!ExecuteCommand(checkResult.ToArray(), out List<byte> responseL, true)) { return false; }
                    PreparingBlocksData(responseL, out List<byte[]> blocksL);

                    int checkingResult = Encoding.ASCII.GetString(blocksL[0]).ToInt(false);

                    // Codes 15, 0, 3, 16 and 19 only log and let the item pass. The rejection
                    // codes 1, 5, 7 and 17 pass only when AllowUncheckedMarks is set. Any other
                    // code fails the whole sale.
                    switch (checkingResult)
                    {
                        case 15: // 15 - Марка прошла проверку и проверка в ОИСМ не требуется
                            AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки [{value}]: {checkingResult}[M+]", ELogStatus.Information, false);
                            break;
                        case 0:  // 0 - Марка прошла проверку и отправлена на онлайн-проверку в ОИСМ
                        case 3:  // 3 - Ожидание результата проверки ОИСМ
                        case 16: // 16 - Марка прошла проверку и отправлена на онлайн-проверку в ОИСМ
                        case 19: // Ожидание результата проверки ОИСМ
                            AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки [{value}]: {checkingResult}[M]", ELogStatus.Information, false);
                            break;
                        case 1:  // 1 - Марка не прошла проверку
                        case 5:  // 5 - Марка не прошла проверку и отправлена на проверку в ОИСМ
                        case 7:  // 7 - Марка не прошла проверку и отправлена на проверку в ОИСМ
                        case 17: // 17 - Марка не прошла проверку
                            AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки [{value}]: {checkingResult}[M-]", ELogStatus.Information, false);
                            if (CurrentSettings_v2.AllowUncheckedMarks)
                            {
                                AppLogs.MessageLog($"{_context.Device.Name}. Проверка кодов марок для товара [{goods.PrintName}] не пройдена, но марка будет передана.", ELogStatus.Information, false);
                            }
                            else
                            {
                                // x6B - Отмена проверки кодов маркировки
                                var checkCancelation = PreparingCommand(206, Encoding.ASCII.GetBytes("0"));
                                // Command 206 with "0" cancels the checking session. Its reply is
                                // not checked because the method returns false next anyway;
                                // Response names the rejected item.
                                ExecuteCommand(checkCancelation.ToArray(), out _);
                                _context.Data.Response = $"{_context.Device.Name}. Проверка кодов марок для товара [{goods.PrintName}] не пройдена.";
                                return false;
                            }
                            break;
                        default:
                            // An unrecognised code sets Response and returns false.
                            _context.Data.Response = $"{_context.Device.Name}. Проверка кодов марок для товара [{goods.PrintName}] не пройдена.";
                            AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки [{value}]: {checkingResult}", ELogStatus.Information, false);
                            return false;
                    }

                    // x6A - Завершить проверку кодов маркировки
                    var checkMarksEnd = PreparingCommand(206, Encoding.ASCII.GetBytes("1"));
                    // Command 206 with "1" finishes the check of this item. Each checked item thus
                    // gets its own 204, 205, 207, 206 sequence inside the single session opened by
                    // 209.
                    if (!ExecuteCommand(checkMarksEnd.ToArray(), out List<byte> responseE, true)) { return false; }
                }

                AppLogs.Info(Lang._0ПроверкаМарокВОИСМЗавершена, _context.Device.Name);
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }

        }
        /// <summary>
        /// Выполняет команду получения последнего фискального номера чека.
        /// </summary>
        /// <returns>True - Успешно, в противном случае - false.</returns>
        private bool GetLastNumerReceiptFn()
        {
            try
            {
                // Command 193 with no data.
                var command = PreparingCommand(193, null);

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("GetLastNumerReceiptFn_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                List<byte[]> blocks = [];
                PreparingBlocksData(response, out blocks);

                // The stored value is the next receipt number, one past the device's last: a first
                // field of "57" gives 58.
                _context.Data.ReceiptNumber = Encoding.ASCII.GetString(blocks[0]).ToInt(false) + 1;

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Команда для добавления позиции в документе.
        /// </summary>
        /// <param name="printItem">Добавляемый товар/услуга.</param>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool AddItem(ReceiptPrintItem printItem)
        {
            try
            {
                List<byte> kkm = [];

                // Field order: name in code page 866, an empty field, quantity, price, VAT group,
                // two empty fields, the mark, an empty field, payment type sign, FPID, five empty
                // fields, and measure unit. PreparingCommand closes the list with FS.
                kkm.AddRange(Encoding.GetEncoding(866).GetBytes(printItem.PrintName));
                kkm.Add(FS);
                kkm.Add(FS);
                // Both numbers are formatted in the current culture and commas are turned into
                // dots. A quantity of 2.5 at a price of 99.9 becomes "2.500" and "99.90".
                kkm.AddRange(Encoding.ASCII.GetBytes(printItem.Quantity.ToString("0.000").Replace(',', '.')));
                kkm.Add(FS);
                kkm.AddRange(Encoding.ASCII.GetBytes(printItem.PriceOut.ToString("0.00").Replace(',', '.')));
                kkm.Add(FS);

                kkm.AddRange(GetVatGroup(printItem.VatGroupCode));

                kkm.Add(FS);
                kkm.Add(FS);
                kkm.Add(FS);

                // коды маркировки этих типов не передаются
                if (printItem.ItemMark != null
                    && printItem.ItemMark.MarkCodeType is not EMarkCodeType.X8_2d_16
                    and not EMarkCodeType.X8_2d_68
                    and not EMarkCodeType.X8_2d_150)
                {
                    // The mark value is sent only for mark types other than the three X8_2d ones.
                    // For those types, and for items without a mark, the field stays empty.
                    kkm.AddRange(Encoding.ASCII.GetBytes(printItem.ItemMark.Value));
                }

                kkm.Add(FS);
                kkm.Add(FS);

                // An item whose Good.TypeID is 8 is passed to GetPaymentTypeSign as excise. The
                // sign returned for the operation's payments is written as decimal text.
                bool isExcise = printItem.Good.TypeID == 8;
                kkm.AddRange(Encoding.ASCII.GetBytes(MethodsFiscalPrint.GetPaymentTypeSign(_context.Data.opData.Payments, _context.Data.opData, isExcise).ToString()));
                kkm.Add(FS);

                kkm.AddRange(Encoding.ASCII.GetBytes(printItem.FPID.ToString()));
                kkm.Add(FS);
                kkm.Add(FS);
                kkm.Add(FS);
                kkm.Add(FS);
                kkm.Add(FS);
                kkm.Add(FS);

                kkm.AddRange(Encoding.ASCII.GetBytes(printItem.MeasureUnit.ToString()));

                // Command 66, with the reply's status checked.
                var command = PreparingCommand(66, kkm.ToArray());

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("AddItem_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                return CheckError(response.ToArray());
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Команда для добавления суммы оплаты в документе. Т.к. сумма оплаты должна быть больше\равна суммы продажи,
        /// то указанная команда скомбинирована с командой для подсчета суммы оплаты. 
        /// </summary>
        /// <param name="docSum">Сумма продаваемых\покупаемых\возвращаемых товаров\услуг в документе.</param>
        /// <param name="totalSum">Сумма продажи всего документа.</param>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool AddPayment(decimal docSum, decimal totalSum)
        {
            try
            {
                // Безналом
                foreach (var payment in _context.Data.opData.Payments)
                {
                    // Two passes. The first sends every non-zero electronic payment (Electron or
                    // pay type 9). The second runs only if totalSum is still above zero and sends
                    // every other non-zero payment.
                    if (payment.PayType == (int)ECodeTypePay.Electron
                        || payment.PayType == 9)
                    {
                        if (payment.PaySum == 0)
                        {
                            continue;
                        }

                        // Each amount sent is the payment minus docSum, which SaleOrRefund fills
                        // with the total of non-printed items. A payment of 300 with docSum 50
                        // sends "250.00".
                        var rest = payment.PaySum - docSum;

                        List<byte> kkmN = new();

                        kkmN.AddRange(GetPaidMode(payment.PayType));
                        kkmN.Add(FS);
                        kkmN.AddRange(Encoding.ASCII.GetBytes(rest.ToString("0.00").Replace(',', '.')));
                        kkmN.Add(FS);
                        kkmN.Add(FS);

                        // Command 71 with payment mode, amount and an empty field; the status is
                        // checked.
                        var commandN = PreparingCommand(71, kkmN.ToArray());

                        if (!ExecuteCommand(commandN.ToArray(), out List<byte> responseN)) { return false; };

                        AppLogs.MessageLog("AddPayment_Response: " + ConvertString.ByteArrayToString(responseN.ToArray()), ELogStatus.Information, false);

                        if (!CheckError(responseN.ToArray())) { return false; }

                        // Only electronic amounts reduce totalSum. With totalSum 1000 and a card
                        // payment of 300 (docSum 0), it drops to 700 and the cash pass runs. A
                        // card payment of 1000 would bring it to 0, and no cash payment would be
                        // sent.
                        totalSum = totalSum - rest;
                    }
                }

                // Наличными
                if (totalSum > 0)
                {
                    foreach (var payment in _context.Data.opData.Payments)
                    {
                        if (payment.PayType != (int)ECodeTypePay.Electron
                        && payment.PayType != 9)
                        {
                            if (payment.PaySum == 0)
                            {
                                continue;
                            }

                            // Cash amounts are reduced by docSum the same way but do not change
                            // totalSum.
                            var rest = payment.PaySum - docSum;

                            List<byte> kkmC = new();

                            kkmC.AddRange(GetPaidMode(payment.PayType));
                            kkmC.Add(FS);
                            kkmC.AddRange(Encoding.ASCII.GetBytes(rest.ToString("0.00").Replace(',', '.')));
                            kkmC.Add(FS);
                            kkmC.Add(FS);

                            var commandC = PreparingCommand(71, kkmC.ToArray());

                            if (!ExecuteCommand(commandC.ToArray(), out List<byte> responseC)) { return false; };

                            AppLogs.MessageLog("AddPayment_Response: " + ConvertString.ByteArrayToString(responseC.ToArray()), ELogStatus.Information, false);

                            if (!CheckError(responseC.ToArray())) { return false; }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Команда проверяет состояние смены на наличие ошибок. 
        /// </summary>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool CheckSession()
        {
            try
            {
                // Command 177 with no data.
                var command = PreparingCommand(177, null);

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("CheckSession_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                //Выход, если ответ на запрос вернул ошибку
                if (!CheckError(response.ToArray()))
                {
                    // A failed request or a refused status returns false just like a closed shift.
                    // Callers that open a shift on false will therefore also try OpenSession after
                    // an error.
                    return false;
                }

                List<byte[]> blocks;
                PreparingBlocksData(response, out blocks);

                // Статус смены (бит 0):
                // 0 ФН закрыт
                // 1 ФН открыт
                var encoding = Encoding.GetEncoding(866);
                // Field 0 equal to 1 means the shift is open. Fields 1 and 2 update the shift
                // number and receipt number in the shared data on every call.
                bool Result = encoding.GetString(blocks[0]).ToInt(false) == 1;

                _context.Data.ShiftNumber = encoding.GetString(blocks[1]).ToInt(false);
                _context.Data.ReceiptNumber = encoding.GetString(blocks[2]).ToInt(false);

                return Result;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
        }

        /// <summary>
        /// Команда открывает смену. 
        /// </summary>
        /// <returns><i>True</i> - Команда выполнена успешно, в противном случае - <i>false</i>.</returns>
        private bool OpenSession()
        {
            // Command 84 with the operator name as its only field. There is no try/catch here, so
            // an exception reaches the calling operation's handler.
            var command = PreparingCommand(84, operatorName);

            if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

            AppLogs.MessageLog("OpenSession_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

            return CheckError(response.ToArray());
        }

        #region Methods.PublicOverrides

        /// <summary>
        /// Выполняет фискальную печать документа.<br/>
        /// Реализуется в конкретном драйвере для фискального устройства.
        /// </summary>
        /// <param name="ePrintTypeCode">Тип документа.</param>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            // Service documents go to Service. Otherwise a Sale operation prints a fiscal receipt
            // and any other operation type a refund receipt, both through SaleOrRefund.
            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                return Service();
            }

            return _context.Data.opData.OperType == ECodeOperationType.Sale ? SaleOrRefund((int)EReceiptType.Fiscal) : SaleOrRefund((int)EReceiptType.RefundReceipt);
        }

        /// <summary>
        /// Выполняет фискальную печать отчета из кассы.<br/>
        /// Реализуется в конкретном драйвере для фискального устройства.
        /// </summary>
        /// <param name="receiptType">Тип печатаемого документа (отчета).</param>
        public override bool PrintReport(EReceiptType receiptType)
        {
            // Only the shift-closing report and the X report are supported. Any other type returns
            // false without touching the device.
            return receiptType switch
            {
                EReceiptType.CloseShiftReport => ReportZ(),
                EReceiptType.ReportX => ReportX(),
                _ => false
            };
        }

        /// <summary>
        /// Deposits or withdraws cash: connect, make sure a shift is open (opening one when
        /// CheckSession returns false), open a money document, send the amount, then close the
        /// document. The port is closed in finally on every path.
        /// </summary>
        public override bool MoneyInOut()
        {
            try
            {
                if (!Connection()) { return false; };

                if (!CheckSession())
                {
                    AppLogs.MessageLog("Смена закрыта", ELogStatus.Information, false);

                    if (!OpenSession())
                    {
                        return false;
                    }
                }

                // A positive sum selects MoneyIn; zero or a negative sum selects MoneyOut.
                if (!OpenDocument(_context.Data.SumMoneyInOut > 0 ? (int)EReceiptType.MoneyIn : (int)EReceiptType.MoneyOut))
                {
                    return false;
                }

                if (!CreateMoneyInOut())
                {
                    return false;
                }

                if (!CloseDocument())
                {
                    return false;
                }

                // The sum is logged with the sign it is stored with, so a withdrawal appears as a
                // negative amount.
                AppLogs.MessageLog(
                    _context.Data.SumMoneyInOut > 0
                    ? $"{_context.Device.Name}. Операция внесения на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно."
                    : $"{_context.Device.Name}. Операция изъятия на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно."
                    , ELogStatus.Information, false);
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Connects and sends command 128 without reading a reply or checking a status. The port is
        /// closed in finally.
        /// </summary>
        public override void OpenDrawer()
        {
            try
            {
                if (!Connection()) { return; };

                var command = PreparingCommand(128, null);

                ExecuteCommand(command.ToArray());

                return;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);

                return;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Prints an X report. It reads the shift totals into Receipts, sends command 2 with "10"
        /// and stores field 1 of that reply as ReceiptNumber, then sends command 32 with the
        /// operator name. Only the reply to command 32 goes through CheckError.
        /// </summary>
        private bool ReportX()
        {
            try
            {
                if (!Connection()) { return false; };

                if (!GetTotals()) { return false; };

                //2. Снятие X-отчёта без гашения. Подготовка
                var command = PreparingCommand(2, Encoding.ASCII.GetBytes("10"));

                if (!ExecuteCommand(command.ToArray(), out List<byte> responseSession)) { return false; };

                List<byte[]> blocksSession;
                PreparingBlocksData(responseSession, out blocksSession);
                // A reply with fewer than two fields throws here, and the catch below turns that
                // into a general failure.
                _context.Data.ReceiptNumber = Encoding.ASCII.GetString(blocksSession[1]).ToInt(false);

                //3. Снятие X-отчёта без гашения
                command = PreparingCommand(32, operatorName);

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("ReportX_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                if (!CheckError(response.ToArray())) { return false; }

                AppLogs.MessageLog(string.Format(Lang.XОтчетСнятУспешно, _context.Device.Name), ELogStatus.Information, false);
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Closes the shift with a Z report, which needs an open shift. When CheckSession returns
        /// false, Response gets the localized "already closed" text and nothing is printed.
        /// </summary>
        private bool ReportZ()
        {
            try
            {
                if (!Connection()) { return false; };

                //Проверка состояния смены
                if (!CheckSession())
                {
                    _context.Data.Response = string.Format(Lang.СменаУжеЗакрытаПовторноеСнятиеZОтчетаНеВозможно, _context.Device.Name);
                    return false;
                }

                // Totals and the next receipt number are captured before command 33, so they
                // describe the shift being closed.
                if (!GetTotals()) { return false; }

                if (!GetLastNumerReceiptFn()) { return false; }

                //5. Снятие Z-отчёта с гашением
                var command = PreparingCommand(33, operatorName);

                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; };

                AppLogs.MessageLog("ReportZ_Response: " + ConvertString.ByteArrayToString(response.ToArray()), ELogStatus.Information, false);

                if (!CheckError(response.ToArray())) { return false; }

                AppLogs.MessageLog(string.Format(Lang.ZОтчетСнятУспешно, _context.Device.Name), ELogStatus.Information, false);

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }
        #endregion

        #region Methods.Sale

        /// <summary>
        /// Выполняет процесс продажи или возврата, в зависимости от <i>typeDoc</i>.<br/>
        /// Перед выполнением операции автоматически открывается смена, если она была закрыта.
        /// </summary>
        /// <param name="typeDoc">Тип продажи/возврата документа.</param>
        /// <returns><i>True</i> - Документ распечатался успешно, в противном случае - <i>false</i>.</returns>
        private bool SaleOrRefund(int typeDoc)
        {
            // expenses sums the non-printed items and total the printed ones; both are handed to
            // AddPayment.
            decimal total = default;
            decimal expenses = default;
            // openReceipt becomes true only after CloseDocument succeeds, and isCancel once
            // OpenDocument has succeeded. Together they decide in finally whether the open
            // document must be annulled.
            bool openReceipt = false;
            bool isCancel = false;

            try
            {
                //Подключение
                if (!Connection()) { return false; }

                //1. Регистрация пользователя
                if (!string.IsNullOrWhiteSpace(_context.Data.UserUCode))
                {
                    // Steps 1 to 5 run before any document is opened, so a failure there needs no
                    // annulment. Step 1 stores UserUCode in setting table 77, row 0.
                    if (!SetTableSetting(77, 0, Encoding.ASCII.GetBytes(_context.Data.UserUCode))) { return false; }
                }

                //2. Проверка смены. Если смена закрыта автоматически её открываем
                if (!CheckSession())
                {
                    // CheckSession also fills ReceiptNumber, but GetLastNumerReceiptFn runs next
                    // and replaces it with last-plus-one. Mark checks and the tax system follow,
                    // all before the document opens.
                    if (!OpenSession()) { return false; }
                }

                //3. Запрос значения последнего фискального номера чека
                if (!GetLastNumerReceiptFn()) { return false; }

                //4. Проверка кодов с маркировкой.
                if (!CheckMarksFfd120()) { return false; }

                //5. Установка системы налогообложения
                if (!SetTaxSystem()) { return false; }

                //6. Открытие документа продажи
                if (!OpenDocument(typeDoc)) { return false; }
                // дальше необходимо выполнять "Cancel" документа, если что-то пойдет не так
                isCancel = true;

                // Передача ОФД
                if (!Devices.SendChequeGlobal(_context.Data))
                {
                    // If Devices.SendChequeGlobal returns false once the document is open, the
                    // method returns false and finally annuls the document.
                    return false;
                }

                //7. Установка адреса узла расчетов
                if (!SetClientAddress()) { return false; }

                //8. Печать шапки
                PrintString(EPartTemplate.Header);

                //9. Печать тела
                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    // Each printed item goes through FillDataRow, AddItem, AddTagChz and its
                    // template detail lines, in that order. Items flagged IsNotPrint are not sent
                    // to the device and only add to expenses.
                    foreach (ReceiptPrintItem printItem in _context.Data.GetReceiptPrintItems(true))
                    {
                        if (printItem.IsNotPrint)
                        {
                            expenses += printItem.Total;
                            continue;
                        }

                        methodsFiscal.FillDataRow(printItem, _context.Data);

                        if (!AddItem(printItem)) { return false; }

                        if (!AddTagChz(printItem)) { return false; }

                        PrintString(EPartTemplate.Details, printItem);
                        total += printItem.Total;
                    }
                }

                // Payments are added after all items and before the footer text; CloseDocument
                // comes last.
                if (!AddPayment(expenses, total)) { return false; }

                //10. Печать подвала
                PrintString(EPartTemplate.Footer);

                //11. Закрытие чека
                if (!CloseDocument()) { return false; }

                openReceipt = true;
                AppLogs.MessageLog(string.Format(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber), ELogStatus.Information, false);
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
            finally
            {
                // Runs on every early return or exception after OpenDocument succeeded, including
                // a failed CloseDocument, and before the port is closed.
                if (!openReceipt && isCancel)
                {
                    CancelDocument();
                }

                CloseConnection();
            }
        }

        /// <summary>
        /// Prints a service document. It opens document type 1, prints the template header, each
        /// item's detail lines and the footer, then closes it. Items are not registered and no
        /// payments are sent. Annulment and port closing in finally follow the same rule as
        /// SaleOrRefund.
        /// </summary>
        private bool Service()
        {
            bool openReceipt = false;
            bool isCancel = false;

            try
            {
                //Подключение
                if (!Connection()) { return false; }

                //1. Открытие документа служебной вне чека
                if (!OpenDocument(1)) { return false; }

                // дальше необходимо выполнять "Cancel" документа, если что-то пойдет не так
                isCancel = true;

                //2. Печать тела
                PrintString(EPartTemplate.Header);

                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    foreach (ReceiptPrintItem printItem in _context.Data.GetReceiptPrintItems(true))
                    {
                        methodsFiscal.FillDataRow(printItem, _context.Data);
                        PrintString(EPartTemplate.Details, printItem);
                    }
                }

                //4. Печать подвала
                PrintString(EPartTemplate.Footer);

                //5. Закрытие чека
                if (!CloseDocument()) { return false; }

                openReceipt = true;
                AppLogs.MessageLog(string.Format(Lang.СлужебныйЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name), ELogStatus.Information, false);
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
            finally
            {
                if (!openReceipt && isCancel)
                {
                    CancelDocument();
                }

                CloseConnection();
            }
        }

        #endregion

        #region Methods.DateTime

        /// <summary>  
        /// Проверяет корректность даты/времени в кассовом аппарате.  
        /// </summary>  
        /// <returns>True - Дата и время ФР корректны, иначе - False.</returns>  
        public override bool CheckDateTime()
        {
            try
            {
                // Command 19 with no data reads the device clock.
                if (!Connection()) { return false; }

                // Запрос состояния денежного регистра  
                // Общее состояние  
                var command = PreparingCommand(19, null);
                if (!ExecuteCommand(command.ToArray(), out List<byte> response)) { return false; }

                List<byte[]> blocks;
                PreparingBlocksData(response, out blocks);

                // Characters 2 to 7 of the first field, via SafeSubstring(2, 6), are taken as
                // ddMMyy, and the whole second field as HHmmss. They are joined with ';' so that
                // one exact format parses both.
                string currentDate = Encoding.ASCII.GetString(blocks[0]).SafeSubstring(2, 6); // DDMMYY  
                string currentTime = Encoding.ASCII.GetString(blocks[1]); // ЧЧММСС  

                if (!DateTime.TryParseExact($"{currentDate};{currentTime}", "ddMMyy;HHmmss",
                                             CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateTimeFilyalan))
                {
                    AppLogs.MessageLog($"Не удалось корректно получить дату/время ({currentDate};{currentTime}) от устройства.", ELogStatus.Warning, false);
                    return false;
                }

                // RememberFiscalDateTime, a base-class method, receives the device time even when
                // the checks below fail.
                RememberFiscalDateTime(dateTimeFilyalan);
                var correct = true;

                // Any difference in calendar day, earlier or later, fails the check.
                if (dateTimeFilyalan.Date < DateTime.Now.Date || dateTimeFilyalan.Date > DateTime.Now.Date)
                {
                    correct = false;
                    AppLogs.MessageLog($"Дата {dateTimeFilyalan} на кассе отличается от даты {DateTime.Now} на компьютере", ELogStatus.Warning, false);
                }

                // Only times of day are compared. Convert.ToInt32 rounds the absolute difference
                // in minutes to the nearest integer, ties to even: 4.6 minutes becomes 5 and 2.5
                // becomes 2.
                double timeDifference = Convert.ToInt32(Math.Abs(dateTimeFilyalan.TimeOfDay.Subtract(DateTime.Now.TimeOfDay).TotalMinutes));

                // The limit comes from the ValidTimeDifference setting; a difference equal to the
                // limit already fails.
                if (timeDifference >= CurrentSettings_v2.ToSetting("ValidTimeDifference", null))
                {
                    correct = false;
                    AppLogs.MessageLog($"Время {dateTimeFilyalan.TimeOfDay} на кассе отличается от времени {DateTime.Now.TimeOfDay} на компьютере более чем на {CurrentSettings_v2.CheckDateTimeFP} минут", ELogStatus.Warning, false);
                }

                if (!correct)
                {
                    _context.Data.Response = "Имеется разница в дате\\времени между кассой и компьютером.";
                }

                return correct;
            }
            catch (Exception ex)
            {
                _context.Data.Response = $"{_context.Device.Name}. Возникла не опознанная ошибка.";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>  
        /// Выполняет выравнивание даты/времени фискальному регистратору.  
        /// </summary>  
        /// <returns>True - Команда выполнена успешно, в противном случае - false.</returns>  
        public override bool ChangeDateTime()
        {
            try
            {
                if (!Connection()) { return false; };

                // The clock is changed only when CheckSession returns false. With an open shift
                // the method stops and explains why in Response.
                if (CheckSession())
                {
                    _context.Data.Response = $"{_context.Device.Name}. Невозможно изменить дату/время на устройство при открытой смене.";
                    return false;
                }

                // Формируем строку с текущими ДДММГГччммсс  
                var dt = DateTime.Now;
                List<byte> kkm = [];
                kkm.AddRange(Encoding.ASCII.GetBytes(dt.ToString("ddMMyy")));
                // Date and time form one twelve-digit field, ddMMyyHHmmss, with no FS between them
                // (unlike StartWork). It is sent as command 20.
                kkm.AddRange(Encoding.ASCII.GetBytes(dt.ToString("HHmmss")));

                // Запрос на установку даты  
                var command = PreparingCommand(20, kkm.ToArray());

                // Only the arrival of a reply is checked, not its status code.
                if (!ExecuteCommand(command.ToArray(), out _))
                {
                    _context.Data.Response = $"{_context.Device.Name}. Имеется разница в дате/времени между кассой и компьютером. Не удалось выполнить автоматическое выравнивание";
                    return false;
                }

                AppLogs.MessageLog($"Выполнено автоматическое выравнивание даты\\времени в кассе", ELogStatus.Information, false);

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = _context.Data.Response = $"{_context.Device.Name}. Имеется разница в дате/времени между кассой и компьютером. Не удалось выполнить автоматическое выравнивание";
                AppLogs.MessageLog(ex, _context.Data.Response, ELogStatus.Warning, false);
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }

        #endregion

        /// <summary>  
        /// Получить информацию об устройстве.  
        /// </summary>  
        /// <returns>Информация об устройстве.</returns>  
        public override FiscalPrintInfo GetInfo()
        {
            // The result is returned even on failure, so callers receive an object with whatever
            // fields were filled, possibly none.
            FiscalPrintInfo result = new();

            try
            {
                if (!Connection()) { return result; }

                // Four command-2 requests with the parameters "15", "21", "1" and "14" are sent
                // one after another. The replies are parsed only after all four arrive, and field
                // 1 of each is used.
                var command = PreparingCommand(2, Encoding.ASCII.GetBytes("15"));

                if (!ExecuteCommand(command.ToArray(), out List<byte> responseformModel)) { return result; }

                command = PreparingCommand(2, Encoding.ASCII.GetBytes("21"));
                if (!ExecuteCommand(command.ToArray(), out List<byte> responseVersion)) { return result; }

                command = PreparingCommand(2, Encoding.ASCII.GetBytes("1"));
                if (!ExecuteCommand(command.ToArray(), out List<byte> responseSerialNumber)) { return result; }

                command = PreparingCommand(2, Encoding.ASCII.GetBytes("14"));
                if (!ExecuteCommand(command.ToArray(), out List<byte> responseDop)) { return result; }


                List<byte[]> blocksFormModel;
                PreparingBlocksData(responseformModel, out blocksFormModel);

                List<byte[]> blocksVersion;
                PreparingBlocksData(responseVersion, out blocksVersion);

                List<byte[]> blocksSerialNumber;
                PreparingBlocksData(responseSerialNumber, out blocksSerialNumber);

                List<byte[]> blocksDop;
                PreparingBlocksData(responseDop, out blocksDop);

                result.ModelName = Encoding.GetEncoding(866).GetString(blocksFormModel[1]);
                result.VersionFirmware = Encoding.GetEncoding(866).GetString(blocksVersion[1]);
                result.SerialNumber = Encoding.GetEncoding(866).GetString(blocksSerialNumber[1]);

                // The FFD code maps "0" to "1.0", "2" to "1.05" and "4" to "1.2". Any other value
                // is copied as received.
                switch (Encoding.GetEncoding(866).GetString(blocksDop[1]))
                {
                    case "0":
                        result.VersionFfd = "1.0";
                        break;
                    case "2":
                        result.VersionFfd = "1.05";
                        break;
                    case "4":
                        result.VersionFfd = "1.2";
                        break;
                    default:
                        result.VersionFfd = Encoding.GetEncoding(866).GetString(blocksDop[1]);
                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                // Exceptions, including a reply with too few fields, are logged at information
                // level, and the possibly partly filled result is returned.
                AppLogs.MessageLog(ex, $"Метод [{nameof(AlphaF)}.{nameof(GetInfo)}]", ELogStatus.Information, false);
                return result;
            }
            finally
            {
                CloseConnection();
            }
        }

        #region Methods.Printall

        /// <summary>
        /// Prints one template section as text lines through PrintText, so it must run while a
        /// document is open. Without a template nothing is printed.
        /// </summary>
        private void PrintString(EPartTemplate ePart, ReceiptPrintItem printItem = null)
        {
            if (_context.Template == null)
            {
                return;
            }

            // For QR-code templates only the first header line is printed. It is expanded by
            // Scripts.GetDataRow and split at CR and LF with empty parts dropped, and parts for
            // which IsCutSymbol is true are skipped. Details and footer print nothing.
            if (_context.Template.Type == EReceiptTemplateType.QRCode)
            {
                if (ePart == EPartTemplate.Header)
                {
                    string[] splitStrings = Scripts.GetDataRow(_context.Template.Header[0].Line, _context.Data, out VisualEffect visual).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string s in splitStrings)
                    {
                        if (s.IsCutSymbol())
                        {
                            continue;
                        }
                        PrintText(s);
                    }
                }
                return;
            }

            switch (ePart)
            {
                case EPartTemplate.Header:
                    foreach (var row in _context.Template.Header.ToArray())
                    {
                        string docRow = Scripts.GetDataRow(row.Line, _context.Data, out VisualEffect visual);

                        // Header rows marked IsStringSymbol are expanded into several lines by
                        // PrintstringSymbol.GetStringSymbols; other rows print as one line.
                        if (visual.IsStringSymbol)
                        {
                            foreach (string s in PrintstringSymbol.GetStringSymbols(docRow, ""))
                            {
                                PrintText(s);
                            }
                        }
                        else
                        {
                            PrintText(docRow);
                        }
                    };

                    break;
                case EPartTemplate.Details:
                    foreach (var row in _context.Template.Detail.ToArray())
                    {
                        // Detail rows receive the current item. Rows marked IsModifiers are split
                        // at '\n' and each piece is printed as its own line.
                        string docRow = Scripts.GetDataRow(row.Line, _context.Data, out VisualEffect visual, printItem);

                        if (visual.IsModifiers)
                        {
                            string[] modifiers = docRow.Split('\n');
                            foreach (var row2 in modifiers)
                            {
                                PrintText(row2);
                            }
                        }
                        else
                        {
                            PrintText(docRow);
                        }
                    }

                    break;
                case EPartTemplate.Footer:
                    foreach (var row in _context.Template.Footer.ToArray())
                    {
                        string docRow = Scripts.GetDataRow(row.Line, _context.Data, out VisualEffect visual);

                        // A footer row marked IsPayTypeSum is replaced by one "name: amount" line
                        // per non-zero payment. When every payment is zero, a single fixed line is
                        // printed instead.
                        if (visual.IsPayTypeSum)
                        {
                            decimal payTypeSum = decimal.Zero;
                            foreach (Payment_v2 payment in _context.Data.opData.Payments)
                            {
                                if (payment.PaySum != 0)
                                {
                                    payTypeSum += payment.PaySum;
                                    PrintText($"{payment.Name}: {payment.PaySum:0.00}");
                                }
                            }

                            if (payTypeSum == 0)
                            {
                                PrintText("БЕЗ ОПЛАТЫ");
                            }
                        }
                        else
                        {
                            PrintText(docRow);
                        }
                    }

                    break;
            }
        }

        #endregion

        #region Methods.Translation

        /// <summary>
        /// Maps a pay type to the device payment mode text: Cash "0"; Electron and pay type 9 "1";
        /// Payment, Credit and Addition "2"; Certificate "3"; anything else "4".
        /// </summary>
        private byte[] GetPaidMode(int payType)
        {
            return payType switch
            {
                (int)ECodeTypePay.Cash => Encoding.ASCII.GetBytes("0"),  // наличные 
                (int)ECodeTypePay.Electron => Encoding.ASCII.GetBytes("1"),  // электрон 
                9 => Encoding.ASCII.GetBytes("1"),  // безналичные 
                (int)ECodeTypePay.Payment => Encoding.ASCII.GetBytes("2"),  // предоплата 
                (int)ECodeTypePay.Credit => Encoding.ASCII.GetBytes("2"),  // в кредит 
                (int)ECodeTypePay.Addition => Encoding.ASCII.GetBytes("2"),  // зачет предоплаты 
                (int)ECodeTypePay.Certificate => Encoding.ASCII.GetBytes("3"),  // подарочный сертификат 
                _ => Encoding.ASCII.GetBytes("4"),  // другая форма
            };
        }

        /// <summary>
        /// Translates the application VAT group code into the device's VAT index as text, e.g. 1 to
        /// "10", 2 to "1", 1020 to "0" and 1120 to "2". Code 4 and every unlisted code give "5".
        /// </summary>
        private byte[] GetVatGroup(int vatGroupCode)
        {
            var vatGroup = "5";

            switch (vatGroupCode)
            {
                case 1:
                    vatGroup = "10";
                    break;
                case 2:
                    vatGroup = "1";
                    break;
                case 3:
                    vatGroup = "4";
                    break;
                case 4:
                    vatGroup = "5";
                    break;
                case 5:
                    vatGroup = "11";
                    break;
                case 6:
                    vatGroup = "3";
                    break;
                case 7:
                    vatGroup = "6";
                    break;
                case 8:
                    vatGroup = "8";
                    break;
                case 9:
                    vatGroup = "7";
                    break;
                case 10:
                    vatGroup = "9";
                    break;
                case 1020:
                    vatGroup = "0";
                    break;
                case 1120:
                    vatGroup = "2";
                    break;
                default:
                    vatGroup = "5";
                    break;
            }

            return System.Text.Encoding.ASCII.GetBytes(vatGroup);
        }
        #endregion

        /// <summary>
        /// Проверка на наличие ошибок.
        /// </summary>
        /// <param name="response">Результат ответа от фискального регистратора.</param>
        /// <returns><i>True</i> - Ошибок не найдено, в противном случае - <i>false</i>.</returns>
        private bool CheckError(byte[] response)
        {
            // A reply shorter than six bytes cannot hold the status characters at indexes 4 and 5,
            // so it is treated as no answer.
            if (response == null || response.Length < 6)
            {
                _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не получен ответ от устройства.", ELogStatus.Warning, false);
                return false;
            }

            // The two status characters are joined into a string, parsed with ToInt(false) and
            // narrowed to a byte with Convert.ToByte. For example, '0','0' gives 0 and succeeds,
            // and '0','1' gives 1.
            Byte errorCode =
                Convert.ToByte(
                    (new string(new char[] { Convert.ToChar(response[4]), Convert.ToChar(response[5]) })).ToInt(false));

            switch (errorCode)
            {
                case 0x00:
                    return true;
                case 0x01:
                    AppLogs.MessageLog($"{_context.Device.Name}. Функция невыполнима при данном статусе.", ELogStatus.Warning, false);
                    // Status 1 also annuls the current document at once and asks the user to
                    // repeat the operation. SaleOrRefund's finally still runs its own annulment
                    // check afterwards.
                    CancelDocument();
                    _context.Data.Response = string.Format(Lang.БылаВыполненаОтменаЧекаПовторитеОперацию, _context.Device.Name);
                    return false;
                case 0x03:
                    // Status 3 sets Response without logging. For 7 and unknown codes, the value
                    // returned by AppLogs.MessageLog becomes Response.
                    _context.Data.Response = $"{_context.Device.Name}. Некорректный формат или параметр команды.";
                    return false;
                case 0x07:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Ошибка контрольной суммы в команде.", ELogStatus.Warning, false);
                    return false;
                default:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Возникла не опознанная ошибка [{errorCode.ToString("X2")}].", ELogStatus.Warning, false);
                    return false;
            }
        }

        /// <summary>
        /// Only delegates to the base class and does not touch the port. Every public operation
        /// that opens the port closes and disposes it in its own finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
