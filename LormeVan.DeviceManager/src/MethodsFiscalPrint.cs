/*
 * Copies rows of goods from a DataTable into a DataTemplate for fiscal receipts and reports, and
 * works out how a receipt total is rounded. FillDataRow fills one position and adds it to running
 * totals on the same template, taking its quantity from GetQuantity. GetRoundSum and
 * GetTotalRoundSum both read data.MethodRound: 0 means no rounding, 1 means down to a whole unit,
 * and any other value means down to the nearest .5.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public partial class MethodsFiscalPrint
    {


        /// <summary>
        /// Each call adds to CountPositions and the three totals rather than setting them, so
        /// calling it once per row sums the whole receipt. Convert.ToDecimal throws on a DBNull
        /// price, discount or quantity column.
        /// </summary>
        public void FillDataRow( DataRow good, ref DataTemplate data)
        {
            data.CountPositions++;
            data.GoodCode = good["Code"].ToString();
            data.GoodName = good["PrintName"].ToString();

            data.Quantity = GetQuantity(good); 		// кол-во

            data.PriceOut = Convert.ToDecimal(good["PriceOut"]);   		       // Конечная цена позиции, которую вводит кассир
            data.PriceOutNotEdit = Convert.ToDecimal(good["PriceOutNotEdit"]); // Цена товара с которой можно сделать скидку
            data.Discount = Convert.ToDecimal(good["Discount"]);               // скидка на позицию
            // The discount and undiscounted totals use the quantity from GetQuantity, which may be
            // 1. TotalSum below uses the row's raw Quantity column, so for such rows the two
            // quantities can differ.
            data.TotalDiscountSum += (data.PriceOutNotEdit - data.PriceOut) * data.Quantity;
            data.TotalNotDiscountSum += data.PriceOutNotEdit * data.Quantity;
            data.TotalSum += Convert.ToDecimal(good["PriceOut"]) * Convert.ToDecimal(good["Quantity"]);
            data.PositionNote = good["PositionNote"].ToString();
            data.GoodBarcode = good["GoodBarcode"].ToString();
            data.GoodDescription = good["GoodDescription"].ToString();
        }

        /// <summary>
        /// Обработка  строк для отчетов.
        /// </summary>
        public void FillDataRowReport(DataRow good, DataTemplate data)
        {
            // A missing column throws here and is only logged. Fields assigned before the failing
            // column keep their new values.
            try
            {
                data.GoodCode = good["Code"]?.ToString();
                data.GoodName = good["PrintName"]?.ToString();
                // TryParse uses the current culture and leaves 0 when the text is null or not a
                // number.
                decimal.TryParse(good["Quantity"]?.ToString(), out decimal quantity);
                data.Quantity = quantity;
                decimal.TryParse(good["PriceOut"]?.ToString(), out decimal priceOut);
                data.PriceOut = priceOut;
                data.PositionNote = good["PositionNote"]?.ToString();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [FillDataRowReport]", ELogStatus.Information, false, true);
            }
        }


        /// <summary>
        /// A blank PropertyType or "0" gives the row's Quantity. A "1" gives it only for the listed
        /// CodeAP values. Any other combination gives 1.
        /// </summary>
        private decimal GetQuantity(DataRow good)
        {
            decimal quantity = 1; // Аксиз не передаем в ФР, 1 кол-во.
            string propType = good["PropertyType"].ToString();
            string propCode = good["CodeAP"].ToString();
            if (String.IsNullOrWhiteSpace(propType))
            {
                quantity = Convert.ToDecimal(good["Quantity"]);
                return quantity;
            }
            switch (propType)
            {
                case "0":
                    quantity = Convert.ToDecimal(good["Quantity"]);
                    break;
                case "1":
                    // Аксизы не передаем
                    if (propCode == "261" || propCode == "262" || propCode == "263" || propCode == "500" || propCode == "510" || propCode == "520")
                    {
                        quantity = Convert.ToDecimal(good["Quantity"]);
                    }
                    break;
            }
            return quantity;
        }
        /// <summary>
        /// Получить сумму округления
        /// </summary>
        public int GetRoundSum(decimal Total, DataTemplate data, bool IsOnlyPayCard = false)
        {
            if (IsOnlyPayCard)
                return 0;
            int totalFract = 0;
            if (data.MethodRound == 0)
                return totalFract;

            // Gives the fraction in hundredths, for example 123.47 gives 47. Convert.ToInt32
            // rounds a half to the even integer.
            totalFract = Convert.ToInt32((Total - Math.Floor(Total)) * 100);
            if (data.MethodRound == 1)
                return totalFract;

            // At .5 or above, only the part above .5 is returned, so 123.87 gives 37.
            totalFract = (Total - Math.Floor(Total)) < 0.5m ?
                                                        totalFract :
                                                        Convert.ToInt32((Total - Math.Floor(Total) - 0.5m) * 100);
            return totalFract;
        }


        /// <summary>
        /// Получить  сумму округления в строку
        /// </summary>
        public decimal GetTotalRoundSum(decimal Total, DataTemplate data, bool IsOnlyPayCard = false)
        {
            if (IsOnlyPayCard)
            {
                AppLogs.MessageLog($"Оплата картой, округление не требуется", ELogStatus.Information, false);
                return 0;
            }
            if (data.MethodRound == 0)
            {
                AppLogs.MessageLog($"Округление не включено.", ELogStatus.Information, false);
                return 0;
            }
            if (data.MethodRound == 1)
            {
                AppLogs.MessageLog($"Округление до целого [{Math.Floor(Total)}].", ELogStatus.Information, false);
                return Math.Floor(Total);
            }
            decimal result = Total - Math.Floor(Total);
            result = result < 0.50m ? Math.Floor(Total) : Math.Floor(Total) + 0.50m;
            AppLogs.MessageLog($"Округление до .5 [{result}].", ELogStatus.Information, false);
            return result;
        }


        public decimal TruncateDecimal(decimal value, int precision)
        {
            // Truncates toward zero, so (12.3456, 2) gives 1234.56, then 1234, then 12.34. A large
            // value times step can overflow decimal.
            decimal step = (decimal)Math.Pow(10, precision);
            decimal tmp = Math.Truncate(step * value);
            return tmp / step;
        }
    }
}
