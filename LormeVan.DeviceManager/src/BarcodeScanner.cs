/*
 * Reads barcodes from a serial-port scanner and types them into the focused window. Connect opens
 * the port and hooks port_DataReceived, which passes each received character to the base class's
 * Read, and CheckConnection reopens a dropped port. The static BarcodeScanner_GetBarcode delivers
 * a finished code through the clipboard and simulated keys. The checkCount field, shared by
 * Connect and CheckConnection, keeps repeated failures from flooding the log.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
  public class BarcodeScanner : BarcodeScanerCommon, IBarcodeScaner
  {
    public delegate void BarcodeHandler(string barcode);
    public delegate void ReadBarcode(string code);

    public static IBarcodeScaner Work;

    #region Constructors

    /// <summary>
    /// Конструктор с портом COM1
    /// </summary>
    public BarcodeScanner()
    {
      port = new SerialPort("COM1");
      Initialize();
    }

    /// <summary>
    /// Конструктор 
    /// </summary>
    /// <param name="portName">Имя порта COM1..COM15</param>
    public BarcodeScanner(string portName)
    {
      port = new SerialPort(portName);
      Initialize();
    }

    #endregion

    protected void Initialize()
    {
      // Setting 0 or any unknown value gives CR LF (13, 10), 1 gives CR only and 2 gives LF only.
      suffix = CurrentSettings_v2.BarcodeScannereSuffix switch
      {
        0 => new int[] { 13, 10 },
        1 => new int[] { 13 },
        2 => new int[] { 10 },
        _ => new int[] { 13, 10 },
      };
    }

    /// <summary>
    /// Log lines about port failures are written only while this is 5 or less, and a successful
    /// CheckConnection resets it to 0.
    /// </summary>
    private int checkCount = 0;

    #region Методы IBarcodeScaner

    protected System.IO.Ports.SerialPort port;

    /// <summary>
    /// Подключение сканера штриход-кода
    /// </summary>
    /// <returns>Результат выполнения</returns>
    public bool Connect()
    {
      try
      {
        if (!SerialPort.GetPortNames().Any(x => x.Equals(port.PortName)))
        {
          if (checkCount <= 5)
          {
            AppLogs.MessageLog("Порт '" + port.PortName + "' не существует.", ELogStatus.Warning);
          }
            
          return false;
        }

        port.Open();
        // Removing the handler before adding it keeps repeated Connect calls from subscribing
        // port_DataReceived twice.
        port.DataReceived -= new SerialDataReceivedEventHandler(port_DataReceived);
        port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);

        connect = true;
      }
      catch (Exception exc)
      {
        if (checkCount <= 5)
        {
          AppLogs.MessageLog(exc.Message); 
        }

        connect = false;
      }

      return connect;
    }

    /// <summary>
    /// Returns true when there is no port or the port is open, otherwise tries Connect; checkCount
    /// grows only here, up to 6, so after six failed checks nothing more is logged until a
    /// reconnect succeeds.
    /// </summary>
    public bool CheckConnection()
    {
      if (port == null)
      {
        checkCount = 0;
        return true;
      }

      if (!port.IsOpen)
      {
        if (checkCount <= 5)
        {
          AppLogs.MessageLog("Потеряно соединение со сканером штрихкодов по порту [" + port.PortName + "]. Попытка восстановить соединение.", ELogStatus.Warning);
          checkCount++;
        }

        if (!Connect())
        {
          return false;
        }

        AppLogs.MessageLog("Восстановлено соединение со сканером штрихкодов по порту [" + port.PortName + "].");
      }

      checkCount = 0;
      return true;
    }

    /// <summary>
    /// Отключениe сканера штрихкодов
    /// </summary>
    /// <returns>Результат выполнения</returns>
    public bool Disconnect()
    {
      try
      {
        port.Close();
        port.DataReceived -= new SerialDataReceivedEventHandler(port_DataReceived);

        connect = false;
        return true;
      }
      catch (Exception exc)
      {
        AppLogs.MessageLog(exc.Message);

        // If Close threw, connect follows the real port state.
        connect = port.IsOpen;

        return false;
      }
    }

    /// <summary>
    /// Получение данных от сканера штрихкодов
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
      if (!connect)
        return;

      var data = port.ReadExisting().ToCharArray();
      foreach (var d in data)
      {
        Read(d);
      }
    }

    #endregion

    public static void BarcodeScanner_GetBarcode(string code)
    {
      try
      {
        //обработка случая если код записан с переносом в конце (некорректно)
        bool isEnter = false;
        if(code.Contains('\r') || code.Contains('\n'))
        {
          isEnter = true;
          code = code.Replace("\r", "").Replace("\n", "");
        }

        Exception threadError = null;
        // Clipboard access needs an STA thread, so the text is set on a dedicated one that the
        // caller joins, and its exception is rethrown here and ends in the warning below.
        Thread thread = new Thread(() =>
        {
          try
          {
            Clipboard.SetText(code);
          }
          catch (Exception exc)
          {
            threadError = exc;
          }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();

        if (threadError != null)
        {
          throw threadError;
        }

        SendKeys.SendWait("+{INSERT}"); //вставка из буфера

        // The stripped line break becomes an Enter key, e.g. "123\r\n" pastes 123, then Enter.
        if(isEnter)
        {
          SendKeys.SendWait("{ENTER}");
        }

      }
      catch (Exception)
      {
        AppLogs.Warning(Lang.НеУдалосьПолучитьДанныеОтСканнераШтрихкодовПо, CurrentSettings_v2.BarcodeScannerPort);
      }
    }
  }
}
