/*
 * Picks one configured scanner and routes its codes into the application. ScheduleStart defers
 * Start until the first Application.Idle. Start reads the active ScannerDevice entries from the
 * registry, chooses one (preferring a non-USB-HID device when several are active), and creates
 * either a COM reader or a HID reader, or no reader when HID mode is Windows. Both readers feed
 * Publish, which strips line breaks, raises BarcodeReceived and, when injection is on, types the
 * code through KeyboardWedge_v2. One lock guards the start state, the readers and a stack of forms
 * that mark where scans should go; Stop disposes the readers and cancels a pending idle start, so
 * Start can run again.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.DeviceManager.BarcodeInput_v2
{
	/// <summary>
	/// Ввод со штрихкод-сканеров: COM и HID-устройства.
	/// Одна публикация BarcodeReceived; ввод в активное окно - по параметру.
	/// </summary>
	public static class BarcodeInput_v2
	{
		/// <summary>
		/// One lock guards the scanner fields, the start flags and DeliveryScopes; methods ending
		/// in _NoLock assume the caller already holds it.
		/// </summary>
		private static readonly object Sync = new object();
		private static ComBarcodeScanner_v2 _com;
		private static HidBarcodeScanner_v2 _hid;
		private static bool _started;
		/// <summary>
		/// True from the moment ScheduleStart subscribes to Application.Idle until the handler runs
		/// or Stop is called, so repeated scheduling never subscribes twice.
		/// </summary>
		private static bool _idleScheduled;
		/// <summary>
		/// Read by Publish: when false, codes reach only BarcodeReceived subscribers and nothing is
		/// typed.
		/// </summary>
		private static bool _injectToActiveWindow = true;

		/// <summary>
		/// Forms in nesting order, with the topmost usable one as the current scope; stale entries
		/// stay here until a lookup prunes them.
		/// </summary>
		private static readonly Stack<Form> DeliveryScopes = new Stack<Form>();
		public const string USB_HID_CONNECTION = "USB-HID";

		/// <summary>
		/// Публикует распознанный код и признак нажатия Enter.
		/// </summary>
		public static event Action<string, bool> BarcodeReceived;

		public static bool IsStarted
		{
			get { return _started; }
		}

		public static bool IsComActive
		{
			get { return _com != null; }
		}

		public static bool IsHidActive
		{
			get { return _hid != null && _hid.IsActive; }
		}

		/// <summary>Имя устройства HID для диагностики; null, если HID-сканер не создан.</summary>
		public static string HidDeviceName
		{
			get { return _hid == null ? null : _hid.DeviceName; }
		}

		/// <summary>
		/// Область работы со сканером: форма добавляется в стек областей доставки кода.
		/// Освобождение - через Dispose возвращённого объекта.
		/// </summary>
		public static IDisposable EnterDeliveryScope(Form form)
		{
			// A null form gets a shared no-op handle, so callers can always wrap the scope in
			// using.
			if (form == null)
			{
				return NullScope.Instance;
			}
			lock (Sync)
			{
				DeliveryScopes.Push(form);
			}
			return new DeliveryScopeHandle(form);
		}

		/// <summary>Есть ли открытое и видимое окно с областью сканирования.</summary>
		public static bool HasDeliveryScope
		{
			get
			{
				lock (Sync)
				{
					return GetDeliveryScopeForm_NoLock() != null;
				}
			}
		}

		/// <summary>Активная область сканирования.</summary>
		public static Form GetDeliveryScopeForm()
		{
			lock (Sync)
			{
				return GetDeliveryScopeForm_NoLock();
			}
		}

		/// <summary>
		/// Reading the scope also changes the stack: disposed, handle-less or hidden forms are
		/// popped from the top until a usable one is found. Example: with B hidden on top of A, B
		/// is popped and A is returned.
		/// </summary>
		private static Form GetDeliveryScopeForm_NoLock()
		{
			while (DeliveryScopes.Count > 0)
			{
				var f = DeliveryScopes.Peek();
				if (f != null && !f.IsDisposed && f.IsHandleCreated && f.Visible)
				{
					return f;
				}
				DeliveryScopes.Pop();
			}
			return null;
		}

		/// <summary>
		/// Scopes may be closed out of order. A form on top is simply popped; otherwise the stack
		/// is popped down to the first match, which is dropped, and the forms above it are pushed
		/// back in their original order. If the form is absent, every entry is moved to keep and
		/// restored unchanged.
		/// </summary>
		private static void PopDeliveryScope(Form form)
		{
			lock (Sync)
			{
				if (DeliveryScopes.Count == 0)
				{
					return;
				}
				if (DeliveryScopes.Peek() == form)
				{
					DeliveryScopes.Pop();
					return;
				}
				// Example: top-to-bottom C, B, A with B removed: C moves to keep, B is dropped, C
				// is pushed back, leaving C, A.
				var keep = new Stack<Form>();
				while (DeliveryScopes.Count > 0)
				{
					var top = DeliveryScopes.Pop();
					if (top == form)
					{
						break;
					}
					keep.Push(top);
				}
				while (keep.Count > 0)
				{
					DeliveryScopes.Push(keep.Pop());
				}
			}
		}

		/// <summary>
		/// Отложенный старт: ждём Application.Idle (главный цикл WinForms уже полностью готов).
		/// </summary>
		public static void ScheduleStart(bool injectToActiveWindow = true)
		{
			lock (Sync)
			{
				// Stored before the early return, so a call made after start still switches
				// injection on or off.
				_injectToActiveWindow = injectToActiveWindow;
				if (_started || _idleScheduled)
				{
					return;
				}
				_idleScheduled = true;
				Application.Idle += OnApplicationIdleStart;
			}
		}

		private static void OnApplicationIdleStart(object sender, EventArgs e)
		{
			// Unsubscribes first because Idle fires repeatedly; the start must run once.
			Application.Idle -= OnApplicationIdleStart;
			lock (Sync)
			{
				_idleScheduled = false;
			}
			// Start repeats the _started check, so if a direct Start already ran, this call does
			// nothing.
			Start(_injectToActiveWindow);
		}

		/// <summary>
		/// Запуск чтения со сканера согласно конфигурации устройств.
		/// Повторные вызовы Start ничего не делают.
		/// </summary>
		public static void Start(bool injectToActiveWindow = true)
		{
			lock (Sync)
			{
				if (_started)
				{
					return;
				}
				_injectToActiveWindow = injectToActiveWindow;
				// Runs before any reader exists; when reached through ScheduleStart, this is the
				// thread that runs the WinForms message loop.
				KeyboardWedge_v2.CaptureUiContext();
				StartFromResolvedConfig();
				// Set even when no scanner was found or the connection failed, so later Start
				// calls do nothing until Stop or Restart.
				_started = true;
			}
		}

		public static void Restart(bool injectToActiveWindow = true)
		{
			Stop();
			Start(injectToActiveWindow);
		}

		public static void Stop()
		{
			lock (Sync)
			{
				// Removing a handler that was never added has no effect, so Stop also cancels a
				// pending deferred start.
				Application.Idle -= OnApplicationIdleStart;
				_idleScheduled = false;
				DisposeScanners_NoLock();
				_started = false;
			}
		}

		/// <summary>
		/// Совместимость со старыми проверками: без COM-сканера считается подключенным.
		/// При использовании COM - порт должен быть открыт.
		/// </summary>
		public static bool CheckComConnection()
		{
			// With no COM reader the answer is true; otherwise the reader's own check runs, and it
			// may try to reopen the port.
			return _com == null || _com.CheckConnection();
		}

		/// <summary>
		/// Отдача кода приложению: подписчикам BarcodeReceived и, при включённом вводе, в активное окно.
		/// </summary>
		/// <param name="replaceFromSelectionStart">
		/// Позиция, с которой заменяется текст в поле ввода; отрицательное значение - обычный ввод.
		/// </param>
		/// <param name="allowForeignWindow">
		/// Разрешить ввод кода в другое окно.
		/// </param>
		public static void Publish(string code, bool pressEnter = true, int replaceFromSelectionStart = -1, bool allowForeignWindow = false)
		{
			// Null or empty codes are dropped without raising the event.
			if (string.IsNullOrEmpty(code))
			{
				return;
			}
			// Removes every CR and LF, not only a trailing one; Enter is conveyed separately
			// through pressEnter.
			code = code.Replace("\r", "").Replace("\n", "");

			AppLogs.Info("Считанный штрихкод (марка): [{0}]", code);
			try
			{
				// A failing subscriber is logged and does not prevent the code from being typed.
				BarcodeReceived?.Invoke(code, pressEnter);
			}
			catch (Exception exc)
			{
				AppLogs.MessageLog(exc, "BarcodeInput_v2.BarcodeReceived");
			}

			if (!_injectToActiveWindow)
			{
				return;
			}
			try
			{
				// A non-negative position comes from the HID path and replaces text from that
				// selection start; the COM path passes -1 and allows a foreign window.
				if (replaceFromSelectionStart >= 0)
				{
					KeyboardWedge_v2.TypeTextReplaceFrom(code, pressEnter, replaceFromSelectionStart);
				}
				else
				{
					KeyboardWedge_v2.TypeTextSta(code, pressEnter, allowForeignWindow);
				}
			}
			catch (Exception exc)
			{
				AppLogs.MessageLog(exc, "BarcodeInput_v2.Publish.TypeText");
				// Device named in the warning: the COM port if a COM reader exists, else the HID
				// device name, else the literal "HID".
				var dev = _com?.PortName ?? (!string.IsNullOrWhiteSpace(_hid?.DeviceName) ? _hid.DeviceName : "HID");
				AppLogs.Warning(Lang.НеУдалосьПолучитьДанныеОтСканнераШтрихкодовПо, dev);
			}
		}

		/// <summary>
		/// The selection start captured at scan time is forwarded so that typing replaces text from
		/// that point.
		/// </summary>
		private static void OnHidBarcode(string code, bool pressEnter, int selectionStartAtScan)
		{
			Publish(code, pressEnter, selectionStartAtScan);
		}

		private static void DisposeScanners_NoLock()
		{
			if (_hid != null)
			{
				// The handler is detached before disposal so the released reader no longer points
				// at Publish.
				_hid.BarcodeCompleted -= OnHidBarcode;
				_hid.Dispose();
				_hid = null;
			}
			if (_com != null)
			{
				_com.Dispose();
				_com = null;
			}
		}
		private static void StartFromResolvedConfig()
		{
			// Only ScannerDevice entries count; with none, no reader is created, but Start still
			// marks itself started.
			var scanners = DevicesRegistry.OfType<ScannerDevice>().ToList();
			if (scanners.Count == 0)
			{
				return;
			}
			var active = ResolveActiveScanner(scanners);
			if (active == null)
			{
				return;
			}
			StartFromDevice(active);
		}

		private static ScannerDevice ResolveActiveScanner(List<ScannerDevice> scanners)
		{
			// Status true marks a device as active. With several active devices, the first whose
			// connection is not "USB-HID" wins, else the first active one: [HID, COM3] gives COM3.
			// A blank connection counts as non-HID here but is started as HID by StartFromDevice.
			var active = scanners.Where(d => d.Status).ToList();
			if (active.Count == 0)
			{
				return null;
			}
			if (active.Count > 1)
			{
				AppLogs.Warning("Обнаружено несколько активных сканеров. Будет использован один (приоритет COM).");
				// Приоритет классического COM.
				var comFirst = active.FirstOrDefault(d => !IsUsbHidConnection(GetConnectionName(d)));
				if (comFirst != null)
				{
					return comFirst;
				}
			}
			return active[0];
		}

		private static string GetConnectionName(ScannerDevice device)
		{
			// Returns the trimmed connection text, or empty when the device, its Connection or its
			// COM value is null.
			return device?.Connection?.COM?.Trim() ?? string.Empty;
		}

		private static bool IsUsbHidConnection(string com)
		{
			return string.Equals(com?.Trim(), USB_HID_CONNECTION, StringComparison.OrdinalIgnoreCase);
		}

		private static void StartFromDevice(ScannerDevice device)
		{
			var connection = GetConnectionName(device);
			// A blank connection is treated like "USB-HID"; any other text is used as the serial
			// port name.
			if (IsUsbHidConnection(connection) || string.IsNullOrWhiteSpace(connection))
			{
				StartUsbHid(device);
				return;
			}
			StartCom(connection, device.Suffix);
		}

		private static void StartUsbHid(ScannerDevice device)
		{
			switch (device.HidMode)
			{
				case ScannerHidMode.Windows:
					// Сканер работает как обычная клавиатура Windows, отдельный путь не нужен.
					return;
				case ScannerHidMode.Selected:
					StartHidSelected(device.KeyForGsSymbol, device.HidVid, device.HidPid);
					return;
				// Any unlisted mode value falls back to automatic HID detection.
				case ScannerHidMode.Auto:
				default:
					StartHidAuto(device.KeyForGsSymbol);
					return;
			}
		}

		private static void StartCom(string portName, int suffixCode)
		{
			try
			{
				// A failed Connect returns false rather than throwing; both failure paths leave
				// _com null, so IsComActive is false and CheckComConnection reports true.
				_com = new ComBarcodeScanner_v2(portName, suffixCode);
				if (!_com.Connect())
				{
					AppLogs.Warning(Lang.НеУдалосьПодключитьСканерШтрихкодовПо, portName);
					_com.Dispose();
					_com = null;
					return;
				}
				AppLogs.Info(Lang.ПодключенСканерШтрихкодовПо, portName);
			}
			catch (Exception exc)
			{
				AppLogs.MessageLog(exc, string.Format(Lang.НеУдалосьПодключитьСканерШтрихкодовПо, portName));
				_com?.Dispose();
				_com = null;
			}
		}

		private static void StartHidAuto(int keyForGsSymbol)
		{
			try
			{
				// The GS key mapping is set before the reader is created and started.
				HidScanCodeMap_v2.ConfigureGsKey(keyForGsSymbol);
				_hid = new HidBarcodeScanner_v2();
				_hid.BarcodeCompleted += OnHidBarcode;
				// If StartAuto reports failure, the reader is unhooked and discarded, leaving _hid
				// null and IsHidActive false.
				if (!_hid.StartAuto())
				{
					_hid.BarcodeCompleted -= OnHidBarcode;
					_hid.Dispose();
					_hid = null;
				}
			}
			catch (Exception exc)
			{
              AppLogs.MessageLog(exc, "BarcodeInput_v2.StartHidAuto");
               // DisposeHidQuiet tolerates a null _hid, which is the case when the constructor
               // itself threw.
               DisposeHidQuiet();
			}
		}

		private static void StartHidSelected(int keyForGsSymbol, ushort vid, ushort pid)
		{
			try
			{
				HidScanCodeMap_v2.ConfigureGsKey(keyForGsSymbol);
				_hid = new HidBarcodeScanner_v2();
				_hid.BarcodeCompleted += OnHidBarcode;
				// Same as the automatic path, except that vid and pid select the device to read.
				if (!_hid.StartSelected(vid, pid))
				{
					_hid.BarcodeCompleted -= OnHidBarcode;
					_hid.Dispose();
					_hid = null;
				}
			}
			catch (Exception exc)
			{
                AppLogs.MessageLog(exc, "BarcodeInput_v2.StartHidSelected");
                DisposeHidQuiet();
			}
		}

		private static void DisposeHidQuiet()
		{
			if (_hid == null)
			{
				return;
			}
			_hid.BarcodeCompleted -= OnHidBarcode;
			_hid.Dispose();
			_hid = null;
		}

		/// <summary>
		/// The form is cleared after the first Dispose, so a second Dispose cannot remove another
		/// scope entry for the same form.
		/// </summary>
		private sealed class DeliveryScopeHandle : IDisposable
		{
			private Form _form;

			public DeliveryScopeHandle(Form form)
			{
				_form = form;
			}

			public void Dispose()
			{
				if (_form == null)
				{
					return;
				}
				PopDeliveryScope(_form);
				_form = null;
			}
		}

		private sealed class NullScope : IDisposable
		{
			public static readonly NullScope Instance = new NullScope();

			public void Dispose()
			{
			}
		}
	}
}
