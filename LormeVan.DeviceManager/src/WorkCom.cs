/*
 * Runs synchronous command-response exchanges with a device over a serial port. Connection builds
 * a fresh port and opens it, ExecuteCommand writes a command and reads a fixed number of reply
 * bytes, and Disconnection closes the port. Connection must come first, because ExecuteCommand
 * without a port just returns null.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace LormeVan.DeviceManager
{
  public class WorkCom
  {
    private readonly string comNumber;
    private readonly int baudRate;
    private readonly int timeOut;
    private readonly string deviceName; // Наименование устройства. Для записи в лог

    private SerialPort serialPort;
    private AutoResetEvent receiveNow;

    public WorkCom(string comNumber, int baudRate, string deviceName, int timeOut = 300)
    {
      this.comNumber = comNumber;
      this.baudRate = baudRate;
      this.timeOut = timeOut;
      this.deviceName = deviceName;
    }

    /// <summary>
    /// Any previous port is closed before it is replaced. The new one uses 8 data bits, no parity,
    /// one stop bit and no handshake, with RTS and DTR raised and timeOut (300 ms by default) for
    /// reads and writes.
    /// </summary>
    private void SetPort()
    {
      Close();

      serialPort = new SerialPort(comNumber, baudRate)
      {
        Parity = Parity.None,
        Handshake = Handshake.None,
        DataBits = 8,
        StopBits = StopBits.One,
        RtsEnable = true,
        DtrEnable = true,
        WriteTimeout = timeOut,
        ReadTimeout = timeOut
      };
    }

    private bool Open()
    {
      try
      {
        if (serialPort == null)
        {
          return false;
        }

        if (serialPort.IsOpen)
        {
          if (!Close())
          {
            AppLogs.MessageLog("Не удалось закрыть порт", ELogStatus.Warning);
            return false;
          }
        }

        receiveNow = new AutoResetEvent(false);

        serialPort.Open();
        serialPort.DataReceived += serialPort_DataReceived;

        return true;
      }
      catch (Exception exc)
      {
        AppLogs.MessageLog(exc, $"{deviceName}. Не удалось открыть порт.", ELogStatus.Error);
        return false;
      }
    }

    /// <summary>
    /// False means either a failure or no open port, so Disconnection on a closed port also reports
    /// false.
    /// </summary>
    private bool Close()
    {
      try
      {
        if (serialPort == null)
        {
          return false;
        }

        if (!serialPort.IsOpen)
        {
          return false;
        }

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
        if (e.EventType == SerialData.Chars)
        {
          receiveNow.Set();
        }
      }
      catch (Exception exc)
      {
        throw exc;
      }
    }

    /// <summary>
    /// Отправка команды
    /// </summary>
    /// <param name="cmd">Команда</param>
    /// <param name="countByte">Ожидаемое количество байт ответа</param>
    /// <returns>Результат выполнения</returns>
    public byte[] ExecuteCommand(byte[] cmd, int countByte)
    {
      try
      {
        // Clearing both buffers drops stale bytes, so the reply read next belongs to this command.
        serialPort.DiscardOutBuffer();
        serialPort.DiscardInBuffer();
        receiveNow.Reset();
        serialPort.Write(cmd, 0, cmd.Length);

        serialPort.ReadTimeout = timeOut;

        return ReadResponse(countByte);
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Чтение ответа от консоли 
    /// </summary>
    /// <param name="byteCount"></param>
    /// <returns></returns>
    public byte[] ReadResponse(int byteCount)
    {
      byte[] responser = new byte[byteCount];

      try
      {
        List<byte> readResponse = new List<byte>();

        // Each ReadByte waits up to ReadTimeout, so a 4-byte reply at the 300 ms default can take
        // about 1.2 s before a timeout ends it with a logged error and null. A byteCount of 0
        // returns an empty array.
        while (readResponse.Count < byteCount)
        {
          byte data = (byte)serialPort.ReadByte();
          readResponse.Add(data);
        }

        responser = readResponse.ToArray();
        return responser;
      }
      catch (Exception exc)
      {
        AppLogs.MessageLog(exc, $"{deviceName}. Не удалось получить ответ от устройства.", ELogStatus.Error);
        return null;
      }
    }

    public bool Connection()
    {
      SetPort();

      return Open();
    }

    public bool Disconnection()
    {
      return Close();
    }
  }
}
