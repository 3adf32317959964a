/*
 * Works out a day-based discount from a schedule stored as JSON in CurrentSettings_v2. DeSerialize
 * must succeed first: it copies the schedule fields onto this instance. GetDiscountModel then
 * counts calendar days since a stored date and passes that count to GetCurrentDiscount, which sets
 * the discount and flags from the matching day entry. The birthday amount is added when that entry
 * asks for it. GetGoodDiscount uses the same lookup for the days since a goods expiration date,
 * within DayCycle.
 */
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeVan.Modules.TelraTix
{
    public class TelraTixDiscount
    {
        public decimal HappyBirthdayDiscount { get; set; } = 10;
        public int DayCycle { get; set; } = 14;
        public decimal CurrentDiscount { get; set; }
        public bool IsAdditionalDiscount { get; set; }
        public bool IsHappyBirthday { get; set; }
        public bool IsNewCycle { get; set; }
        public bool IsPriceDay { get; set; }
        public bool IsNotSale { get; set; }
        public decimal PriceDay { get; set; }
        public List<DayDiscount> ListDiscount { get; set; }
        public void GetDiscountModel()
        {
             // With no stored schedule, or on a parse error, the method stops and leaves all
             // current values unchanged.
             if(!DeSerialize())
                return;

            DateTime lastDiscountDate;
            if (!DateTime.TryParse(CurrentSettings_v2.TelraTixDiscount, out lastDiscountDate))
            {
                // An unparsable stored date falls back to today, which gives day 0.
                lastDiscountDate = DateTime.Now;
            }

            // Both dates are cut to midnight so the difference counts calendar days: stored 10th
            // 23:00 and now 11th 01:00 gives 1, not 0.
            lastDiscountDate = new DateTime(lastDiscountDate.Year, lastDiscountDate.Month, lastDiscountDate.Day, 0, 0, 0);
            TimeSpan dateDif = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0) - lastDiscountDate;
            GetCurrentDiscount(dateDif.Days);
            CurrentDiscount = IsHappyBirthday ? CurrentDiscount + HappyBirthdayDiscount : CurrentDiscount;
        }

        public void GetCurrentDiscount(int day)
        {
            // If no entry has this Day, the discount becomes 0 and all flags become false;
            // ListDiscount must already be set by DeSerialize.
            var curDay = ListDiscount.Where(x => x.Day == day).FirstOrDefault();

            var curDisc = curDay == null ? 0 : curDay.Discount;
            var curPriceDay = curDay == null ? false : curDay.IsPrice;
            IsNewCycle = curDay == null ? false : curDay.IsNewCycle;
            IsHappyBirthday = curDay == null ? false : curDay.IsHappyBirthday;

            // On a price day the value goes to PriceDay, and CurrentDiscount keeps whatever it
            // held before.
            if (curPriceDay)
            {
                PriceDay = curDisc;
            }
            else
            {
                CurrentDiscount = curDisc;
            }
            IsPriceDay = curPriceDay;
        }
        public decimal GetGoodDiscount(DateTime expirDate)
        {
            // Time of day is not removed here, so something that expired 1.5 days ago gives 1, and
            // a future date gives a negative count and returns 0.
            TimeSpan dateDif = DateTime.Now - expirDate;
            var dift = dateDif.Days;
            if (dift >= 0 && dift <= DayCycle)
            {
                // This also overwrites the instance's flags and discount values as a side effect.
                GetCurrentDiscount(dift);
                if (IsPriceDay)
                {
                    return 0;
                }
                else
                {
                    return CurrentDiscount;
                }
            }
            return 0;
        }
        public bool DeSerialize()
        {
            try
            {
                TelraTixDiscount discount = new TelraTixDiscount();
                if (string.IsNullOrWhiteSpace(CurrentSettings_v2.MethodTelraTixDiscount))
                {
                    return false;
                }
                else
                {
                    // Only these six fields are copied; the day-dependent values come from
                    // GetCurrentDiscount.
                    discount = JsonConvert.DeserializeObject<TelraTixDiscount>(CurrentSettings_v2.MethodTelraTixDiscount);
                    DayCycle = discount.DayCycle;
                    IsPriceDay = discount.IsPriceDay;
                    ListDiscount = discount.ListDiscount;
                    IsAdditionalDiscount = discount.IsAdditionalDiscount;
                    IsNotSale = discount.IsNotSale;
                    HappyBirthdayDiscount = discount.HappyBirthdayDiscount;
                }
                return true;
            }
            catch (Exception x)
            {
                // Any exception is logged and reported to the caller as false.
                AppLogs.MessageLog(x, "TelraTixDiscount DeSerialize" + x.ToString(), ELogStatus.Error, false, true);
                return false;
            }
        }

        public string Serialize(TelraTixDiscount mh)
        {
            return JsonConvert.SerializeObject(mh, Formatting.Indented);
        }
    }
}
