/*
 * Reads the current weight from a scale and returns it as a decimal, leaving 0 whenever an
 * exchange fails. GetScaleWeight is the only public entry. A virtual type returns a random value,
 * and one type goes through MassaK_MK_1C. Every other type configures the static serial port with
 * SetPort, opens it, runs a device-specific request/reply exchange through ExecuteCommand and
 * ReadResponse, and closes it in a finally block. The port, the timeouts and the receive event are
 * static fields shared by all calls, so each serial call replaces the port object built by the
 * previous one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public class SPHandler
    {
        /// <summary>
        /// Replaced on every serial call by SetPort. Open, ExecuteCommand, ReadResponse and Close
        /// all act on whichever instance was set last.
        /// </summary>
        private static SerialPort _serialPort;
        private static int _timeOut;
        private static int _timeOutDefault;
        /// <summary>
        /// Created anew in each successful Open and signalled by the DataReceived handler.
        /// ExecuteCommand resets it before writing a command.
        /// </summary>
        private static AutoResetEvent _receiveNow;

        /// <summary>
        /// An empty port name returns before anything is assigned, so the port and timeouts from
        /// the previous call stay in place. Device types 2 and 6 get even parity and every other
        /// type gets none. All types use 8 data bits, one stop bit, no handshake, and the given
        /// timeout in milliseconds for both reads and writes.
        /// </summary>
        private static void SetPort(string portName, int baudRate, int timeOut, int TypeDevice)
        {
            if (portName.Length == 0)
                return;

            _timeOut = timeOut;
            _timeOutDefault = timeOut;
            _serialPort = new SerialPort(portName, baudRate);

            switch (TypeDevice)
            {
                case 2:
                    {
                        _serialPort.Parity = Parity.Even;
                        break;
                    }
                case 6:
                    {
                        _serialPort.Parity = Parity.Even;
                        break;
                    }
                default:
                    {
                        _serialPort.Parity = Parity.None;
                        break;
                    }

            }

            _serialPort.Handshake = Handshake.None;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;
            _serialPort.RtsEnable = true;
            _serialPort.DtrEnable = true;
            _serialPort.WriteTimeout = _timeOut;
            _serialPort.ReadTimeout = _timeOut;
        }

        /// <summary>
        /// Returns true only when it opened the port itself. An unset port, or one that is already
        /// open, gives false, which GetScaleWeight treats as failure with weight 0. Exceptions from
        /// opening are logged and also give false.
        /// </summary>
        private static bool Open()
        {
            try
            {
                if (_serialPort != null && !_serialPort.IsOpen)
                {
                    _receiveNow = new AutoResetEvent(false);
                    _serialPort.Open();
                    // The handler is attached to the SerialPort just created, so each new port
                    // from SetPort gets it only through its own Open.
                    _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                    return true;
                }
                return false;
            }
            catch (System.IO.IOException ioex)
            { 
                AppLogs.MessageLog(ioex, "Не удалось открыть порт", ELogStatus.Error, false, false);
                return false;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не удалось открыть порт", ELogStatus.Error, false, false);
                return false;
            }
        }

        static void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Only character arrivals signal the event; end-of-file events are ignored.
                if (e.EventType == SerialData.Chars)
                {
                    _receiveNow.Set();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Any exception from closing is swallowed and reported as false, so the finally block in
        /// GetScaleWeight never throws from here.
        /// </summary>
        private static bool Close()
        {
            try
            {
                if (_serialPort != null && _serialPort.IsOpen)
                {
                    _serialPort.Close();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends cmd and reads exactly countByte reply bytes. Both buffers are cleared first so
        /// bytes left over from an earlier exchange are not taken as this reply. Null comes back
        /// only when clearing or writing throws; a read timeout instead yields the zero-filled
        /// array from ReadResponse.
        /// </summary>
        private static byte[] ExecuteCommand(byte[] cmd, int countByte, int TimeOut = 100)
        {
            try
            {
                _serialPort.DiscardOutBuffer();
                _serialPort.DiscardInBuffer();
                _receiveNow.Reset();
                _serialPort.Write(cmd, 0, cmd.Length);

                // The read timeout changes only when a value other than 100 is passed. Every call
                // in this class passes none, so reads use the timeout set by SetPort.
                if (TimeOut != 100)
                    _serialPort.ReadTimeout = TimeOut;

                var response = ReadResponse(countByte);

                _timeOut = _timeOutDefault;

                return response;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Blocks on ReadByte until byteCount bytes have arrived, each byte waiting up to the
        /// port's ReadTimeout. On any exception, including a timeout partway through, the partial
        /// bytes are dropped, the error is logged, and a zero-filled array of byteCount length is
        /// returned. Callers therefore always receive byteCount bytes; for example, 10 of 15
        /// expected bytes arriving gives 15 zeros.
        /// </summary>
        private static byte[] ReadResponse(int byteCount)
        {
            var b = new byte[byteCount];
            try
            {
                var readBytes = new List<byte>();

                while (readBytes.Count < byteCount)
                {
                    var y = (byte)_serialPort.ReadByte();
                    readBytes.Add(y);
                }

                b = readBytes.ToArray();

                return b;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Error, false, false);
                return b;
            }
        }

        /// <summary>
        /// Every failure path (port not opened, unexpected first reply, unparsable value) returns
        /// 0. ConnectType and IPPort are used only on the MassaK_MK_1C path.
        /// </summary>
        public static decimal GetScaleWeight(int ConnectType, int TypeDevice, string portName, int baudRate, String IPPort, int timeOut = 100)
        {
            decimal weightResult;
            String result;
            int weightInt;
            switch (TypeDevice)
            {
                case (int) Enums.TypeScale.VirtualScale:
                    {
                        // Random.Next excludes its upper bound, so the value ranges from 0.001 to
                        // 99.998.
                        weightResult = Convert.ToDecimal(new Random().Next(1, 99999))/1000;
                        break;
                    }
                case (int)Enums.TypeScale.Kelin_KXN:
                    {
                        // The using block disposes the connection even when GetWeight throws.
                        using (MassaK_MK_1C massaK = new MassaK_MK_1C(ConnectType, portName, baudRate, timeOut, IPPort))
                        {
                            weightResult = massaK.GetWeight();
                        }
                        break;
                    }
                default:
                    {
                        // Set before any exchange so that each early break below returns 0.
                        weightResult = 0;
                        SetPort(portName, baudRate, timeOut, TypeDevice);

                        if (!Open())
                        {
                            weightResult = decimal.Zero;
                            break;
                        }
                        byte[] response;

                        try
                        {
                        switch (TypeDevice)
                        {
                            #region CAS
                            // CAS SW-1B 
                            case (int)Enums.TypeScale.CAS:
                                {
                                    #region Тип устройства: CAS SW-1B

                                    #region ЧТЕНИЕ ПАРАМЕТРОВ ВЕСОВ
                                    // A reply of 0x06 is required before the weight request. A
                                    // read timeout produces a zeroed byte, which fails this check.
                                    response = ExecuteCommand(new byte[] { 0x05 }, 1);
                                    if (response == null)
                                        break;

                                    if (response[0] != 0x06)
                                        break;

                                    response = ExecuteCommand(new byte[] { 0x11 }, 15);
                                    if (response == null)
                                        break;

                                    // Characters 3 through 9 of the 15-byte reply hold the weight
                                    // text, parsed with the invariant culture so the point is the
                                    // decimal separator; for example, " 01.250" gives 1.250. On
                                    // failure TryParse leaves 0 and the raw text is logged.
                                    if (!decimal.TryParse(Encoding.ASCII.GetString(response).Substring(3, 7),
                                        NumberStyles.Number, CultureInfo.InvariantCulture,
                                        out weightResult))
                                        AppLogs.MessageLog(Encoding.ASCII.GetString(response).Substring(3, 7), ELogStatus.Information, false);
                                    #endregion
                                    #endregion
                                    break;
                                }
                            // DD20
                            case (int)Enums.TypeScale.CAS_ZER:
                                {
                                    #region Тип устройства: DD20

                                    #region Чтение текущего веса
                                    // Only the reply to 'H' is checked for null; its content is
                                    // not inspected.
                                    response = ExecuteCommand(new byte[] { (Byte)'H' }, 2);
                                    if (response == null)
                                        break;

                                    response = ExecuteCommand(new byte[] { (Byte)'E' }, 2);

                                    if (response == null)
                                        break;

                                    // The two reply bytes arrive low byte first, and reversing
                                    // them before reading the hex digits gives the 16-bit value.
                                    // Example: 0x34 0x12 becomes "1234", which is 4660, so the
                                    // weight is 4.660.
                                    Array.Reverse(response);
                                    if (!int.TryParse(ByteArrayToString(response), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out weightInt))
                                        break;

                                    weightResult = Convert.ToDecimal(weightInt)/1000;
                                    AppLogs.MessageLog("weightResult:" + weightResult, ELogStatus.Information, false);
                                    #endregion
                                    #endregion
                                    break;
                                }
                            // BCTL-L 
                            case (int)Enums.TypeScale.CAS_SR:
                                {
                                    #region Тип устройства : BCTL-L 
                                    // This device must answer 0x15 before the fixed 8-byte read
                                    // request is sent.
                                    response = ExecuteCommand(new byte[] { 0x05 }, 1);

                                    if (response == null)
                                        break;

                                    if (response[0] != 0x15)
                                        break;

                                    response = ExecuteCommand(new byte[] { 0x02, 0x05, 0x3A, (byte)'0', (byte)'0', 0x33, 0x30, 0x3C }, 15);

                                    if (response == null)
                                        break;

                                    // Either 0x06 or 0x02 as the first reply byte is accepted.
                                    if (response[0] != 0x06 && response[0] != 0x02)
                                        break;

                                    // Bytes 7 to 10 form a little-endian 32-bit value, and
                                    // reversing them gives big-endian hex text. Example: 10 27 00
                                    // 00 becomes "00002710", which is 10000, so the weight is 10.
                                    // A value with the top bit set parses as a negative int.
                                    byte[] responseBytes = new byte[] { response[7], response[8], response[9], response[10] };
                                    Array.Reverse(responseBytes);

                                    if (!int.TryParse(ByteArrayToString(responseBytes), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out weightInt))
                                        break;

                                    weightResult = Convert.ToDecimal(weightInt) / 1000;
                                    AppLogs.MessageLog("weightResult:" + weightResult, ELogStatus.Information, false);

                                    #endregion
                                    break;
                                }
                            // CAS SW-II
                            case (int)Enums.TypeScale.CAS_SWII:
                                {
                                    #region Тип устройства:  CAS SW-II

                                    #region ЧТЕНИЕ ПАРАМЕТРОВ ВЕСОВ
                                    // A failed exchange leaves the result at 0.
                                    response = ExecuteCommand(new byte[] { 0x05 }, 1);
                                    if (response == null)
                                        break;
                                    // CAS SW II выдает ответ 6 при установившемся весе
                                    if (response[0] != 0x06)
                                        break;

                                    response = ExecuteCommand(new byte[] { 0x11 }, 15);
                                    if (response == null)
                                        break;
                                    // Bytes 4 to 9 hold six ASCII characters of weight text.
                                    // AllowDecimalPoint permits no spaces and no sign, so "01.250"
                                    // gives 1.25 while a space-padded value fails and leaves 0.
                                    byte[] responseWeightBytes = new byte[] { response[4], response[5], response[6], response[7], response[8], response[9] };
                                    result = (Encoding.ASCII.GetString(responseWeightBytes));
                                    if (decimal.TryParse(result, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out weightResult))
                                    {
                                        AppLogs.MessageLog("weightResult:" + weightResult, ELogStatus.Information, false);
                                        break;
                                    }
                                    break;
                                    #endregion
                                    #endregion
                                }
                            // BP-60
                            case (int)Enums.TypeScale.BP60:
                                {
                                    #region Тип устройства: BP-60
                                    // ExecuteCommand returns null on failure, which leaves the
                                    // result at 0.
                                    response = ExecuteCommand(new byte[] { 0x03 }, 18);

                                    if (response == null || response.Length < 6)
                                        break;

                                    byte[] responseWeightBytes = new byte[] { response[0], response[1], response[2], response[3], response[4], response[5] };
                                    // The first six bytes are taken last-to-first, and each is
                                    // written as its plain decimal value, so bytes that each hold
                                    // one digit form the number. Example: 5 0 2 0 0 0 reverses to
                                    // "000205", which is 205, so the weight is 0.205. A byte of 10
                                    // or more adds two or three digits.
                                    Array.Reverse(responseWeightBytes);
                                    if (int.TryParse(ByteArrayToString(responseWeightBytes, true), out weightInt))
                                    {
                                        weightResult = Convert.ToDecimal(weightInt) / 1000;
                                        AppLogs.MessageLog("weightResult:" + weightResult, ELogStatus.Information, false);
                                    }
                                    break;
                                    #endregion
                                }
                            #endregion
                        }
                        }
                        finally
                        {
                            // Runs after every serial exchange, including the early breaks, so the
                            // port is closed before the weight is returned.
                            Close();
                        }
                        break;
                    }
            }
            return weightResult;
        }

        /// <summary>
        /// The default form writes two lower-case hex digits per byte, so 0x0A becomes "0a".
        /// IsSpecial writes each byte's decimal value with no padding, so 10 becomes "10" and 5
        /// becomes "5".
        /// </summary>
        private static string ByteArrayToString(byte[] ba, bool IsSpecial = false)
        {
            var hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                if (IsSpecial)
                    hex.AppendFormat("{0}", b);
                else
                    hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

    }
}
