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
		/// The ID values are not in list order, so match services by ID rather than by row
		/// position.
		/// </summary>
		public static DataTable GetServicesDevices
		{
			get
			{
				DataTable dataTable = new DataTable();
				dataTable.Columns.Add("ID", typeof(int));
				dataTable.Columns.Add("Name");
				dataTable.Rows.Add(1, "LoyversePOS");
				dataTable.Rows.Add(7, "Mobile SMARTS");
				dataTable.Rows.Add(3, "АТОЛ (ньюджеры)");
				dataTable.Rows.Add(2, "ККМ ПОРТ");
				dataTable.Rows.Add(4, "Эвотор ОБЛАКО");
				dataTable.Rows.Add(5, "Юнико Аптека");
				return dataTable;
			}
		}

		public static void SaveExchanges(List<ExchangeOptions> exchanges)
		{
			try
			{
				// A null list writes nothing, so the existing file stays as it was.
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
				string text = LormeVan.BusinesLogic.AppSettings.PathApp + "Exchanges.json";
				FileInfo fileInfo = new FileInfo(text);
				// A missing file means no exchanges are set up yet, which is not an error.
				if (!fileInfo.Exists)
				{
					return new List<ExchangeOptions>();
				}
				string value = File.ReadAllText(text);
				return Newtonsoft.Json.JsonConvert.DeserializeObject<List<ExchangeOptions>>(value);
			}
			catch (Exception ex)
			{
				LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "Метод [GetExchanges]", LormeVan.BusinesLogic.ELogStatus.Error, false, true);
				return new List<ExchangeOptions>();
			}
		}

		public static string ToCSV(DataTable dt)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Each value is followed by a comma, so a row of "a","b" becomes "a,b," plus a
			// newline.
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
			// An empty file makes array[0] throw, so the caller gets this table with no columns. A
			// later failure keeps the rows already added but drops the rest.
			DataTable dataTable = new DataTable("Receipts");
			try
			{
				string[] array = File.ReadAllLines(FileRead);
				// The first line gives the column names. A duplicate name, or one matching an
				// added column such as DocPrefix, throws DuplicateNameException.
				for (int i = 0; i < array[0].Split(',').Length; i++)
				{
					dataTable.Columns.Add(array[0].Split(',')[i].ToString());
				}
				dataTable.Columns.Add("DocPrefix");
				dataTable.Columns.Add("DocNumber");
				dataTable.Columns.Add("PartnerID");
				dataTable.Columns.Add("GoodID");
				dataTable.Columns.Add("ObjectID");
				dataTable.Columns.Add("PriceIn");
				dataTable.Columns.Add("PriceOut");
				dataTable.Columns.Add("PriceOutNotEdit");
				dataTable.Columns.Add("Discount");
				dataTable.Columns.Add("VatIn");
				dataTable.Columns.Add("VatOut");
				dataTable.Columns.Add("CreatedUserID");
				// Data starts on the second line, and empty lines are skipped.
				for (int j = 1; j < array.Length; j++)
				{
					if (!string.IsNullOrEmpty(array[j]))
					{
						DataRow dataRow = dataTable.NewRow();
						// Fields are split on every comma, with no quote handling. Extra fields
						// are ignored; too few throw IndexOutOfRangeException.
						for (int k = 0; k < array[0].Split(',').Length; k++)
						{
							dataRow[array[0].Split(',')[k].ToString()] = array[j].Split(',')[k].ToString();
						}
						dataRow["DocPrefix"] = string.Empty;
						dataRow["DocNumber"] = string.Empty;
						dataRow["PartnerID"] = string.Empty;
						dataRow["GoodID"] = string.Empty;
						dataRow["ObjectID"] = string.Empty;
						dataRow["PriceIn"] = string.Empty;
						dataRow["PriceOut"] = string.Empty;
						dataRow["PriceOutNotEdit"] = string.Empty;
						dataRow["Discount"] = string.Empty;
						dataRow["VatIn"] = string.Empty;
						dataRow["VatOut"] = string.Empty;
						dataRow["CreatedUserID"] = string.Empty;
						dataTable.Rows.Add(dataRow);
					}
				}
			}
			catch (Exception ex)
			{
				LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "", LormeVan.BusinesLogic.ELogStatus.Error, false, true);
			}
			return dataTable;
		}
	}
}
