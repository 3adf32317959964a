/*
 * Reads the current weight from a Massa-K MK scale over a serial port or over TCP and returns it
 * as a decimal. The constructor fixes the transport once through ConnectType: 0 selects the serial
 * fields, and any other value parses Host into an endpoint. Each GetWeight call then opens a fresh
 * connection and sends the same eight-byte request. It reads a fourteen-byte reply, checks its
 * header, converts bytes 6–9 into a value divided by 1000, and closes the connection again.
 * Failures are logged through AppLogs and reported as a weight of 0 instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public class MassaK_MK_1C : IDisposable
    {
        /// <summary>
        /// Recreated by SetPort on every serial OpenConnection, so each weighing uses a new
        /// SerialPort instance configured from COMNumber, BaudRate and TimeOut.
        /// </summary>
        private SerialPort serialPort;
        /// <summary>
        /// Signalled by serialPort_DataReceived when characters arrive; Open creates a new one each
        /// time and ExecuteCommand resets it before writing a request.
        /// </summary>
        private AutoResetEvent receiveNow;
        // Номер COM-порта, к которому подключены весы
        private string COMNumber { get; set; }
        // Используемая скорость обмена
        private int BaudRate { get; set; }
        // Таймаут при обмене с весами, ms
        private int TimeOut { get; set; }
        /// <summary>
        /// Holds the most recent reply from either transport; it is overwritten on every GetRS232
        /// or GetEthernet call.
        /// </summary>
        private byte[] response = null;
        /// <summary>
        /// Appended as the final byte of the weight request, after the checksum byte.
        /// </summary>
        private const byte EMPTY = 0;
        // Тип подключения (0 - COM/RS232, 1 - Ethernet)
        private int ConnectType { get; set; }
        /// <summary>
        /// Created anew in each GetEthernet call and closed by CloseConnection, so no TCP
        /// connection outlives a single weighing.
        /// </summary>
        private TcpClient tcpClient;
        /// <summary>
        /// Set by SendData and ReadData from tcpClient.GetStream; CloseConnection closes it only
        /// when it has been assigned.
        /// </summary>
        private NetworkStream stream;
        // Порт для TCP взаимодействия
        private int Port { get; set; } = 5001;
        // Конечная точка
        private IPEndPoint RemoteIpEndPoint;
        // Признак освобождения ресурсов объекта
        private bool disposed = false;

        public MassaK_MK_1C(int ConnectType, string COMNumber, int BaudRate, int TimeOut, string Host)
        {
            this.ConnectType = ConnectType;
            // Zero selects RS232 and every other value selects Ethernet, matching the dispatch in
            // GetWeight and CloseConnection.
            if (ConnectType == 0)
            {
                // An empty or whitespace port name falls back to COM1.
                this.COMNumber = string.IsNullOrWhiteSpace(COMNumber) ? "COM1" : COMNumber;
                this.BaudRate = BaudRate;
                this.TimeOut = TimeOut;
            }
            else
            {
                // A value such as "x:5002" yields a port of 5002; without a colon, or with more
                // than one colon, the default Port of 5001 is kept. Host must not be null on this
                // path.
                string[] HostPort = Host.Split(':');
                Host = HostPort[0];
                Port = HostPort.Length == 2 ? Convert.ToInt32(HostPort[1]) : Port;
                this.TimeOut = TimeOut;
                // IPAddress.Parse accepts only a literal address, so a host name throws here in
                // the constructor.
                RemoteIpEndPoint = new IPEndPoint(IPAddress.Parse(Host), Port);
            }
        }
        /// <summary>
        /// Настраиваем порт
        /// </summary>
        private void SetPort()
        {
            // The line settings are fixed at 8 data bits, no parity, one stop bit and no
            // handshake. RTS and DTR are raised, and TimeOut is used as both the read and the
            // write timeout in milliseconds.
            serialPort = new SerialPort(COMNumber, BaudRate)
            {
                Parity = Parity.None,
                Handshake = Handshake.None,
                DataBits = 8,
                StopBits = StopBits.One,
                RtsEnable = true,
                DtrEnable = true,
                WriteTimeout = TimeOut,
                ReadTimeout = TimeOut
            };
        }
        /// <summary>
        /// Открываем порт
        /// </summary>
        private bool Open()
        {
            try
            {
                if (serialPort == null)
                    return false;
                // An already-open port is closed first. If that close reports failure, the method
                // gives up and returns false without reopening.
                if (serialPort.IsOpen)
                {
                    if (!Close())
                    {
                        AppLogs.MessageLog("Не удалось закрыть порт", ELogStatus.Warning, false);
                        return false;
                    }
                }
                
                receiveNow = new AutoResetEvent(false);
                serialPort.Open();
                // The handler is attached after Open succeeds. Because SetPort builds a new
                // SerialPort each time, the handler is attached to that new instance.
                serialPort.DataReceived += serialPort_DataReceived;
                AppLogs.MessageLog("Успешное открытие порта", ELogStatus.Information, false);
                return true;
            }
            catch (System.IO.IOException x)
            {
                AppLogs.MessageLog(x, "Не удалось открыть порт", ELogStatus.Critical, false, false);
                return false;
            }
            catch (Exception exc)
            {
                AppLogs.MessageLog(exc, "Не удалось открыть порт", ELogStatus.Critical, false, false);
                return false;
            }
        }
        /// <summary>
        /// Закрываем порт
        /// </summary>
        private bool Close()
        {
            try
            {
                if (serialPort == null)
                    return false;
                if (!serialPort.IsOpen)
                    return false;
                // The method returns true only when an open port was actually closed; a missing or
                // already-closed port gives false.
                serialPort.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Only character data sets the event; the end-of-file event type is ignored.
                if (e.EventType == SerialData.Chars)
                {
                    receiveNow.Set();
                }
            }
            catch (Exception E)
            {
                throw E;
            }
        }
        /// <summary>
        /// Выполняем команду в взвешивания
        /// </summary>
        /// <param name="cmd">Сама команда</param>
        /// <param name="countByte">Количество байт должное быть получено в ответ, включая сам байт контрольной суммы</param>
        /// <returns></returns>
        private byte[] ExecuteCommand(byte[] cmd, int countByte)
        {
            try
            {
                // Both buffers are discarded so that leftover bytes from an earlier exchange
                // cannot be read as part of this reply.
                serialPort.DiscardOutBuffer();
                serialPort.DiscardInBuffer();
                receiveNow.Reset();
                serialPort.Write(cmd, 0, cmd.Length);
                serialPort.ReadTimeout = TimeOut;
                // Any exception from the discard, reset or write steps makes this method return
                // null, which GetRS232 treats as no reply.
                return ReadResponse(countByte);
            }
            catch
            {
                return null;
            }
        }
        private byte[] ReadResponse(int byteCount)
        {
            byte[] buffer = new byte[byteCount];
            try
            {
                List<byte> lstByte = new List<byte>();
                // ReadByte blocks for up to ReadTimeout per byte. A timeout throws, and the catch
                // then returns a zero-filled array of byteCount bytes rather than null.
                while (lstByte.Count < byteCount)
                {
                    byte b = (byte)serialPort.ReadByte();
                    lstByte.Add(b);
                }
                buffer = lstByte.ToArray();
                return buffer;
            }
            catch (Exception exc)
            {
                AppLogs.MessageLog(exc, string.Empty, ELogStatus.Critical, false, false);
                // A zero-filled buffer fails the F8 55 CE header check in GetRS232, so the weight
                // stays 0.
                return buffer;
            }
        }
        /// <summary>
        /// Открываем соединение с весами
        /// </summary>
        /// <returns>В случае успеха возвращает значение true, в ином случае false</returns>
        private bool OpenConnection()
        {
            SetPort();
            bool Result = Open();
            if (!Result) AppLogs.MessageLog("Масса-К МК (протокол 1С). Нет связи с весами.", ELogStatus.Warning, false);
            return Result;
        }
        /// <summary>
        /// Закрытываем соединение с весами
        /// </summary>
        /// <returns>В случае успеха возвращает значение true, в ином случае false</returns>
        private bool CloseConnection()
        {
            // Serial connections report the result of Close. The TCP branch always reports true
            // after closing the stream, if one exists, and then the client.
            if (ConnectType == 0)
                return Close();
            else
            {
                stream?.Close();
                tcpClient.Close();
                return true;
            }
        }
        private static string ByteArrayToString(byte[] ba, bool IsSpecial = false)
        {
            // IsSpecial writes each byte as unpadded decimal; otherwise each byte becomes two
            // lowercase hex digits. For example, {0xF8, 0x05} gives "f805" or "2485".
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
            {
                if(IsSpecial)
                    hex.AppendFormat("{0}", b);
                else
                    hex.AppendFormat("{0:x2}", b);
            }
            return hex.ToString();
        }

        /// <summary>
        /// Метод получает вес с весов через RS232
        /// </summary>
        /// <returns></returns>
        private decimal GetRS232()
        {
            try
            {   
                decimal weightResult = 0;
                if (!OpenConnection()) return 0;
                List<byte> CMD_GetWeightCmd = new List<byte>();
                // XOR of 0 and 160 is 160 (0xA0), so the checksum byte equals the last request
                // byte 0xA0.
                byte CRC = CalcCRC(new byte[] { 0, 160 });
                CMD_GetWeightCmd.AddRange(new byte[] { 0xF8, 0x55, 0xCE, 0x01, 0x00, 0xa0 });
                CMD_GetWeightCmd.Add(CRC);
                CMD_GetWeightCmd.Add(EMPTY);
                // Fourteen bytes are expected, matching the reply layout described in GetEthernet.
                response = ExecuteCommand(CMD_GetWeightCmd.ToArray(), 14);
                if (response == null)
                {
                    AppLogs.MessageLog("Масса-К МК (протокол 1С). Не удалось получить вес", ELogStatus.Warning, false);
                    CloseConnection();
                    return 0;
                }
                // The header F8 55 CE and the reply code 0x10 at index 5 must all match; otherwise
                // weightResult stays 0, but the connection is still closed.
                if (response[0] == 0xF8 && response[1] == 0x55 && response[2] == 0xCE && response[5] == 0x10)
                {
                    byte[] WeighDisplayData = { response[6], response[7], response[8], response[9] };
                    // BitConverter uses machine byte order, which is little-endian on x86/x64. For
                    // example, bytes 10 27 00 00 give 10000, and 10000 / 1000 gives 10.000.
                    Int32 WeighDisplay = BitConverter.ToInt32(WeighDisplayData, 0);
                    weightResult = Convert.ToDecimal(WeighDisplay) / 1000.0m;
                    AppLogs.MessageLog("weightResult:" + weightResult.ToString(), ELogStatus.Information, false);
                }
                CloseConnection();
                return weightResult;
            }
            catch
            {
                AppLogs.MessageLog("Масса-К МК (протокол 1С). Не удалось получить вес", ELogStatus.Warning, false);
                CloseConnection();
                return 0;
            }
        }
        
        /// <summary>
        /// Метод используется для отправки данных на весы (TCP\IP)
        /// </summary>
        /// <param name="listData">Данные для отправки (байты команд).</param>
        private void SendData(List<byte> listData)
        {
            try
            {
                stream = null;
                stream = tcpClient.GetStream();
                stream.Write(listData.ToArray(), 0, listData.ToArray().Length);
            }
            catch(Exception exc)
            {
                AppLogs.MessageLog(exc, "", ELogStatus.Information, false, true);
            }
        }
        /// <summary>
        /// Метод используется для получения данных с весов (TCP\IP)
        /// </summary>
        /// <returns>Возвращает список полученных байт</returns>
        private List<byte> ReadData()
        {
            try
            {
                List<byte> data_stream = new List<byte>();
                stream = tcpClient.GetStream();
                // Each Read adds only the bytes it returned; reading goes on until at least
                // 14 bytes have arrived and no more data is waiting.
                byte[] buffer = new byte[14];
                do
                {
                    int bytes = stream.Read(buffer, 0, buffer.Length);
                    if (bytes == 0) break;
                    data_stream.AddRange(buffer.Take(bytes));
                } while (stream.DataAvailable || data_stream.Count < buffer.Length);
                return data_stream;
            }
            catch(Exception exc)
            {
                AppLogs.MessageLog(exc, "Метод [ReadData]", ELogStatus.Critical, false, false);
                return null;
            }
        }
        /// <summary>
        /// Метод получает вес с весов через Ethernet
        /// </summary>
        /// <returns></returns>
        private decimal GetEthernet()
        {
            try
            {
                decimal weightResult = 0;
                tcpClient = new TcpClient();
                // Zero or a negative TimeOut leaves the socket default, under which Read waits
                // without a limit.
                if (TimeOut > 0) tcpClient.ReceiveTimeout = TimeOut;
                // Connect blocks and throws when the endpoint is unreachable; the outer catch then
                // logs the failure and returns 0.
                tcpClient.Connect(RemoteIpEndPoint);
                List<byte> CMD_GetWeightCmd = new List<byte>();
                byte CRC = CalcCRC(new byte[] { 0, 160 });
                CMD_GetWeightCmd.AddRange(new byte[] { 0xF8, 0x55, 0xCE, 0x01, 0x00, 0xa0 });
                CMD_GetWeightCmd.Add(CRC);
                CMD_GetWeightCmd.Add(EMPTY);
                // Отправляем на весы запрос с командой взвешивания
                SendData(CMD_GetWeightCmd);
                // Полученные данные байты записываем в массив
                response = ReadData().ToArray();
                // Logs the raw reply as lowercase hex before it is validated.
                AppLogs.MessageLog(ByteArrayToString(response, false), ELogStatus.Information, false);
                /*
                 * В массиве 14 и более байт.
                 * [0]  - F8
                 * [1]  - 55
                 * [2]  - CE
                 * [3]  - NumDevice
                 * [4]  - NumData    
                 * [5]  - 10         
                 * [6]  - Lo(Weight)
                 * [7]  - Hi(Weight) 
                 * [8]  - V1         
                 * [9]  - V2         
                 * [10] - ResWeight
                 * [11] - StaticWeight
                 * [12] - Invisible
                 * [13] - CRC 
                 */
                if (response == null)
                {
                    AppLogs.MessageLog("Масса-К МК (протокол 1С). Не удалось получить вес", ELogStatus.Warning, false);
                    CloseConnection();
                    return 0;
                }
                // The same header and reply-code check as the serial path; the scaling by 1000 is
                // also identical.
                if (response[0] == 0xF8 && response[1] == 0x55 && response[2] == 0xCE && response[5] == 0x10)
                {
                    byte[] WeighDisplayData = { response[6], response[7], response[8], response[9] };
                    Int32 WeighDisplay = BitConverter.ToInt32(WeighDisplayData, 0);
                    weightResult = Convert.ToDecimal(WeighDisplay) / 1000.0m;
                    AppLogs.MessageLog("weightResult:" + weightResult.ToString(), ELogStatus.Information, false);
                }
                CloseConnection();
                return weightResult;
            }
            catch
            {
                AppLogs.MessageLog("Масса-К МК (протокол 1С). Не удалось получить вес", ELogStatus.Warning, false);
                CloseConnection();
                return 0;
            }
        }

        /// <summary>
        /// Метод получает вес с весов.
        /// </summary>
        /// <returns>Возвращает полученный вес, 0 - если вес получить не удалось.</returns>    
        public decimal GetWeight()
        {
            // Every call picks its path from the ConnectType fixed at construction and opens a new
            // connection each time.
            if (ConnectType == 0) return GetRS232();
            else return GetEthernet();
        }
        private byte CalcCRC(byte[] command)
        {
            int CheckSum = 0;
            // XOR over every byte of command; an empty array yields 0, and the result always fits
            // in a byte, so Convert.ToByte cannot overflow.
            for (int pos = 0; pos < command.Count(); pos++)
            {
                CheckSum ^= command[pos];
            }
            return Convert.ToByte(CheckSum);
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize stops the finalizer from running again for an object already
            // disposed explicitly.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeated Dispose calls, and a later finalizer run, do
            // nothing.
            if (!this.disposed)
            {
                // Если disposing равно true, то освобождаются управляемые и неуправляемые ресурсы.
                if (disposing)
                {
                    // Освобождение управляемых ресурсов.
                }
                // Освобождение неуправляемых ресурсов.

                disposed = true;
            }
        }

        // Ниже переопределенный финализатор—это обязательный признак, что требуется переопределить метод Dispose(bool disposing).
        ~MassaK_MK_1C()
        {
            // Passes false so that only unmanaged cleanup would apply during finalization.
            Dispose(false);
        }
    }
}
