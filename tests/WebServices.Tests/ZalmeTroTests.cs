using System.Net;
using System.Net.Http.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalmeTro.Models;

namespace WebServices.Tests
{
    public class ZalmeTroHost : ServiceHost<ZalmeTro.Program, DatabaseContext>
    {
        public ObjectDict Object = new ObjectDict { DocPrefix = "AA", PriceGroupID = 3 };
        public Table Table1 = new Table { DisplayName = "Table 1" };
        public Table Table2 = new Table { DisplayName = "Table 2" };
        public UserDict User = new UserDict { DisplayName = "Anna", PasswordEncrypt = "enc-123" };
        public GoodsDict Dish = new GoodsDict { Status = 1 };
        public GoodsDict Modifier = new GoodsDict { Status = 1 };
        public GoodsDict Archived = new GoodsDict { Status = 0 };

        public ZalmeTroHost() : base("ZalmeTro")
        {
            Seed(db =>
            {
                db.AddRange(Object, Table1, Table2, User, Dish, Modifier, Archived);
                db.Menu.Add(new Menu());
                db.SaveChanges();
                var menu = db.Menu.Single();
                var group = new MenuGroup { MenuID = menu.ID, ParentID = 0, ImageData = new byte[] { 9 } };
                db.MenuGroup.Add(group);
                db.SaveChanges();
                db.MenuGoods.Add(new MenuGoods { GoodID = Dish.ID, MenuGroupID = group.ID });
                db.GoodsProperties.Add(new GoodsProperties { GoodID = Dish.ID, TypeID = 17, Value = "Red" });
                db.GoodsProperties.Add(new GoodsProperties { GoodID = Dish.ID, TypeID = 19, Value = "White" });
                db.GoodsImages.Add(new GoodsImages { GoodID = Dish.ID, ImageData = new byte[] { 5 } });
                db.Prices.Add(new PricesDict { GoodID = Dish.ID, PriceGroupID = 3, Price = 150 });
                db.Prices.Add(new PricesDict { GoodID = Dish.ID, PriceGroupID = 2, Price = 120 });
                db.Prices.Add(new PricesDict { GoodID = Modifier.ID, PriceGroupID = 3, Price = 10 });
                db.GoodsModifiers.Add(new GoodsModifiers { GoodID = Dish.ID, ModifierID = Modifier.ID });
                db.Barcodes.Add(new BarcodesDict { GoodID = Dish.ID, Barcode = "4600000000011" });
                db.Excises.Add(new ExcisesDict { FormB = "FB-1", Status = 1 });
                db.Excises.Add(new ExcisesDict { FormB = "", Status = 1 });
                db.Excises.Add(new ExcisesDict { FormB = "FB-0", Status = 0 });
                db.Quantities.Add(new Quantities { GoodID = Dish.ID, ObjectID = Object.ID, Quantity = 4 });
                db.Quantities.Add(new Quantities { GoodID = Dish.ID, ObjectID = 0, Quantity = 9 });
                db.PricesGroups.Add(new PricesGroupsDict { Name = "Retail" });
            });
        }
    }

    public class ZalmeTroTests : IClassFixture<ZalmeTroHost>
    {
        readonly ZalmeTroHost host;
        readonly HttpClient client;

        public ZalmeTroTests(ZalmeTroHost host)
        {
            this.host = host;
            client = host.Client;
        }

        async Task<T> Get<T>(string url) =>
            JsonConvert.DeserializeObject<T>(await client.GetStringAsync(url))!;

        async Task<HttpResponseMessage> Post(string url, object body) =>
            await client.PostAsync(url, JsonContent.Create(body));

        async Task<T> Post<T>(string url, object body)
        {
            var response = await Post(url, body);
            var answer = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, answer);
            return JsonConvert.DeserializeObject<T>(answer)!;
        }

        // Waiter calls and the print queue

        [Fact]
        public async Task AWaiterCallReachesARegisteredPcOnce()
        {
            await Post("api/registration", "10.0.0.1");
            await Post("api/restaurant/callwaiter", new NotificationModel { TableID = host.Table1.ID });

            var calls = await Post<List<NotificationModel>>("api/restaurant/getcallwaiter", "10.0.0.1");
            var second = await Post("api/restaurant/getcallwaiter", "10.0.0.1");

            Assert.Equal("Table 1", Assert.Single(calls).Table);
            Assert.Equal("", await second.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task BlankPcAddressesAndUnknownTablesAreIgnored()
        {
            await Post("api/registration", " ");
            await Post("api/registration", "10.0.0.2");
            await Post("api/restaurant/callwaiter", new NotificationModel { TableID = 999 });

            var subscribers = await Get<List<string>>("api/restaurant/getallnote?type=1");
            var calls = await Post("api/restaurant/getcallwaiter", "10.0.0.2");

            Assert.DoesNotContain(" ", subscribers);
            Assert.Equal("", await calls.Content.ReadAsStringAsync());
        }

        // Menu

        [Fact]
        public async Task TheMenuCarriesItsGroupsGoodsPricesAndColours()
        {
            var menu = await Get<List<Menu>>($"api/restaurant/allmenu?objectid={host.Object.ID}&isImageGood=true");

            var group = Assert.Single(Assert.Single(menu).Groups);
            var good = Assert.Single(group.ListGoods);
            Assert.Null(group.ImageData);
            Assert.Equal(150, good.PriceOut);
            Assert.Equal("Red", good.Color);
            Assert.Equal("White", good.FontColor);
            Assert.Equal(new byte[] { 5 }, good.ImageData);
        }

        [Fact]
        public async Task AllGoodsBringTheirModifiers()
        {
            var goods = await Get<List<GoodsDict>>($"api/restaurant/allgoods?objectid={host.Object.ID}");
            var modifiers = await Get<List<GoodsModifiers>>("api/restaurant/allmodifiers");

            Assert.Equal(new[] { host.Dish.ID, host.Modifier.ID }, goods.Select(x => x.ID));
            Assert.Equal(new decimal?[] { 150, 10 }, goods.Select(x => x.PriceOut));
            Assert.Equal(host.Modifier.ID, Assert.Single(modifiers).ModifierID);
        }

        [Fact]
        public async Task WithoutAMenuTheMenuAndGoodsAreABadRequest()
        {
            var empty = host.Start("ZalmeTroEmpty").CreateClient();

            var menu = await empty.GetAsync("api/restaurant/allmenu");
            var goods = await empty.GetAsync("api/restaurant/allgoods");

            Assert.Equal(HttpStatusCode.BadRequest, menu.StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, goods.StatusCode);
            Assert.Equal("Меню видимо не создано", await menu.Content.ReadAsStringAsync());
        }

        // Tables and orders

        [Fact]
        public async Task OrderLinesAreStoredPrintedAndShownAtTheTable()
        {
            await Post("api/registration", "10.0.0.3");
            await Post("api/restaurant/getneworder", "10.0.0.3");
            var order = await Post<Orders>("api/restaurant/addorder",
                new Orders { ObjectID = host.Object.ID, TableID = host.Table2.ID, UserID = host.User.ID, Status = 1, CreatedDateTime = DateTime.Now });
            var tables = await Get<List<Table>>($"api/restaurant/allTables/{host.Object.ID}");
            Assert.Equal(OrderStatus.OrderEmpty, tables.Single(x => x.ID == host.Table2.ID).OrdStatus);

            var line = new OrdersDetails
            {
                OrderID = order.ID, GoodID = host.Dish.ID, Quantity = 2, Price = 150,
                Modificators = new List<OrdersDetails> { new OrdersDetails { OrderID = order.ID, GoodID = host.Modifier.ID, Quantity = 1 } },
            };
            await Post("api/restaurant/addorderdetails", new[] { line });
            var print = await Post<List<PrintModel>>("api/restaurant/getneworder", "10.0.0.3");
            var details = await Get<List<OrdersDetails>>($"api/restaurant/ordersdetails?orderID={order.ID}");
            tables = await Get<List<Table>>($"api/restaurant/allTables/{host.Object.ID}");

            var table = tables.Single(x => x.ID == host.Table2.ID);
            Assert.True(table.isOrder);
            Assert.Equal(order.ID, table.OrderID);
            Assert.Equal("Anna", table.UserName);
            Assert.Equal(OrderStatus.OrderNoEmpty, table.OrdStatus);
            Assert.Equal(2, host.Read(db => db.Orders.Single(x => x.ID == order.ID).Status));
            var printed = Assert.Single(Assert.Single(print).PrintItems);
            Assert.Equal((host.Dish.ID, 2m), (printed.GoodID, printed.Quantity));
            var main = Assert.Single(details);
            Assert.Equal(host.Modifier.ID, Assert.Single(main.Modificators).GoodID);
        }

        [Fact]
        public async Task ChangedAndDeletedLinesPrintTheDifference()
        {
            await Post("api/registration", "10.0.0.4");
            var order = await Post<Orders>("api/restaurant/addorder",
                new Orders { ObjectID = host.Object.ID, TableID = host.Table1.ID, Status = 1, CreatedDateTime = DateTime.Now });
            var line = Assert.Single(await Post<List<OrdersDetails>>("api/restaurant/addorderdetails",
                new[] { new OrdersDetails { OrderID = order.ID, GoodID = host.Dish.ID, Quantity = 2 } }));
            await Post("api/restaurant/getneworder", "10.0.0.4");

            line.Quantity = 5;
            await Post("api/restaurant/addorderdetails", new[] { line });
            var changed = await Post<List<PrintModel>>("api/restaurant/getneworder", "10.0.0.4");
            await Post("api/restaurant/deleteorderdetails", line);
            var deleted = await Post<List<PrintModel>>("api/restaurant/getneworder", "10.0.0.4");

            Assert.Equal(3, Assert.Single(Assert.Single(changed).PrintItems).Quantity);
            Assert.Equal(-5, Assert.Single(Assert.Single(deleted).PrintItems).Quantity);
            Assert.False(host.Read(db => db.OrdersDetails.Any(x => x.OrderID == order.ID)));
        }

        [Fact]
        public async Task OrderNumbersGrowPerObjectAndTheShortNumberWrapsAfter99()
        {
            host.Seed(db => db.Orders.Add(new Orders { ObjectID = 77, DocNumber = 7, SecondNumber = 99, CreatedDateTime = DateTime.Now }));

            var first = await Post<Orders>("api/restaurant/addorder", new Orders { ObjectID = 78 });
            var next = await Post<Orders>("api/restaurant/addorder", new Orders { ObjectID = 77 });

            Assert.Equal((1, 1), (first.DocNumber, first.SecondNumber));
            Assert.Equal((8, 1), (next.DocNumber, next.SecondNumber));
        }

        [Fact]
        public async Task AnOrderWithAPrechequeShowsAtItsTable()
        {
            var table = new Table { DisplayName = "Table 3" };
            host.Seed(db => db.Tables.Add(table));
            host.Seed(db => db.Orders.Add(new Orders { ObjectID = host.Object.ID, TableID = table.ID, Status = 6, CreatedDateTime = DateTime.Now }));

            var status = await Get<Table>($"api/restaurant/oneTableStatus?tableID={table.ID}&objectid={host.Object.ID}");

            Assert.True(status.isOrder);
            Assert.Equal(OrderStatus.Precheque, status.OrdStatus);
        }

        [Fact]
        public async Task OrdersAreUpdatedDeletedAndLogged()
        {
            var order = await Post<Orders>("api/restaurant/addorder", new Orders { ObjectID = 80, Status = 1 });

            order.Status = 10;
            await Post("api/restaurant/updateorder", order);
            var updated = await Get<Orders>($"api/restaurant/order?orderID={order.ID}");
            await Post("api/restaurant/deleteorder", order);
            await Post("api/restaurant/addlog", new ApplicationLog { MessageSource = "tablet", Message = "closed", MachineName = "T1", UserRealTime = DateTime.Now });

            Assert.Equal(10, updated.Status);
            Assert.False(host.Read(db => db.Orders.Any(x => x.ID == order.ID)));
            Assert.Equal("closed", host.Read(db => db.ApplicationLog.Single(x => x.MessageSource == "tablet").Message));
        }

        // Scanner terminal: sync

        [Fact]
        public async Task TheTerminalLoadsActiveGoodsExcisesStockAndUsers()
        {
            var all = await Get<AllDataBase>("api/all");

            Assert.Equal("FB-1", Assert.Single(all.ExcisesDict).FormB);
            Assert.DoesNotContain(all.GoodsItems, x => x.ID == host.Archived.ID);
            Assert.All(all.Quantities, x => Assert.NotEqual(0, x.ObjectID));
            Assert.Equal("enc-123", all.UserDict.Single(x => x.ID == host.User.ID).Password);
            Assert.Contains(all.BarcodesDict, x => x.GoodID == host.Dish.ID && x.Barcode == "4600000000011");
            Assert.Equal("Retail", Assert.Single(all.PriceGroups).Name);
        }

        [Fact]
        public async Task AUserIsFoundByTheEncryptedPasswordOnly()
        {
            var user = await Get<UserDict>("api/user/enc-123");
            var unknown = await client.GetAsync("api/user/123");

            Assert.Equal("Anna", user.DisplayName);
            Assert.Equal(HttpStatusCode.InternalServerError, unknown.StatusCode);
        }

        [Fact]
        public async Task ObjectsBarcodesAndSettingsAreServed()
        {
            var objects = await Get<List<ObjectDict>>("api/objects");
            var barcodes = await Get<List<BarcodesDict>>("api/allbarcodes");
            var settings = await client.GetStringAsync("api/checksettings");

            Assert.Contains(objects, x => x.DocPrefix == "AA");
            Assert.Contains(barcodes, x => x.Barcode == "4600000000011");
            Assert.Contains("Initial Catalog=ZalmeTro", settings);
        }

        // Scanner terminal: documents and dictionaries

        [Fact]
        public async Task DocumentsAreNumberedPerTypeAndObjectWithTheObjectsPrefix()
        {
            var lines = new[] { new OperationsMobile { GoodID = host.Dish.ID, Quantity = 2, PriceIn = 10, PriceOut = 15 } };

            await Post($"api/saveoperation?OperationType=1&ObjectId={host.Object.ID}", lines);
            await Post($"api/saveoperation?OperationType=1&ObjectId={host.Object.ID}", lines);
            await Post($"api/saveoperation?OperationType=19&ObjectId={host.Object.ID}", lines);
            await Post("api/saveoperation?OperationType=1&ObjectId=42", lines);

            var saved = host.Read(db => db.Operations.Where(x => x.OperType == 1 || x.OperType == 19).OrderBy(x => x.ID).ToList());
            Assert.Equal(new[] { 1, 2, 1, 1 }, saved.Select(x => x.DocNumber));
            Assert.Equal(new[] { "AA", "AA", "AA", "rer" }, saved.Select(x => x.DocPrefix));
            Assert.Equal(new[] { 1, 1, 0, 1 }, saved.Select(x => x.Sign));
            Assert.Equal(new[] { 20m, 20m, 30m, 20m }, saved.Select(x => x.Total));
        }

        [Fact]
        public async Task AnInventoryWritesOffTheStockAndTakesInTheCount()
        {
            await Post($"api/saveoperation?OperationType=4&ObjectId={host.Object.ID}",
                new[] { new OperationsMobile { GoodID = host.Dish.ID, Quantity = 6, PriceIn = 10 } });

            var saved = host.Read(db => db.Operations.Where(x => x.OperType == 4).OrderBy(x => x.ID).ToList());
            Assert.Equal(new[] { (-1, 4m, 20m), (1, 6m, 20m) }, saved.Select(x => (x.Sign, x.Quantity, x.Total)));
        }

        [Fact]
        public async Task AnEmptyDocumentIsABadRequest()
        {
            var empty = await client.PostAsync("api/saveoperation?OperationType=1&ObjectId=1", new StringContent("", System.Text.Encoding.UTF8, "application/json"));
            var none = await client.PostAsync("api/saveoperation?OperationType=1&ObjectId=1", new StringContent("null", System.Text.Encoding.UTF8, "application/json"));

            Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, none.StatusCode);
        }

        [Fact]
        public async Task GoodsBarcodesAndPricesAreAddedOrUpdated()
        {
            var good = await Post<GoodsDict>("api/savegood", new GoodsDict { Status = 1 });
            good.Status = 2;
            await Post("api/savegood", good);
            await Post("api/savebarcode", new BarcodesDict { GoodID = good.ID, Barcode = "2000000000017" });
            var price = await Post<PricesDict>("api/saveprice", new PricesDict { GoodID = good.ID, PriceGroupID = 2, Price = 50 });
            price.Price = 55;
            await Post("api/saveprice", price);

            Assert.Equal(2, host.Read(db => db.Goods.Single(x => x.ID == good.ID).Status));
            Assert.True(host.Read(db => db.Barcodes.Any(x => x.GoodID == good.ID && x.Barcode == "2000000000017")));
            Assert.Equal(55, host.Read(db => db.Prices.Single(x => x.GoodID == good.ID).Price));
        }

        // Scanner terminal: files

        [Fact]
        public async Task ABarcodeFileNameMayNotLeaveTheWorkFolder()
        {
            var response = await Post("api/collectbarcode?FileName=../../escape", new[] { "4600000000011" });

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal("Недопустимое имя файла", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task WithoutTheCheckFoldersThereAreNoFilesForCheck()
        {
            var response = await client.GetAsync("api/getfilesforcheck");

            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.Equal("Нет доступных файлов.", await response.Content.ReadAsStringAsync());
        }
    }
}
