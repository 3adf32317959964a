/*
 * Drives a device over a serial port. The constructor sets up an 8N1 port with no handshake, but
 * leaves it null when DeviceNumber is above zero or the port name is empty. OpenPort or
 * OpenPortSpecial must run before ExecuteCommand, which clears both buffers, writes a command and,
 * in its second form, reads a fixed number of reply bytes through ReadResponse. Each
 * ExecuteCommand puts the constructor's timeout back afterwards. Only OpenPort creates the event
 * that DataReceived signals when characters arrive.
 */
using System;
using System.IO.Ports;
using System.Threading;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class DevicesCOM
    {
        /// <summary>
        /// Stays null when the constructor returns early; OpenPort, OpenPortSpecial and ClosePort
        /// check for that before using it.
        /// </summary>
        private SerialPort _serialPort;
        private int _timeOut;
        /// <summary>
        /// Keeps the constructor's timeout so that per-call timeouts set in ExecuteCommand can be
        /// undone afterwards.
        /// </summary>
        private int _timeOutDefault;
        /// <summary>
        /// Set by the DataReceived handler when characters arrive and reset before each command
        /// that expects a reply.
        /// </summary>
        private AutoResetEvent _receiveNow;
        public bool IsLoadFont { get; set; } = false;
        /// <summary>
        /// When false, ReadResponse returns null without touching the port, so the reply-reading
        /// ExecuteCommand also returns null.
        /// </summary>
        private bool _IsRead { get; set; }

        /// <summary>
        /// Тип устройства
        /// </summary>
        public int TypeDevice { get; set; }

        /// <summary>
        /// Переменные для бегущей строки
        /// </summary>
        public string AdvertisingText1 { get; set; }
        public string AdvertisingText2 { get; set; }
        public string ClosePosText { get; set; }

        /// <summary>
        /// Номер устройства
        /// </summary>
        public int DeviceNumber { get; set; }

        public DevicesCOM(string portName, int baudRate, int timeOut, int TypeDevice = 0, bool IsRead = false, int DeviceNumber = 0)
        {
            // DeviceNumber and TypeDevice are stored before the early returns, so they are kept
            // even when no port is created.
            this.DeviceNumber = DeviceNumber;
            this.TypeDevice = TypeDevice;

            // A numbered device gets no serial port at all; OpenPortSpecial then reports success
            // without opening anything.
            if (DeviceNumber > 0) return;

            // An empty port name also leaves the port null, so OpenPort logs a message and returns
            // false.
            if (portName.Length == 0) return;

            // Если идет считывание данных с клиентского дисплея
            _IsRead = IsRead;

            // Устанавливаем таймаут
            _timeOut = timeOut;
            _timeOutDefault = timeOut;


            // Создаем класс для работы с портом
            _serialPort = new SerialPort(portName, baudRate);

            // Eight data bits, no parity, one stop bit and no flow control.
            _serialPort.Parity = Parity.None;
            _serialPort.Handshake = Handshake.None;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;


            _serialPort.RtsEnable = true;
            _serialPort.DtrEnable = true;
            // Read and write start with the same timeout; ExecuteCommand may change one of them
            // for a single call.
            _serialPort.WriteTimeout = _timeOut;
            _serialPort.ReadTimeout = _timeOut;
        }

        public bool OpenPort()
        {
            try
            {
                if ((_serialPort != null) && (!_serialPort.IsOpen))
                {
                    // A new event is created on each open, before the port is opened and the
                    // handler subscribed.
                    _receiveNow = new AutoResetEvent(false);
                    _serialPort.Open();
                    _serialPort.DataReceived += _serialPort_DataReceived;
                    return true;
                }
                else if ((_serialPort != null) && (_serialPort.IsOpen))
                {
                    AppLogs.MessageLog("COM порт уже открыт", ELogStatus.Information, false);
                    return true;
                }
                else
                {
                    AppLogs.MessageLog("Не удалось открыть COM порт", ELogStatus.Information, false);
                    return false;
                }
            }
            catch (System.IO.IOException iOException)
            {
                AppLogs.MessageLog(iOException, "Не удалось открыть порт",
                    ELogStatus.Error, false, false);
                return false;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Ошибка при открытии COM порта.",
                    ELogStatus.Error, false, false);
                return false;
            }
        }


        /// <summary>
        /// Unlike OpenPort, it neither creates _receiveNow nor subscribes to DataReceived, and it
        /// returns true at once for a numbered device.
        /// </summary>
        public bool OpenPortSpecial()
        {
            try
            {
                if (DeviceNumber > 0) return true;
                if ((_serialPort != null) && (!_serialPort.IsOpen))
                {
                    _serialPort.Open();
                    return true;
                }
                else if ((_serialPort != null) && (_serialPort.IsOpen))
                {
                    AppLogs.MessageLog("COM порт уже открыт", ELogStatus.Information, false);
                    return true;
                }
                else
                {
                    AppLogs.MessageLog("Не удалось открыть COM порт", ELogStatus.Information, false);
                    return false;
                }
            }
            catch (System.IO.IOException iOException)
            {
                AppLogs.MessageLog(iOException, "Не удалось открыть порт",
                    ELogStatus.Error, false, false);
                return false;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Ошибка при открытии COM порта.",
                    ELogStatus.Error, false, false);
                return false;
            }
        }

        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Only character data raises the signal; an end-of-file event is ignored.
                if (e.EventType == SerialData.Chars)
                {
                    // Устанавливаем сигнал, что есть данные для считывания
                    _receiveNow.Set();
                }

            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

        /// <summary>
        /// Returns true only when an open port was actually closed, and false when there was
        /// nothing to close or closing threw.
        /// </summary>
        public bool ClosePort()
        {
            try
            {
                if ((_serialPort != null) && (_serialPort.IsOpen))
                {
                    _serialPort.Close();
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, $"Ошибка при закрытии COM порта", ELogStatus.Information, false, true);
                return false;
            }
        }


        /// <summary>
        /// Выполнить одну команду
        /// </summary>
        /// <param name="cmd"></param>
        public void ExecuteCommand(byte[] cmd, int TimeOut = 100)
        {
            // Clearing both buffers drops leftover bytes, so whatever is read afterwards can only
            // come from this command.
            _serialPort.DiscardOutBuffer();
            _serialPort.DiscardInBuffer();

            // This write timeout applies to this call only.
            _serialPort.WriteTimeout = TimeOut;
            _serialPort.Write(cmd, 0, cmd.Length);

            // TimeOut записи -> default
            _timeOut = _timeOutDefault;
            _serialPort.WriteTimeout = _timeOutDefault;
        }

        /// <summary>
        /// Выполнить одну команду И дождаться ответа
        /// </summary>
        public byte[] ExecuteCommand(byte[] cmd, int countByte, int TimeOut = 100)
        {
            _serialPort.DiscardOutBuffer();
            _serialPort.DiscardInBuffer();
            // _receiveNow is only created in OpenPort, so it may be absent after OpenPortSpecial.
            _receiveNow?.Reset();

            _serialPort.Write(cmd, 0, cmd.Length);

            // A value of 100 leaves the port's current ReadTimeout in place, and any other value
            // applies to this call only.
            if (TimeOut != 100) _serialPort.ReadTimeout = TimeOut;

            // Runs with the ReadTimeout chosen above, before it is restored to the default.
            var result = ReadResponse(countByte);

            // TimeOut чтения -> default
            _timeOut = _timeOutDefault;
            _serialPort.ReadTimeout = _timeOutDefault;

            return result;
        }


        /// <summary>
        /// Чтение ответа из буфера
        /// </summary>
        /// <param name="byteCount">кол-во байт, что нужно считать из буфера</param>
        /// <returns>ответные байт(ы)</returns>
        private byte[] ReadResponse(int byteCount)
        {
            // если в функции не указано, что нужно ждать ответы
            if (!_IsRead) return null;

            // This zero-filled array is what the catch returns. For byteCount 4 with a timeout
            // after two bytes, the caller gets four zero bytes and the two bytes that were read
            // are lost.
            byte[] result = new byte[byteCount];

            try
            {
                System.Collections.Generic.List<byte> buffer = new System.Collections.Generic.List<byte>();

                // Each ReadByte blocks for up to ReadTimeout, so the loop ends only with exactly
                // byteCount bytes or an exception. A byteCount of 0 skips the loop and returns an
                // empty array.
                while (buffer.Count < byteCount)
                {
                    byte data = (byte)_serialPort.ReadByte();
                    buffer.Add(data);
                }

                result = buffer.ToArray();
                return result;
            }
            catch (Exception ex)
            {
                // Read failures are logged at debug level with an empty message and are not
                // rethrown, so callers see only the zeroed result.
                AppLogs.MessageLog(ex, "", ELogStatus.Debug, false, true);
                return result;
            }
        }
    }
}
