/*
 * Reads barcodes from a serial port and hands each finished code to BarcodeInput_v2.Publish.
 * Connect confirms that the port exists, opens it and hooks DataReceived. Each received character
 * goes to the inherited Read, and SendBarcode, overridden here, delivers the inherited barcode
 * text. The suffix array reflects the configured line ending. CheckConnection reopens a closed
 * port, and Dispose closes and releases it.
 */
using LormeVan.BusinesLogic;
using System;
using System.IO.Ports;
using System.Linq;

namespace LormeVan.DeviceManager.BarcodeInput_v2
{
	/// <summary>
	/// Сканер по COM-порту (в т.ч. с преобразователем USB-COM).
	/// Считанный код передаётся в BarcodeInput_v2.Publish.
	/// </summary>
	public sealed class ComBarcodeScanner_v2 : BarcodeScanerCommon, IDisposable
	{
		private readonly SerialPort _port;
		/// <summary>
		/// Throttles warnings, which are logged only while it is 5 or less; CheckConnection
		/// increments it on each warned loss and resets it to 0 after a good check.
		/// </summary>
		private int _checkCount;

		public string PortName
		{
			get { return _port?.PortName; }
		}

		public ComBarcodeScanner_v2(string portName, int suffixCode = -1)
		{
			_port = new SerialPort(portName);
			// A negative code means the application-wide setting is used.
			if (suffixCode < 0)
			{
				suffixCode = CurrentSettings_v2.BarcodeScannereSuffix; // 0 = CR+LF, 1 = CR, 2 = LF
			}
			InitializeSuffix(suffixCode);
		}

		private void InitializeSuffix(int suffixCode)
		{
			switch (suffixCode)
			{
				case 0:
					suffix = new[] { 13, 10 };
					break;
				case 1:
					suffix = new[] { 13 };
					break;
				case 2:
					suffix = new[] { 10 };
					break;
				// Any other value falls back to CR+LF.
				default:
					suffix = new[] { 13, 10 };
					break;
			}
		}

		public bool Connect()
		{
			try
			{
				var ports = SerialPort.GetPortNames();
				// The name is compared case-insensitively with the system's port list; a missing
				// port fails without any attempt to open it.
				if (!ports.Any(x => x.Equals(_port.PortName, StringComparison.OrdinalIgnoreCase)))
				{
					if (_checkCount <= 5)
					{ 
						AppLogs.Warning("Порт '" + _port.PortName + "' не существует.");
					}
					return false;
				}
				if (!_port.IsOpen)
				{
					_port.Open();
				}
				// Removing before adding keeps a single handler across repeated Connect calls.
				_port.DataReceived -= Port_DataReceived;
				_port.DataReceived += Port_DataReceived;
				connect = true;
				return true;
			}
			catch (Exception exc)
			{
				if (_checkCount <= 5)
				{
					AppLogs.Warning(exc.Message);
				}
				connect = false;
				return false;
			}
		}

		public bool CheckConnection()
		{
			if (_port == null)
			{
				_checkCount = 0;
				return true;
			}
			// Only a closed port triggers a reconnect; once the counter passes 5, warnings stop
			// but reconnect attempts continue.
			if (!_port.IsOpen)
			{
				if (_checkCount <= 5)
				{
					AppLogs.Warning("Потеряно соединение со сканером штрихкодов по порту [" + _port.PortName + "]. Попытка восстановить соединение.");
					_checkCount++;
				}
				if (!Connect())
				{
					return false;
				}
				AppLogs.Info("Восстановлено соединение со сканером штрихкодов по порту [" + _port.PortName + "].");
			}
			_checkCount = 0;
			return true;
		}

		public bool Disconnect()
		{
			try
			{
				_port.DataReceived -= Port_DataReceived;
				if (_port.IsOpen)
				{
					_port.Close();
				}
				connect = false;
				return true;
			}
			catch (Exception exc)
			{
				AppLogs.MessageLog(exc.Message);
				// After a failed close, connect reflects whether the port is actually still open.
				connect = _port.IsOpen;
				return false;
			}
		}

		private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			// Data arriving while not connected is ignored.
			if (!connect)
			{
				return;
			}
			try
			{
				// ReadExisting returns whatever is buffered, so one code may arrive across several
				// events; characters are passed one at a time.
				var receivedText = _port.ReadExisting();
				for (int i = 0; i < receivedText.Length; i++)
				{
					var character = receivedText[i];
					Read(character);
				}
			}
			catch (Exception exc)
			{
				AppLogs.MessageLog(exc, "ComBarcodeScanner_v2.DataReceived");
			}
		}

		protected override void SendBarcode()
		{
			if (string.IsNullOrEmpty(barcode))
			{
				return;
			}
			try
			{
				DeliverBarcode(barcode);
			}
			catch (Exception exc)
			{
				AppLogs.MessageLog(exc, "ComBarcodeScanner_v2.SendBarcode");
			}
		}

		private void DeliverBarcode(string code)
		{
			// Признак Enter-суффикса взводится ДО Replace - иначе суффикс уже вырезан.
			var pressEnter = code.Contains('\r') || code.Contains('\n');
			code = code.Replace("\r", "").Replace("\n", "");
			if (string.IsNullOrEmpty(code))
			{
				return;
			}
			// Если настроенный суффикс содержит CR, код всегда завершается Enter.
			if (!pressEnter && suffix != null && suffix.Contains(13))
			{
				pressEnter = true;
			}
			// Коду сканера разрешено уйти и в другое окно.
			BarcodeInput_v2.Publish(code, pressEnter, allowForeignWindow: true);
		}

		public void Dispose()
		{
			// Disconnect logs its own errors and port disposal errors are swallowed, so Dispose
			// does not throw.
			Disconnect();
			try
			{
				_port?.Dispose();
			}
			catch
			{
				// ignore
			}
		}
	}
}
