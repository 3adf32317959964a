using System;
using System.Collections.Generic;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class DevicesCOM
    {
        private const byte ETX = 0x03;
        private const byte NAK = 0x15;
        private const byte SYN = 0x16;

        /// <summary>
        /// Выполнить команду и дождаться ответного пакета устройства: байты читаются до конца пакета (ETX)
        /// или до ответа NAK; байты ожидания (SYN) пропускаются. По истечении таймаута возвращается прочитанное.
        /// </summary>
        public byte[] ExecuteCommandWithResponse(byte[] cmd)
        {
            var buffer = new List<byte>();
            try
            {
                _serialPort.DiscardOutBuffer();
                _serialPort.DiscardInBuffer();
                _serialPort.Write(cmd, 0, cmd.Length);

                while (true)
                {
                    byte data = (byte)_serialPort.ReadByte();
                    if (data == SYN) continue;
                    buffer.Add(data);
                    if (data == ETX || (buffer.Count == 1 && data == NAK)) break;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Debug, false, true);
            }

            _timeOut = _timeOutDefault;
            return buffer.ToArray();
        }
    }
}
