/*
 * Caches, in a two-column table, the JSON text of receipt templates used by non-fiscal printers
 * and KDS devices. LoadDeviceTemlate clears the table, then for each such device reads every
 * template file and stores the first whose deserialized Guid matches the device's Template value.
 * RecordJson creates the empty table on first read.
 */
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO;

namespace LormeVan.DeviceManager
{
	public static class DeviceTemplate
	{
		private static DataTable recordJson;
		public static DataTable RecordJson
		{
			//Json del Template
			set { recordJson = value; }
			get
			{
				if (recordJson == null)
				{
					recordJson = new DataTable("DeviceTemplate");
					recordJson.Columns.Add("Guid");
					recordJson.Columns.Add("Json");
				}
				return recordJson;
			}
		}

		public static void LoadDeviceTemlate()
		{
			string[] fileArray = Directory.GetFiles(Paths.GetPathTemplateReceipt);
			string templateJson = string.Empty;
			// Clearing means a reload replaces earlier rows, but two devices sharing a template
			// still add two rows.
			RecordJson.Clear();
			TemplateReceipt tp;
			foreach (DataRow r in Devices.GetDevices.Rows)
			{
				switch (Convert.ToInt32(r["GroupID"]))
				{
					case (int)EDeviceType.NotFiscalPrinter:
					case (int)EDeviceType.Kds:
						foreach (string file in fileArray)
						{
							templateJson = File.ReadAllText(file);
							tp = JsonConvert.DeserializeObject<TemplateReceipt>(templateJson);
							if (tp.Guid == r["Template"].ToString())
							{
								RecordJson.Rows.Add((r["Template"].ToString()), templateJson);
								// Only the first matching file is kept for a device.
								break;
							}

						}
						break;
				}
			}
		}
	}
}
