using System.Net;
using MelsaLor.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WebServices.Tests
{
    public class MelsaLorHost : ServiceHost<MelsaLor.Program, DatabaseContext>
    {
        public MelsaLorHost() : base("MelsaLor")
        {
            Seed(db =>
            {
                var good = new Good
                {
                    Barcode = "4600000000011",
                    GoodsPrices = { new GoodsPrice { Price = 100, PriceGroupID = 2 }, new GoodsPrice { Price = 90, PriceGroupID = 3 } },
                    GoodImage = new GoodImage { AttributeID = 0, ImageData = new byte[] { 1, 2, 3 } },
                    Store = { new Store { ObjectID = 1, Quantity = 5 }, new Store { ObjectID = 2, Quantity = 7 } },
                };
                db.Goods.Add(good);
                db.SaveChanges();
                db.GoodsBarcodes.Add(new GoodBarcode { GoodID = good.ID, Barcode = "2000000000022" });
                db.GoodsBarcodes.Add(new GoodBarcode { GoodID = good.ID + 1, Barcode = "2000000000099" });
            });
        }
    }

    public class MelsaLorTests : IClassFixture<MelsaLorHost>
    {
        readonly HttpClient client;

        public MelsaLorTests(MelsaLorHost host)
        {
            client = host.Client;
        }

        [Fact]
        public async Task GoodByBarcodeComesWithPricesOfTheGroupAndImage()
        {
            var good = JToken.Parse(await client.GetStringAsync("api/Goods/4600000000011/3"));

            Assert.Equal("4600000000011", (string)good["barcode"]!);
            var price = Assert.Single(good["goodsPrices"]!);
            Assert.Equal(90, (double)price["price"]!);
            Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2, 3 }), (string)good["goodImage"]!["imageData"]!);
        }

        [Fact]
        public async Task GoodWithObjectComesWithStockOfThatObject()
        {
            var good = JToken.Parse(await client.GetStringAsync("api/Goods/4600000000011/2/2"));

            Assert.Equal(100, (double)Assert.Single(good["goodsPrices"]!)["price"]!);
            Assert.Equal(7, (double)Assert.Single(good["store"]!)["quantity"]!);
        }

        [Theory]
        [InlineData("api/Goods/2000000000022/2")]
        [InlineData("api/Goods/2000000000022/1/2")]
        public async Task AnAdditionalBarcodeFindsItsGood(string url)
        {
            var good = JToken.Parse(await client.GetStringAsync(url));

            Assert.Equal("4600000000011", (string)good["barcode"]!);
        }

        [Theory]
        [InlineData("api/Goods/0000000000000/2")]
        [InlineData("api/Goods/0000000000000/1/2")]
        [InlineData("api/Goods/2000000000099/2")]
        [InlineData("api/Goods/2000000000099/1/2")]
        public async Task AnUnknownBarcodeOrAMissingGoodIsNotFound(string url)
        {
            var response = await client.GetAsync(url);

            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        }

        [Fact]
        public async Task TestServiceAnswersWhetherTheDatabaseIsReachable()
        {
            Assert.Equal("true", await client.GetStringAsync("api/Goods/TestService/2"));
        }
    }
}
