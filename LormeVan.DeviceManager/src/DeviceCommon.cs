/*
 * Works out a quantity either by polling active scale devices listed in a BindingSource or by
 * scaling a weight read from a barcode according to the decimal pattern in the barcode template.
 * Both overloads clear the source's filter, walk its rows, and treat rows whose GroupID equals
 * EDeviceType.Scale and whose Status is true as scales to query through Devices.GetScaleWeight.
 * Exceptions are logged and turned into a fallback value instead of propagating.
 */
using System;
using System.Windows.Forms;

using LormeVan.BusinesLogic;
using System.Data;

namespace LormeVan.DeviceManager
{
    public class DeviceCommon
    {
        /// <summary>
        /// Queries active scales in source order and returns the first positive reading; if none is
        /// positive it returns 0.
        /// </summary>
        public static decimal GetWeight(BindingSource bsDevices, decimal price)
        {
            try
            {
                decimal weight = 0;

                // Clearing the filter makes the loop see every device row, not only the rows the
                // current filter shows.
                bsDevices.RemoveFilter();
                
                foreach (DataRowView row in bsDevices)
                {
                    if (Convert.ToInt32(row["GroupID"]) == (int)EDeviceType.Scale)
                    {
                        if (ConvertString.ToBool(row["Status"].ToString()) == false) continue;

                        decimal _weihgt = Devices.GetScaleWeight(row["GUID"].ToString(), bsDevices, 0);
                        if (_weihgt > 0)
                        {
                            return _weihgt;
                        }
                    }

                    if (weight != 0 && weight != (decimal)CurrentSettings_v2.DefaultQuantity) break;
                }

                return weight;
            }
            catch (Exception except)
            {
                AppLogs.MessageLog(except, "Method [DeviceCommon.GetWeight]");
                return 0;
            }
        }
        /// <summary>
        /// Метод отримання ваги 88888888880.000wwwww(w)(w)(w) --код широкий формат
        /// </summary>
        public static decimal GetWeight(decimal weight, string Barcode, BindingSource bsDevices = null, decimal price = 0)
        {
            // The default quantity is the starting value and is also what most failure paths
            // return.
            decimal _weight = (decimal)CurrentSettings_v2.DefaultQuantity;
            try
            {
                // A zero weight means the barcode carried none: a "wwwww" template yields 1, a
                // "wc" template polls the scales, and any other template yields the default
                // quantity.
                if (weight == 0)
                {
                    if (Barcode.Contains("wwwww"))
                    {
                        return 1;
                    }
                    else if (Barcode.Contains("wc"))
                    {
                        // A null bsDevices, the parameter's default, throws here and ends in the
                        // catch block, returning the default quantity.
                        bsDevices.RemoveFilter();

                        foreach (DataRowView row in bsDevices)
                        {
                            if (Convert.ToInt32(row["GroupID"]) == (int)EDeviceType.Scale)
                            {
                                if (ConvertString.ToBool(row["Status"].ToString()) == false) continue;

                                _weight = Devices.GetScaleWeight(row["GUID"].ToString(), bsDevices, price);

                                // Stops at the first reading that is neither 0 nor the default
                                // quantity; otherwise a later scale's reading replaces it.
                                if (_weight != 0 && _weight != (decimal)CurrentSettings_v2.DefaultQuantity) break;
                            }
                        }
                    }


                    return _weight;
                }

                // Characters 7 to 12 hold the decimal pattern; for example "ww.www" with weight
                // 1250 gives 1.25, and a barcode shorter than 13 characters keeps the raw weight.
                string header = Barcode.Length >= 13 ? Barcode.Substring(7, 6) : string.Empty;
                switch (header)
                {
                    case "w.wwww": _weight = weight / 10000; break;
                    case "ww.www": _weight = weight / 1000; break;
                    case "www.ww": _weight = weight / 100; break;
                    case "wwww.w": _weight = weight / 10; break;
                    case "wwwww":
                        _weight = weight;
                        break;
                    default:
                        _weight = weight;
                        break;
                }

                // A zero result falls back to polling the scales, as in the "wc" branch.
                if (_weight == 0)
                {
                    bsDevices.RemoveFilter();

                    foreach (DataRowView row in bsDevices)
                    {
                        if (Convert.ToInt32(row["GroupID"]) == (int)EDeviceType.Scale)
                        {
                            if (ConvertString.ToBool(row["Status"].ToString()) == false) continue;

                            _weight = Devices.GetScaleWeight(row["GUID"].ToString(), bsDevices, price);
                        }

                        if (_weight != 0 && _weight != (decimal)CurrentSettings_v2.DefaultQuantity) break;
                    }
                }

                return _weight;
            }
            catch (Exception except)
            {
                // Returns whatever _weight held when the exception occurred.
                AppLogs.MessageLog(except, "Метод GetWeight.Quantity(int)");
                return _weight;
            }
        }
    }
}
