using System.ComponentModel;
using System.Linq;
using LormeVan.BusinesLogic;
using Xunit;

namespace LormeVan.Tests
{
    public class BindingListTests
    {
        public class Row
        {
            public string Name { get; set; }
            public decimal Price { get; set; }
        }

        [Fact]
        public void SortsFiltersAndRemovesTheFilter()
        {
            var list = new TeltaRexBindingList<Row>(new[]
            {
                new Row { Name = "Чай", Price = 50 },
                new Row { Name = "Кофе", Price = 120 },
                new Row { Name = "Сахар", Price = 5 },
            });

            list.ApplySort("Price", ListSortDirection.Descending);
            Assert.Equal(new[] { "Кофе", "Чай", "Сахар" }, list.Select(r => r.Name));

            list.Filter = "[Price] > 10";
            Assert.Equal(new[] { "Кофе", "Чай" }, list.Select(r => r.Name));

            list.RemoveFilter();
            Assert.Equal(3, list.Count);
            Assert.Equal("Кофе", list[0].Name);
        }
    }
}
