/*
 * Keeps a fixed table of service IDs and names, stores a list of ExchangeOptions as indented JSON
 * in Exchanges.json under the application path, and converts between DataTable and comma-separated
 * text. Saving and loading share that one file. Loading returns an empty list when the file is
 * missing or reading fails. Errors are logged instead of thrown. The CSV reader adds twelve
 * empty-string columns after the header columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace LormeVan.DeviceManager
{
	public class ExchangeCommon
	{
		/// <summary>
		/// A new table is built on each read, so callers may change it freely; the IDs are not in
		/// row order.
		/// </summary>
		public static DataTable GetServicesDevices
		{
			get
			{
				DataTable servicesTable = new DataTable();
				servicesTable.Columns.Add("ID", typeof(int));
				servicesTable.Columns.Add("Name");
				servicesTable.Rows.Add(1, "LoyversePOS");
				servicesTable.Rows.Add(7, "Mobile SMARTS");
				servicesTable.Rows.Add(3, "АТОЛ (ньюджеры)");
				servicesTable.Rows.Add(2, "ККМ ПОРТ");
				servicesTable.Rows.Add(4, "Эвотор ОБЛАКО");
				servicesTable.Rows.Add(5, "Юнико Аптека");
				return servicesTable;
			}
		}

		public static void SaveExchanges(List<ExchangeOptions> exchanges)
		{
			try
			{
				// A null list leaves any existing file as it is.
				if (exchanges == null)
				{
					return;
				}
				string contents = Newtonsoft.Json.JsonConvert.SerializeObject(exchanges, Newtonsoft.Json.Formatting.Indented);
				File.WriteAllText(LormeVan.BusinesLogic.AppSettings.PathApp + "Exchanges.json", contents);
			}
			catch (Exception ex)
			{
				LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "Метод [SaveExchanges]", LormeVan.BusinesLogic.ELogStatus.Error, false, true);
			}
		}

		public static List<ExchangeOptions> GetExchanges()
		{
			try
			{
				string filePath = LormeVan.BusinesLogic.AppSettings.PathApp + "Exchanges.json";
				FileInfo fileInfo = new FileInfo(filePath);
				// A missing file is normal here and returns an empty list without logging.
				if (!fileInfo.Exists)
				{
					return new List<ExchangeOptions>();
				}
				string value = File.ReadAllText(filePath);
				// A file holding the JSON literal null yields null here, not an empty list.
				return Newtonsoft.Json.JsonConvert.DeserializeObject<List<ExchangeOptions>>(value);
			}
			catch (Exception ex)
			{
				LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "Метод [GetExchanges]", LormeVan.BusinesLogic.ELogStatus.Error, false, true);
				return new List<ExchangeOptions>();
			}
		}

		/// <summary>
		/// No header row is written, and every field gets a trailing comma: a row with values 1 and
		/// x becomes "1,x," followed by a line break.
		/// </summary>
		public static string ToCSV(DataTable dt)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (DataRow dataRow in dt.Rows)
			{
				for (int i = 0; i < dt.Columns.Count; i++)
				{
					stringBuilder.Append(dataRow[i].ToString() + ",");
				}
				stringBuilder.Append(Environment.NewLine);
			}
			if (stringBuilder.Length > 0)
			{
				stringBuilder.Replace(",", Environment.NewLine, stringBuilder.Length - 1, 1);
			}
			return stringBuilder.ToString();
		}

		public static DataTable FromCSV(string FileRead)
		{
			// An empty file makes lines[0] throw, so the caller gets this table with no columns. A
			// later failure keeps the rows already added but drops the rest.
			DataTable receiptsTable = new DataTable("Receipts");
			try
			{
				string[] lines = File.ReadAllLines(FileRead);
				// Header fields become column names, so a repeated name such as "A,A" makes
				// Columns.Add throw, which ends in the catch below.
				for (int i = 0; i < lines[0].Split(',').Length; i++)
				{
					receiptsTable.Columns.Add(lines[0].Split(',')[i].ToString());
				}
				receiptsTable.Columns.Add("DocPrefix");
				receiptsTable.Columns.Add("DocNumber");
				receiptsTable.Columns.Add("PartnerID");
				receiptsTable.Columns.Add("GoodID");
				receiptsTable.Columns.Add("ObjectID");
				receiptsTable.Columns.Add("PriceIn");
				receiptsTable.Columns.Add("PriceOut");
				receiptsTable.Columns.Add("PriceOutNotEdit");
				receiptsTable.Columns.Add("Discount");
				receiptsTable.Columns.Add("VatIn");
				receiptsTable.Columns.Add("VatOut");
				receiptsTable.Columns.Add("CreatedUserID");
				// Starts at 1 to skip the header, and blank lines are skipped.
				for (int j = 1; j < lines.Length; j++)
				{
					if (!string.IsNullOrEmpty(lines[j]))
					{
						DataRow receiptRow = receiptsTable.NewRow();
						for (int k = 0; k < lines[0].Split(',').Length; k++)
						{
							// Values are matched to header fields by position. Extra fields are
							// ignored, but header "A,B,C" with line "1,2" throws at k = 2.
							receiptRow[lines[0].Split(',')[k].ToString()] = lines[j].Split(',')[k].ToString();
						}
						// Each added column gets an empty string rather than DBNull in every
						// parsed row.
						receiptRow["DocPrefix"] = string.Empty;
						receiptRow["DocNumber"] = string.Empty;
						receiptRow["PartnerID"] = string.Empty;
						receiptRow["GoodID"] = string.Empty;
						receiptRow["ObjectID"] = string.Empty;
						receiptRow["PriceIn"] = string.Empty;
						receiptRow["PriceOut"] = string.Empty;
						receiptRow["PriceOutNotEdit"] = string.Empty;
						receiptRow["Discount"] = string.Empty;
						receiptRow["VatIn"] = string.Empty;
						receiptRow["VatOut"] = string.Empty;
						receiptRow["CreatedUserID"] = string.Empty;
						receiptsTable.Rows.Add(receiptRow);
					}
				}
			}
			catch (Exception ex)
			{
				// Unlike the other methods, this log entry has an empty source text.
				LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "", LormeVan.BusinesLogic.ELogStatus.Error, false, true);
			}
			return receiptsTable;
		}
	}
}
