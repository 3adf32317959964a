using System;
using System.Collections.Generic;
using LormeVan.BusinesLogic;
using LormeVan.Modules.TelraTix;
using Xunit;

namespace LormeVan.Tests
{
    public class TelraTixDiscountTests
    {
        /// <summary>The markdown cycle as the settings keep it (JSON in MethodTelraTixDiscount).</summary>
        private static TelraTixDiscount LoadCycle()
        {
            var cycle = new TelraTixDiscount
            {
                DayCycle = 7,
                HappyBirthdayDiscount = 10,
                ListDiscount = new List<DayDiscount>
                {
                    new DayDiscount { Day = 0, Discount = 0, IsNewCycle = true },
                    new DayDiscount { Day = 3, Discount = 30 },
                    new DayDiscount { Day = 5, Discount = 99, IsPrice = true },
                    new DayDiscount { Day = 6, Discount = 50, IsHappyBirthday = true },
                }
            };
            CurrentSettings_v2.MethodTelraTixDiscount = cycle.Serialize(cycle);

            var model = new TelraTixDiscount();
            Assert.True(model.DeSerialize());
            return model;
        }

        [Fact]
        public void GoodGetsTheDiscountOfItsDayInTheCycle()
        {
            var model = LoadCycle();

            Assert.Equal(30m, model.GetGoodDiscount(DateTime.Now.AddDays(-3)));
            // A day not in the list, a date in the future and one past the cycle give nothing.
            Assert.Equal(0m, model.GetGoodDiscount(DateTime.Now.AddDays(-4)));
            Assert.Equal(0m, model.GetGoodDiscount(DateTime.Now.AddDays(2)));
            Assert.Equal(0m, model.GetGoodDiscount(DateTime.Now.AddDays(-8)));
        }

        [Fact]
        public void PriceDaySetsTheFixedPriceInsteadOfADiscount()
        {
            var model = LoadCycle();

            Assert.Equal(0m, model.GetGoodDiscount(DateTime.Now.AddDays(-5)));
            Assert.True(model.IsPriceDay);
            Assert.Equal(99m, model.PriceDay);
        }

        [Fact]
        public void BirthdayDayAddsTheBirthdayDiscountFromTheDeliveryDate()
        {
            LoadCycle();
            CurrentSettings_v2.TelraTixDiscount = DateTime.Now.AddDays(-6).ToString();
            var model = new TelraTixDiscount();

            model.GetDiscountModel();

            Assert.True(model.IsHappyBirthday);
            Assert.Equal(60m, model.CurrentDiscount);
        }

        [Fact]
        public void NothingStoredLeavesTheModelEmpty()
        {
            CurrentSettings_v2.MethodTelraTixDiscount = string.Empty;
            var model = new TelraTixDiscount();

            Assert.False(model.DeSerialize());
            Assert.Null(model.ListDiscount);
        }
    }
}
