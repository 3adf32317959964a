/*
 * Imports goods and their attributes from the rows of the shared FImportExcel.DTViewData table,
 * reporting progress per row. For each row it resolves a group path to a group ID, then finds the
 * good by name in that group or creates it. It then reads the attribute columns and adds a
 * GoodAttribute_v3. Nonzero prices are then recorded against that attribute's ID.
 */
using System;
using System.Data;
using System.Security.Policy;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.ImportExcel
{
	internal class ImportAttributes
	{
		public static bool InsertAttributes()
		{
			
			int rowNumber = 0;
			// Captured once so progress reads as "row N of M".
			int rows = FImportExcel.DTViewData.Rows.Count;
			foreach (DataRow dtRow in FImportExcel.DTViewData.Rows)
			{
				rowNumber++;
				GlobalEvent.UpdateProgress($"Обработка строки: {rowNumber} из {rows}");
				int iIDGood = 0;
				string iValue = "";
				string iBarcode = "";
				string iGroup = "";
				decimal PriceIn = new decimal();
				decimal PriceShop = new decimal();
				DateTime iExpDate = DateTime.Now;
				int iTypeId = 1;
				string iDispName = "";
				int iIDGG = 0;
				foreach (DataColumn dc in FImportExcel.DTViewData.Columns)
				{
					if (dc.ColumnName == "Группа товара")
					{

						int iIdParentGG = 0;
						// A blank group cell falls back to group ID 1.
						if (string.IsNullOrWhiteSpace(dtRow[dc].ToString()))
						{
							iIdParentGG = 1;
						}
						else
						{
							// The normalised path is written back into the table cell itself.
							dtRow[dc] = dtRow[dc].ToString().Replace("/", "\\");
							// Each segment is looked up under the previous segment's ID, starting
							// from 0; for "A\B", A is resolved under 0, B under A's ID, and B's ID
							// is kept.
							foreach (string gg in dtRow[dc].ToString().Split('\\'))
							{
								iIdParentGG = DbManagerImportExcel.GetGroupID(gg, "GoodsGroups", iIdParentGG);
							}
						}
						iIDGG = iIdParentGG;
						break;
					}
				}

				// Stays 0 when the table has no group column, so the whole row is skipped.
				if (iIDGG != 0)
				{
					foreach (DataColumn dc in FImportExcel.DTViewData.Columns)
					{
						if (dc.ColumnName == "Имя")
						{
							iDispName = dtRow[dc].ToString();
							iIDGood = DbManagerImportExcel.GetGoodID(dtRow[dc].ToString(), iIDGG);
							break;
						}
					}
					
				Good_v3 good = new Good_v3();
				good.ID = iIDGood;
					if (good.ID == 0)
					{
						good.DisplayName = iDispName;
						good.PrintName = iDispName;
						good.TypeID = 2;
						good.GroupID = iIDGG;
						good.GetMaxCode();
						// A failed Add skips only this row.
						if (!good.Add("TeltaRex. Импорт Excel"))
							continue;
					}

					foreach (DataColumn dc in FImportExcel.DTViewData.Columns)
					{
						switch (dc.ColumnName)
						{
							case "Значение":
								iValue = dtRow[dc].ToString();
								break;
							case "Приходная цена":
								PriceIn = string.IsNullOrWhiteSpace(dtRow[dc].ToString()) ? 0 : Convert.ToDecimal(dtRow[dc]);
								break;
							case "Розничная цена":
								PriceShop = string.IsNullOrWhiteSpace(dtRow[dc].ToString()) ? 0 : Convert.ToDecimal(dtRow[dc]);
								break;
							case "Тип характеристики":
								// A blank cell gives 2, while a missing column leaves the earlier
								// default of 1.
								iTypeId = string.IsNullOrWhiteSpace(dtRow[dc].ToString()) ? 2 : Convert.ToInt32(dtRow[dc]);
								break;
							case "Группировка":
								iGroup = dtRow[dc].ToString();
								break;
							case "Штрихкод":
								iBarcode = dtRow[dc].ToString();
								break;
							case "Срок годности (дата)":
								iExpDate = string.IsNullOrWhiteSpace(dtRow[dc].ToString()) ? DateTime.Now : Convert.ToDateTime(dtRow[dc].ToString());
								break;
						}
					}
					GoodAttribute_v3 goodAttribute = new GoodAttribute_v3
					{
						GoodID = good.ID,
						Value = iValue,
						Barcode =  iBarcode,
						Grouping = iGroup,
						PriceOut = PriceShop,
						PriceIn = PriceIn,
						TypeID = iTypeId,
						ExpirationDate = iExpDate
					};

					// Failure ends the whole import; earlier rows are already processed.
					if (!goodAttribute.Add("Импорт Excel"))
						return false;

					// Runs after Add because goodAttribute.ID is passed. Zero prices, including
					// blanks, are not recorded.
					if (PriceIn != 0)
						Price_v3.ChangePrice(good.ID, PriceIn, 1, 1, "", goodAttribute.ID);

					if (PriceShop != 0)
						Price_v3.ChangePrice(good.ID, PriceShop, 2, 1, "", goodAttribute.ID);
				}

			}
			return true;
		}

	}
}
