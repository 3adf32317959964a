using System;
using System.Data;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using Xunit;

namespace LormeVan.Devices.Tests
{
    public class ScriptsTests
    {
        public ScriptsTests()
        {
            CurrentSettings_v2.ActiveUser = new User_v3 { PrintName = "Кассир" };
        }

        [Fact]
        public void RestSkipsPaymentRowWithoutSum()
        {
            var pays = new DataTable();
            pays.Columns.Add("ID", typeof(int));
            pays.Columns.Add("Sum", typeof(decimal));
            pays.Rows.Add(1, 1000m);
            pays.Rows.Add(3, DBNull.Value);
            var data = new Scripts.DataTemplate { dtPayClientSum = pays, TotalSum = 950m };

            Assert.Equal(string.Format("{0:0.00}", 50m), Scripts.GetDataRow("[Rest]", data));
        }
    }
}
