using System;
using System.Data;
using LormeVan.DeviceManager;
using Xunit;

namespace LormeVan.Devices.Tests
{
    public class ScriptsTests
    {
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
