/*
 * Reads settings from a BindingSource whose rows hold KeyName and KeyValue columns and returns
 * them as strings or typed values. Every successful lookup moves the source's Position to the
 * matching row, so anything else bound to the same source follows it. GetValue also sets a Filter
 * on the source that stays in place after it returns and narrows later lookups by the other
 * methods. GetValue chooses the returned type from the key name.
 */
using System;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Keeps a reference to the caller's BindingSource rather than a copy, so its position and
    /// filter changes are shared.
    /// </summary>
    public class MethodsConfiguration
    {
        private BindingSource bsConfiguration;

        public MethodsConfiguration(BindingSource bsConfiguration)
        {
            this.bsConfiguration = bsConfiguration;
        }

        /// <summary>
        /// Returns the row's KeyValue as a string boxed in object, or null when no row has that
        /// KeyName.
        /// </summary>
        public object GetKeyValue(string KeyName)
        {
            int Index = bsConfiguration.Find("KeyName", KeyName);
            if (Index == -1) return null;
            bsConfiguration.Position = Index;
            return ((System.Data.DataRowView)bsConfiguration.Current)["KeyValue"].ToString();
        }

        public Boolean GetBoolValue(string keyName)
        {
            int Index = bsConfiguration.Find("KeyName", keyName);
            // A missing key counts as true, but a present value that fails to parse gives false,
            // since TryParse leaves isActive false.
            if (Index == -1) return true;
            bsConfiguration.Position = Index;
            Boolean.TryParse(((System.Data.DataRowView)bsConfiguration.Current)["KeyValue"].ToString(), out Boolean isActive);
            return isActive;
        }

        /// <summary>
        /// Получить значение по имени 
        /// </summary>
        /// <param name="KeyName">Имя параметра</param>
        /// <param name="UserID">ID пользователя</param>
        /// <returns></returns>
        public dynamic GetValue(string KeyName, int UserID = 0)
        {
            string Value = String.Empty;

            if (bsConfiguration != null)
            {
                // UserID 0 means the active user; for user 5 the filter becomes "UserID=0 OR
                // UserID=5", keeping shared rows and that user's rows, and Find returns the first
                // match in the filtered view.
                UserID = UserID == 0 ? CurrentSettings_v2.ActiveUserID : UserID;
                bsConfiguration.Filter = $"UserID=0 OR UserID={UserID}";

                int Index = bsConfiguration.Find("KeyName", KeyName);

                // With no matching row, keys starting with "DisplayAreaIndex:" default to 0 and
                // all others to null; when bsConfiguration is null this is skipped and Value stays
                // empty, so typed keys get false or 0 and others "".
                if (Index == -1)
                {
                    if (KeyName.StartsWith("DisplayAreaIndex:")) 
                        return 0;
                    return null;
                }

                bsConfiguration.Position = Index;
                Value = ((System.Data.DataRowView)bsConfiguration.Current)["KeyValue"].ToString();
            }

            // Prefixed keys such as "DisplayAreaIndex:Main" always return an int, 0 when the text
            // does not parse.
            if (KeyName.StartsWith("DisplayAreaIndex:"))
            {
                int.TryParse(Value, out int intValue);
                return intValue;
            }

            // The key name fixes the runtime type of the dynamic result: bool, decimal, int or the
            // raw string.
            switch (KeyName)
            {
                case "tsmiDocuments":
                case "tsmiReportManager":
                case "tsmiChangeDatabase":
                case "RefundClient":
                case "ClearOperation":
                case "DeleteRow":
                case "RoundBonuses":
                case "PayCard":
                case "PrintFP":
                case "AccessReportX":
                case "AccessReportZ":
                case "AccessDeviceManager":
                case "NotFiscalPrint":
                case "OfflinePOS":
                case "ChangePrice":
                case "OpenBottle":
                case "HideRealQuantity":
                case "DiscountReceipt":
                case "ChangeObject":
                case "ChangeGroupPositionInShop":
                case "ChangeBonuses":
                case "DisplayOrders":
                case "GoodsStopList":
                case "NotClose":
                case "ChangeDateDoc":
                case "DialogQuestionPartner":
                case "DialogQuestionCreatePartner":
                case "DialogQuestionGood":
                case "tsmiGoods":
                case "tsmiPartners":
                case "tsmiObjects":
                case "tsmiOrganizations":
                case "tsmiUsers":
                case "tsmiOperations":
                case "ShutdownPC":
                    {
                        // bool.TryParse accepts "True" or "false" in any case; text like "1" or ""
                        // gives false.
                        bool.TryParse(Value, out bool isActive);
                        return isActive;
                    }
                case "PercentBonusGood":
                case "MaxPayBonuse":
                case "UserMaxDiscount":
                    {
                        // decimal.TryParse uses the current culture, so whether "0.5" or "0,5"
                        // parses depends on it; failure gives 0.
                        decimal.TryParse(Value, out decimal A);
                        return A;
                    }
                case "MethodBonuses":
                case "WorkMethod":
                case "BonusesService":
                case "SaveChangePriceInBase":
                // The exact name "DisplayAreaIndex" without a colon is matched here, apart from
                // the prefixed keys handled above.
                case "DisplayAreaIndex":
                    {
                        int.TryParse(Value, out int isActive);
                        return isActive;
                    }
                default:
                    {
                        // Unlisted keys return the raw KeyValue text unchanged.
                        return Value;
                    }
            }
        }
    }
}
