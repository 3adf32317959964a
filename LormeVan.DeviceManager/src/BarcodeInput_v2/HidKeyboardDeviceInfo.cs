namespace LormeVan.DeviceManager.BarcodeInput_v2
{
	/// <summary>
	/// Данные об устройстве ввода, представляющем себя как клавиатура (HID).
	/// </summary>
	public sealed class HidKeyboardDeviceInfo
	{
		public HidKeyboardDeviceInfo(ushort vid, ushort pid, string devicePath)
		{
			Vid = vid;
			Pid = pid;
			DevicePath = devicePath ?? string.Empty;
		}

		public ushort Vid { get; }
		public ushort Pid { get; }

		/// <summary>
		/// Путь устройства; пустая строка, если не задан.
		/// </summary>
		public string DevicePath { get; }

		public string DisplayName
		{
			get
			{
				// A non-zero VID gives the VID_xxxx&PID_xxxx form with 4 hex digits, e.g. Vid
				// 0x0C2E, Pid 0x0B61 gives "VID_0C2E&PID_0B61".
				if (Vid != 0)
				{
					return string.Format("VID_{0:X4}&PID_{1:X4}", Vid, Pid);
				}
				if (!string.IsNullOrEmpty(DevicePath))
				{
					return DevicePath;
				}
				// Placeholder shown when neither VID nor path is known, asking the user to connect
				// and refresh.
				return "Подключите сканер и обновите список";
			}
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
