/*
 * Turns a barcode's weight field into a decimal quantity, using the six characters starting at
 * index 7 of the barcode as a pattern that says where the decimal point falls. One overload scales
 * a numeric weight by a power of ten; the other rebuilds the digit string with the configured
 * separator and parses it. When the result is zero or no weight is given, both scan the rows in
 * bsDevices whose GroupID is 2 and take Devices.GetScaleWeight readings. Errors are logged and the
 * quantity reached so far is returned.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public class GetWeight
    {
        /// <summary>
        /// Worked example: pattern "ww.www" with weight 12345 gives 12.345. bsDevices must be
        /// non-null whenever the scale fallback is reached.
        /// </summary>
        static public Decimal Quantity(Decimal weight, string Barcode, BindingSource bsDevices = null, decimal price = 0)
        {
            string Quantity = String.Empty;
            decimal qty = CurrentSettings_v2.DefaultQuantity;
            try
            {
                if (weight == 0)
                {
                    // With no weight, a barcode containing "wwwww" counts as exactly one unit.
                    if (Barcode.Contains("wwwww"))
                        return 1;
                    if (Barcode.Contains("wc"))
                    {
                        // The filter is cleared so every device row is visited, not only the rows
                        // currently shown.
                        bsDevices.RemoveFilter();
                        foreach (DataRowView item in bsDevices)
                        {
                            if (Convert.ToInt32(item["GroupID"]) == 2)
                            {
                                qty = Devices.GetScaleWeight(item["GUID"].ToString(), bsDevices, price);
                                // Stops at the first scale giving a real reading; otherwise the
                                // last group-2 row's reading is kept.
                                if(qty != 0 && qty != CurrentSettings_v2.DefaultQuantity)
                                    break;
                            }
                        }
                    }
                    return qty;
                }

                // A barcode shorter than 13 characters gives an empty pattern, which reaches the
                // default case and leaves the weight unscaled.
                string symbols = Barcode.Length >= 13 ? Barcode.Substring(7,6) : String.Empty;

                switch (symbols)
                {
                    case "w.wwww":
                        qty = weight/10000;
                        break;

                    case "ww.www":
                        qty = weight/1000;
                        break;

                    case "www.ww":
                        qty = weight/100;
                        break;

                    case "wwww.w":
                        qty = weight/10;
                        break;

                    case "wwwww":
                    default:
                        qty = weight;
                        break;
                }

                // A weight that is still zero after scaling falls back to a live scale reading.
                if (qty == 0)
                {
                    bsDevices.RemoveFilter();
                    foreach (DataRowView item in bsDevices)
                    {
                        if (Convert.ToInt32(item["GroupID"]) == 2)
                        {
                            qty = Devices.GetScaleWeight(item["GUID"].ToString(), bsDevices, price);
                        }
                        if(qty != 0 && qty != CurrentSettings_v2.DefaultQuantity)
                            break; 
                    }
                }

                return qty;
            }
            catch (Exception ex)
            {
                // qty here is either the default quantity or whatever value was reached before the
                // exception.
                AppLogs.MessageLog(ex, "Метод GetWeight.Quantity(int)");
                return qty;
            }
        }

        /// <summary>
        /// Worked example: pattern "w.wwww" with Weight "12345" builds "1" + separator + "2345",
        /// which parses to 1.2345.
        /// </summary>
        static public Decimal Quantity(String Weight, string Barcode, BindingSource bsDevices = null)
        {
            string Quantity = String.Empty;
            decimal qty = CurrentSettings_v2.DefaultQuantity;
            try
            {
                if (String.IsNullOrWhiteSpace(Weight))
                {
                    if (Barcode.Contains("wc"))
                    {
                        bsDevices.RemoveFilter();
                        foreach (DataRowView item in bsDevices)
                        {
                            if (Convert.ToInt32(item["GroupID"]) == 2)
                                qty = Devices.GetScaleWeight(item["GUID"].ToString(), bsDevices, 0);
                            if(qty != 0 && qty != CurrentSettings_v2.DefaultQuantity)
                                break;
                        }
                    }
                    return qty;
                }

                // Barcode must be at least 13 characters long; otherwise Substring throws and the
                // catch returns the default quantity.
                string Symbols = Barcode.Substring(7,6);

                // Any pattern that starts with "wwwww", such as "wwwww1", is read as a whole
                // number of units.
                switch (Symbols.StartsWith("wwwww") ? "wwwww" : Symbols)
                {
                    case "w.wwww":
                        Quantity = $"{Weight.Substring(0, 1)}{CurrentSettings_v2.Separator}{Weight.Substring(1, 4)}";
                        break;
                    case "ww.www":
                        Quantity = $"{Weight.Substring(0, 2)}{CurrentSettings_v2.Separator}{Weight.Substring(2, 3)}";
                        break;
                    case "www.ww":
                        Quantity = $"{Weight.Substring(0, 3)}{CurrentSettings_v2.Separator}{Weight.Substring(3, 2)}";
                        break;
                    case "wwww.w":
                        Quantity = $"{Weight.Substring(0, 4)}{CurrentSettings_v2.Separator}{Weight.Substring(4, 1)}";
                        break;
                    case "wwwww":
                        Quantity = $"{Weight.Substring(0, 5)}";
                        break;
                }

                // TryParse uses the current culture, so the separator must match its decimal mark.
                // An unmatched pattern leaves Quantity empty, the parse fails and sets qty to 0,
                // and that triggers the scale fallback below.
                Decimal.TryParse(Quantity, out qty);

                if (qty == 0)
                {
                    bsDevices.RemoveFilter();
                    foreach (DataRowView item in bsDevices)
                    {
                        if (Convert.ToInt32(item["GroupID"]) == 2)
                        {
                            // The price argument is fixed at 0 here, unlike the numeric overload,
                            // which passes its price through.
                            qty = Devices.GetScaleWeight(item["GUID"].ToString(), bsDevices, 0);
                        }
                        if(qty != 0 && qty != CurrentSettings_v2.DefaultQuantity)
                            break;
                    }
                }

                return qty;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод GetWeight.Quantity()");
                return qty;
            }
        }
    }
}
