/*
 * Serves a restaurant point-of-sale HTTP API over an Entity Framework context: it reads menus,
 * tables, orders and reference data, and it writes orders, order lines, stock operations, goods,
 * prices, barcodes and logs. It also relays waiter calls and kitchen print jobs to PCs through
 * in-memory queues. A PC first registers its IP through api/registration. ReceiveNotification and
 * AddOrderForPrint then copy each message into one queue entry per registered IP, and the
 * getcallwaiter and getneworder endpoints hand a PC its entry and remove it. The three static sets
 * are shared by every request and are only touched under lockObject. Separately, the excise-file
 * endpoints read files from two folders and move each one into a BackUp subfolder, so a file is
 * delivered only once.
 */
using ZalmeTro;
using ZalmeTro.Models;
using System.Net.Http;
using System.Text;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.Reflection;

namespace ZalmeTro.Controllers
{
    /// <summary>
    /// Each request gets a new controller instance with its own DatabaseContext from dependency
    /// injection, so only the static fields below outlive a request and are seen by all callers.
    /// </summary>
    [ApiController]
    [Keyless]
    public class OperationsController : Controller
    {
        /// <summary>
        /// Pending waiter calls per PC. The code keeps one entry per PC_IP by looking an entry up
        /// before adding one, and it removes the whole entry when that PC polls.
        /// </summary>
        static HashSet<NotificationsFromPC> notifications = new HashSet<NotificationsFromPC>();
        /// <summary>
        /// Pending print models per PC, kept the same way as the notifications: one entry per
        /// PC_IP, created on the first job and removed when the PC polls getneworder.
        /// </summary>
        static HashSet<OrdersFromPC> ordersforprint = new HashSet<OrdersFromPC>();
        /// <summary>
        /// Registered PC IP strings. Nothing in this class removes an entry, so a registered IP
        /// keeps getting copies of every call and print job until the process restarts.
        /// </summary>
        static HashSet<string> subscribers = new HashSet<string>();
        /// <summary>
        /// Guards all three static sets. HashSet is not thread-safe and requests run concurrently,
        /// so every read or write of those sets must happen inside lock on this object.
        /// </summary>
        static readonly object lockObject = new object();
        /// <summary>
        /// Request-scoped context injected through the constructor, used by every endpoint of this
        /// instance.
        /// </summary>
        DatabaseContext db;
        string dbName;
        /// <summary>
        /// Base data folder built in the constructor. The path variable adds a per-database
        /// subfolder used by the order note endpoint.
        /// </summary>
        string PathDataApp;
        string path;

        /// <summary>
        /// Looks up the table, stores its DisplayName in message.Table and appends the same message
        /// object to every registered PC's queue. An unknown TableID drops the message, and so does
        /// an empty subscriber set. Every exception is caught, so the caller always gets an empty
        /// success response.
        /// </summary>
        [HttpPost("api/restaurant/callwaiter")]
        public async Task ReceiveNotification([FromBody] NotificationModel message)
        {
            try
            {
                // The database lookup runs before the lock is taken, because await is not allowed
                // inside a lock block.
                var tableName = await db.Tables.AsNoTracking().FirstOrDefaultAsync(x => x.ID == message.TableID);

                if (tableName == null)
                    return;

                message.Table = tableName.DisplayName;

                lock (lockObject)
                {
                    foreach (var subscriber in subscribers)
                    {
                        // Example: with subscribers {A, B}, where A already holds one message and
                        // B has no entry, A's list grows to two and B gets a new entry with one
                        // message.
                        var pcNotifications = notifications.FirstOrDefault(x => x.PC_IP == subscriber);
                        if (pcNotifications != null)
                        {
                            pcNotifications.Messages.Add(message);
                        }
                        else
                        {
                            pcNotifications = new NotificationsFromPC { PC_IP = subscriber };
                            pcNotifications.Messages = new List<NotificationModel>();
                            pcNotifications.Messages.Add(message);
                            notifications.Add(pcNotifications);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Hands a polling PC its queued waiter calls and clears them. An IP with nothing queued,
        /// or one that never registered, gets 200 with no body.
        /// </summary>
        [HttpPost("api/restaurant/getcallwaiter")]
        public async Task<IActionResult> GetNotification([FromBody] string pc_ip)
        {
            try
            {
                lock (lockObject)
                {
                    var messageWaiter = notifications.FirstOrDefault(x => x.PC_IP == pc_ip);

                    if (messageWaiter != null)
                    {
                        // The read and the removal happen under the same lock. Otherwise a
                        // concurrent ReceiveNotification could append to the entry after it was
                        // read and before it was removed, and that message would never be
                        // delivered.
                        notifications.RemoveWhere(n => n.PC_IP == pc_ip);
                        return Ok(messageWaiter.Messages);
                    }
                    else
                    {
                        return Ok();
                    }
                }
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Diagnostic view of the shared state. Type 1 returns the subscribers, 2 the notification
        /// queues, 3 the print queues, and any other value an empty 200.
        /// </summary>
        [HttpGet("api/restaurant/getallnote")]
        public async Task<IActionResult> GetNotification([FromQuery] int type)
        {
            try
            {
                lock (lockObject)
                {
                    switch (type)
                    {
                        case 1: { return Ok(subscribers.ToList()); }
                        // ToList copies the set under the lock, so serialization after release
                        // does not enumerate the live set. The entries inside are still the live
                        // objects that other requests may change.
                        case 2: { return Ok(notifications.ToList()); }
                        case 3: { return Ok(ordersforprint.ToList()); }
                        default: { return Ok(); }
                    }
                }

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Drain endpoint for print jobs, the counterpart of getcallwaiter. It returns every
        /// PrintModel queued for the IP and removes the entry in one locked step.
        /// </summary>
        [HttpPost("api/restaurant/getneworder")]
        public async Task<IActionResult> GetPrintData([FromBody] string pc_ip)
        {
            try
            {
                lock (lockObject)
                {
                    var LastOrder = ordersforprint.FirstOrDefault(x => x.PC_IP == pc_ip);

                    if (LastOrder != null)
                    {
                        ordersforprint.RemoveWhere(n => n.PC_IP == pc_ip);
                        return Ok(LastOrder.Messages);
                    }
                    else
                    {
                        return Ok();
                    }
                }
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Adds a PC IP to the subscriber set. Blank input and IPs already present are ignored, and
        /// the caller gets an empty success either way. A PC only receives messages queued after it
        /// registered.
        /// </summary>
        [HttpPost("api/registration")]
        public async Task RegistrationPC([FromBody] string pc_ip)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(pc_ip)) return;
                lock (lockObject)
                {
                    if (!subscribers.Contains(pc_ip))
                    {
                        subscribers.Add(pc_ip);
                    }
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        public OperationsController(DatabaseContext context)
        {
            db = context;
            // The name of the connected database becomes part of the note folder path, so each
            // database reads its own note file.
            dbName = db.Database.GetDbConnection().Database;
            PathDataApp = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\MiDays\LormeVan\";
            // Example: for a database named Cafe, path ends in Serialization\Cafe\ under
            // PathDataApp. The backslash separators assume Windows-style paths.
            path = $@"{PathDataApp}Serialization\{dbName}\";
        }
        /// <summary>
        /// Builds the menu tree: each Menu row gets its top-level groups, and each group gets its
        /// goods with price and the colour properties filled in. All rows are loaded into memory
        /// first, and the tree is then joined in code.
        /// </summary>
        [HttpGet("api/restaurant/allmenu")]
        public async Task<ActionResult> GetAllMenu([FromQuery] int objectid = 0,
            [FromQuery] bool isImageGroup = false, [FromQuery] bool isImageGood = false)
        {
            try
            {
                // GoodIDs of every menu-goods link, duplicates included. This list is the filter
                // for the goods, properties, images and prices below.
                var menuGoodsIDs = await db.MenuGoods.AsNoTracking().Select(menuGoods => menuGoods.GoodID)
                .ToListAsync();

                //Получаем список товаров
                var goodsInMenu = await db.Goods
              .AsNoTracking()
              .Where(goods => menuGoodsIDs.Contains(goods.ID))
              .ToListAsync();

                // Only property rows of TypeID 17 and 19 are loaded. Further down, 17 fills Color
                // and 19 fills FontColor.
                var goodsProp = await db.GoodsProperties
                    .AsNoTracking()
                    .Where(goods => menuGoodsIDs.Contains(goods.GoodID) &&
                    (goods.TypeID == 17 || goods.TypeID == 19))
              .ToListAsync();

                if (isImageGood)
                {
                    // Loaded only on request. When a good has several image rows, the first one in
                    // the list supplies ImageData.
                    var goodsImages = await db.GoodsImages
                  .AsNoTracking()
                  .Where(goods => menuGoodsIDs.Contains(goods.GoodID))
                  .ToListAsync();

                    if (goodsImages != null)
                    {
                        foreach (var good in goodsInMenu)
                        {
                            good.ImageData = goodsImages.FirstOrDefault(x => x.GoodID == good.ID)?.ImageData;
                        }
                    }
                }



                var menu = await db.Menu
                            .AsNoTracking()
                            .ToListAsync();

                // Only groups with ParentID 0 and a non-zero MenuID are loaded, so nested groups
                // never appear in the result.
                var menugroup = await db.MenuGroup
                                  .AsNoTracking()
                                  .Where(x => x.MenuID != 0 && x.ParentID == 0)
                              .ToListAsync();

                // Group images are cleared unless the caller asks for them, which keeps the
                // response smaller.
                if (!isImageGroup)
                {
                    foreach (var item in menugroup)
                    {
                        item.ImageData = null;
                    }
                }

                var menuGoodOrGroup = await db.MenuGoods.AsNoTracking().ToListAsync();

                // Price group 2 is used when no object is given. Otherwise the object's
                // PriceGroupID is used. An unknown objectid leaves FirstOrDefault null, so reading
                // PriceGroupID throws and the request ends in the catch with BadRequest.
                int priceGroupId = 2;
                if (objectid != 0)
                {
                    var objects = await db.Objects.AsNoTracking().Where(x => x.ID == objectid).ToListAsync();
                    if (objects != null) { priceGroupId = objects.FirstOrDefault().PriceGroupID; }
                }

                var prices = await db.Prices.AsNoTracking().Where(x => x.PriceGroupID == priceGroupId && menuGoodsIDs.Contains(x.GoodID)).ToListAsync();

                // Checked after all queries: an empty Menu table or no top-level groups returns
                // 400 with a text message instead of an empty tree.
                if (menu == null || !menu.Any() || menugroup == null || !menugroup.Any())
                {
                    return BadRequest("Меню видимо не создано");
                }

                foreach (var item in menu)
                {
                    item.Groups = menugroup.Where(x => x.MenuID == item.ID).ToList();

                    foreach (var groupItem in item.Groups.Where(x => x.MenuID == item.ID).ToList())
                    {
                        // Example: if the links for group 5 hold GoodIDs 10 and 12, the group's
                        // ListGoods becomes those two goods from goodsInMenu.
                        List<int> groupGoodIds = menuGoodOrGroup.Where(menuGoods => menuGoods.MenuGroupID == groupItem.ID).Select(menuGoods => menuGoods.GoodID).ToList();

                        groupItem.ListGoods = goodsInMenu.Where(goods => groupGoodIds.Contains(goods.ID)).ToList();

                        foreach (var good in groupItem.ListGoods)
                        {
                            // The first price row for the good wins. A good without a price in the
                            // chosen group gets 0, unlike GetAllGoods, where it stays null.
                            good.PriceOut = prices.FirstOrDefault(x => x.GoodID == good.ID)?.Price;
                            if (good.PriceOut == null) { good.PriceOut = 0; }
                            good.Color = goodsProp.FirstOrDefault(x => x.GoodID == good.ID && x.TypeID == 17)?.Value;
                            good.FontColor = goodsProp.FirstOrDefault(x => x.GoodID == good.ID && x.TypeID == 19)?.Value;
                        }
                    }

                }
                return new ObjectResult(menu);

            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                // The exception object itself is serialized into the 400 response.
                return BadRequest(ex);
            }
        }

        /// <summary>
        /// Returns a flat list of every menu good, followed by every good linked as a modifier of a
        /// menu good, each with PriceOut from the chosen price group. A good that is both on the
        /// menu and a modifier is added twice.
        /// </summary>
        [HttpGet("api/restaurant/allgoods")]
        public async Task<ActionResult> GetAllGoods([FromQuery] int objectid = 0)
        {
            try
            {
                var menuGoodsIDs = await db.MenuGoods.AsNoTracking().Select(menuGoods => menuGoods.GoodID)
                .ToListAsync();
                var goodsInMenu = await db.Goods
              .AsNoTracking()
              .Where(goods => menuGoodsIDs.Contains(goods.ID))
              .ToListAsync();

                // An empty menu-goods table, or links that match no goods, returns 400 before any
                // price lookup.
                if (menuGoodsIDs == null || !menuGoodsIDs.Any() || goodsInMenu == null || !goodsInMenu.Any())
                {
                    return BadRequest("Меню видимо не создано");
                }

                // Same price-group choice as GetAllMenu: group 2 by default, otherwise the
                // object's PriceGroupID.
                int priceGroupId = 2;
                if (objectid != 0)
                {
                    var objects = await db.Objects.AsNoTracking().Where(x => x.ID == objectid).ToListAsync();
                    if (objects != null) { priceGroupId = objects.FirstOrDefault().PriceGroupID; }
                }
                var prices = await db.Prices.AsNoTracking().Where(x => x.PriceGroupID == priceGroupId && menuGoodsIDs.Contains(x.GoodID)).ToListAsync();
                List<GoodsDict> ListGoods = new List<GoodsDict>();
                foreach (var good in goodsInMenu)
                {
                    // A good with no price row in the group keeps PriceOut null here.
                    good.PriceOut = prices.FirstOrDefault(x => x.GoodID == good.ID)?.Price;
                    ListGoods.Add(good);
                }

                var modifiersId = await db.GoodsModifiers.AsNoTracking().Where(x => menuGoodsIDs.Contains(x.GoodID)).Select(x => x.ModifierID).ToListAsync();
                var goodsInMod = await db.Goods
              .AsNoTracking()
              .Where(goods => modifiersId.Contains(goods.ID))
              .ToListAsync();

                // The prices variable is reloaded for the modifier goods, so the loop below reads
                // only modifier prices.
                prices = await db.Prices.AsNoTracking().Where(x => x.PriceGroupID == priceGroupId && modifiersId.Contains(x.GoodID)).ToListAsync();

                foreach (var good in goodsInMod)
                {
                    good.PriceOut = prices.FirstOrDefault(x => x.GoodID == good.ID)?.Price;
                    ListGoods.Add(good);
                }

                return new ObjectResult(ListGoods);

            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex);
            }
        }

        /// <summary>
        /// Returns the raw GoodsModifiers link rows for goods that appear in any menu, without
        /// joining in goods or prices.
        /// </summary>
        [HttpGet("api/restaurant/allmodifiers")]
        public async Task<ActionResult> GetAllallmodifiers([FromQuery] int objectid = 0)
        {
            try
            {
                var menuGoodsIDs = await db.MenuGoods.AsNoTracking()
                    .Select(menuGoods => menuGoods.GoodID)
                    .ToListAsync();
                var goodsInMenu = await db.GoodsModifiers
              .AsNoTracking().Where(x => menuGoodsIDs.Contains(x.GoodID))
              .ToListAsync();

                return new ObjectResult(goodsInMenu);

            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex);
            }
        }


        /// <summary>
        /// Returns every table and marks those that have an order of the given object in one of the
        /// listed statuses. Each marked table gets the order ID, the waiter name and an OrdStatus.
        /// </summary>
        [HttpGet("api/restaurant/allTables/{objectid}")]
        public async Task<ActionResult<Table>> GetAllTables(int objectid)
        {
            try
            {
                List<Table> tables = await db.Tables.ToListAsync();
                var date = DateTime.Now;
                // Newest first, so FirstOrDefault per table below picks the most recently created
                // matching order.
                var orders = await db.Orders.AsNoTracking().Where(x => (x.Status == 1 || x.Status == 11 || x.Status == 12 || x.Status == 13 || x.Status == 10 || x.Status == 6 || x.Status == 2 || x.Status == 8) && x.ObjectID == objectid).OrderByDescending(x => x.CreatedDateTime).ToListAsync();
                var users = await db.Users.AsNoTracking().ToListAsync();

                // All detail rows of every order are loaded. They are only used to test whether
                // the chosen order has any lines.
                List<OrdersDetails> listDetatils = await db.OrdersDetails.AsNoTracking().ToListAsync();

                if (tables == null)
                {
                    return NotFound();
                }

                foreach (var table in tables)
                {
                    var ord = orders.FirstOrDefault(x => x.TableID == table.ID && x.ObjectID == objectid);
                    if (ord != null)
                    {
                        // Tables without a matching order keep the values they were loaded with.
                        table.OrderID = ord.ID;
                        table.isOrder = true;
                        var user = users.FirstOrDefault(x => x.ID == ord.UserID);
                        table.UserName = user == null ? string.Empty : user.DisplayName;
                        // Status 6 maps to Precheque. Any other listed status maps to OrderNoEmpty
                        // when the order has at least one detail row, and to OrderEmpty otherwise.
                        if (ord.Status == 6)
                        {
                            table.OrdStatus = OrderStatus.Precheque;
                        }
                        else
                        {
                            if (listDetatils.Any(x => x.OrderID == ord.ID))
                                table.OrdStatus = OrderStatus.OrderNoEmpty;
                            else
                                table.OrdStatus = OrderStatus.OrderEmpty;
                        }
                    }
                }


                return new ObjectResult(tables);

            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex);
            }
        }

        /// <summary>
        /// Returns an order's lines as a two-level tree. Rows with ReferenceID 0 are main lines,
        /// and rows whose ReferenceID equals a main line's ID go into that line's Modificators.
        /// Deeper nesting is not attached.
        /// </summary>
        [HttpGet("api/restaurant/ordersdetails")]
        public async Task<ActionResult<OrdersDetails>> GetOrdersDetails([FromQuery] int orderID)
        {
            var allDetails = db.OrdersDetails.AsNoTracking().Where(x => x.OrderID == orderID).ToList();

            // A deferred query over the in-memory list. Enumerating it again for serialization
            // yields the same objects, so the Modificators set in the loop are kept.
            var mainItems = allDetails.Where(x => x.ReferenceID == 0);

            foreach (var item in mainItems)
            {
                var modifications = allDetails.Where(x => x.ReferenceID == item.ID);

                if (modifications != null && modifications.Any())
                {
                    item.Modificators = modifications.ToList();
                }
            }

            return new ObjectResult(mainItems);
        }

        /// <summary>
        /// Запрос на получение всех записей о наличии примечаний к позициям заказа классификатора "Заказы"
        /// </summary>
        /// <returns>Возвращает список всех записей о наличии примечаний к позициям заказа</returns>
        [HttpGet("api/restaurant/ordersnote/positions")]
        public async Task<ActionResult> GetOrdersPositionsNotes()
        {
            // The note file sits in the per-database folder built in the constructor. A missing
            // folder or file returns an empty list rather than an error.
            var noteFilePath = path + "FNote.json";
            List<string> noteListFileContent = new List<string>();

            //Проверка на существование файла
            bool directoryExists = Directory.Exists(path);
            if (!directoryExists)
            {
                return new ObjectResult(noteListFileContent);
            }

            bool fileExists = System.IO.File.Exists(noteFilePath);
            if (!fileExists)
            {
                return new ObjectResult(noteListFileContent);
            }


            try
            {


                var noteFileContent = System.IO.File.ReadAllText(noteFilePath);
                // Parsed dynamically, so only the FormNote.ListNotes path is assumed and the rest
                // of the file is ignored.
                var data = JsonConvert.DeserializeObject<dynamic>(noteFileContent);

                // A file without FormNote or ListNotes also yields an empty list.
                if (data == null || data.FormNote == null || data.FormNote.ListNotes == null)
                {
                    return new ObjectResult(noteListFileContent);
                }

                return new ObjectResult(data.FormNote.ListNotes);
            }
            catch (Exception ex)
            {

                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex);
            }
        }

        [HttpGet("api/restaurant/order")]
        public async Task<ActionResult<Orders>> GetOrder([FromQuery] int orderID)
        {
            // An unknown ID gives a null order rather than a 404.
            var order = await db.Orders.AsNoTracking().FirstOrDefaultAsync(x => x.ID == orderID);
          
            return new ObjectResult(order);
        }

        /// <summary>
        /// Numbers and inserts a new order. DocNumber is one past the highest DocNumber of the same
        /// ObjectID. SecondNumber follows the most recently created order of that object and wraps
        /// from 99 back to 1.
        /// </summary>
        [HttpPost("api/restaurant/addorder")]
        public async Task<ActionResult> AddOrder([FromBody] Orders order)
        {
            try
            {
                // An unexecuted query: Any, Max and the ordering below each run as a separate
                // database query.
                var existOrders = db.Orders.AsNoTracking().Where(x => x.ObjectID == order.ObjectID);
                if (existOrders == null || !existOrders.Any())
                {
                    // The first order of an object starts both numbers at 1.
                    order.DocNumber = 1;
                    order.SecondNumber = 1;
                }
                else
                {
                    order.DocNumber = existOrders.Max(x => x.DocNumber) + 1;
                    var lastOrder = existOrders.OrderByDescending(order => order.CreatedDateTime).FirstOrDefault();
                    var d = lastOrder.SecondNumber;
                    // Example: a last SecondNumber of 42 gives 43, and 99 gives 1.
                    if (d >= 99)
                    {
                        order.SecondNumber = 1;
                    }
                    else
                    {
                        order.SecondNumber = d + 1;
                    }
                }

                db.Orders.Add(order);
                await db.SaveChangesAsync();

                return new ObjectResult(order);
            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;

                // On failure the innermost exception message is written to lgg.txt in a fixed
                // folder, replacing the previous content, and the outer message goes back as 400.
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TeltaRex\\LormeVan\\Services\\MultiService\\";

                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                if (!System.IO.File.Exists(folder + "lgg.txt"))
                {
                    System.IO.File.Create(folder + "lgg.txt").Dispose();
                }

                System.IO.File.WriteAllText(folder + "lgg.txt", ex.InnerException?.Message ?? ex.Message);

                return BadRequest(ex.Message);
            }
        }


        /// <summary>
        /// Update attaches the posted order and marks every property modified, so all columns are
        /// overwritten with the posted values. An ID that matches no row makes SaveChangesAsync
        /// throw a concurrency exception, which returns 400.
        /// </summary>
        [HttpPost("api/restaurant/updateorder")]
        public async Task<ActionResult> UpdateOrder([FromBody] Orders order)
        {
            try
            {
                var cached = db.Orders.AsNoTracking().Where(x => x.ID == order.ID);
                db.Orders.Update(order);
                await db.SaveChangesAsync();

                return new ObjectResult(order);
            }
            catch (Exception e)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(e);
            }
        }

        /// <summary>
        /// Remove attaches the posted entity and deletes by its key, so only the ID has to be
        /// correct. On failure the inner exception, which may be null, is returned as 400.
        /// </summary>
        [HttpPost("api/restaurant/deleteorder")]
        public async Task<ActionResult> DeleteOrder([FromBody] Orders order)
        {
            try
            {
                db.Orders.Remove(order);
                await db.SaveChangesAsync();

                return new ObjectResult(order);
            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex.InnerException);
            }
        }

        /// <summary>
        /// Saves a batch of order lines and queues a kitchen print job holding only what changed.
        /// All lines are expected to belong to the order of the first line. An empty list makes
        /// FirstOrDefault null, throws, and returns 400.
        /// </summary>
        [HttpPost("api/restaurant/addorderdetails")]
        public async Task<ActionResult> AddOrdersDetails([FromBody] List<OrdersDetails> ordersDetatils)
        {
            try
            {
                var printModel = new PrintModel();

                // Order header fields are copied into the print model so the printing PC can
                // identify the order and table.
                var order = db.Orders.AsNoTracking().FirstOrDefaultAsync(x => x.ID == ordersDetatils.FirstOrDefault().OrderID).Result;
                printModel.OrderID = order.ID;
                printModel.PartnerID = order.PartnerID;
                printModel.CreatedUserID = order.UserID;
                printModel.ObjectID = order.ObjectID;
                printModel.TableID = order.TableID;
                printModel.DocNumber = order.DocNumber;
                printModel.SecondDocNumber = order.SecondNumber;
                printModel.PrintItems = new List<PrintItem>();

                // Lines with a non-zero ID that exist in the database are updated. All others are
                // inserted.
                foreach (var item in ordersDetatils)
                {
                    // Id == 0 - новая строка, != 0 - изменение
                    if (item.ID != 0)
                    {
                        if (db.OrdersDetails.AsNoTracking().Any(x => x.ID == item.ID))
                        {
                            var details = db.OrdersDetails.AsNoTracking().FirstOrDefault(x => x.ID == item.ID);
                            // Only a quantity change is printed, as a delta. Example: stored 2 and
                            // posted 5 prints +3, and stored 2 and posted 1 prints -1.
                            if (details.Quantity != item.Quantity)
                            {
                                var printItem = new PrintItem()
                                {
                                    ID = details.ID,
                                    GoodID = details.GoodID,
                                    AttributeID = details.AttributeID,
                                    Quantity = item.Quantity - details.Quantity,
                                    PriceOut = item.Price,
                                    Note = item.Note
                                };
                                printModel.PrintItems.Add(printItem);
                            }

                            // Replaces the whole stored row. The continue skips modifier handling,
                            // so the Modificators of an existing line are not saved here.
                            db.OrdersDetails.Update(item);
                            continue;
                        }
                    }

                    {
                        db.OrdersDetails.Add(item);
                        // Saved per line so the database-generated ID is set on item before it
                        // goes into the print item and becomes the modifiers' ReferenceID.
                        await db.SaveChangesAsync();
                    }

                    var newPrintItem = new PrintItem()
                    {
                        ID = item.ID,
                        GoodID = item.GoodID,
                        AttributeID = item.AttributeID,
                        Quantity = item.Quantity,
                        PriceOut = item.Price,
                        Note = item.Note
                    };
                    printModel.PrintItems.Add(newPrintItem);


                    if (item.Modificators != null)
                    {
                        foreach (var m in item.Modificators)
                        {
                            // Binds the modifier to the newly saved parent line. Modifiers are
                            // stored by the SaveChangesAsync after the loop and are not printed
                            // separately.
                            m.ReferenceID = item.ID; //привязываем модификатор к строке строке-ссылке
                            db.OrdersDetails.Add(m);
                        }
                    }
                }

                // Commits the updates and the modifier inserts queued in the loop.
                await db.SaveChangesAsync();
                int orderId = ordersDetatils.FirstOrDefault().OrderID;
                Orders? orderStatus = await db.Orders.AsNoTracking().FirstOrDefaultAsync(o => o.ID == orderId);
                // After any detail post the order's Status is set to 2, whatever status it had
                // before.
                orderStatus.Status = 2;
                db.Orders.Update(orderStatus);
               
                await db.SaveChangesAsync();


                // A batch where no quantity changed and no line was new queues nothing.
                if (printModel.PrintItems.Any())
                {
                    AddOrderForPrint(printModel);
                }

                // The posted list is returned, and its new lines now carry their database IDs.
                return new ObjectResult(ordersDetatils);
            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Queues the print model for every subscribed PC, under the lock that guards the shared sets.
        /// </summary>
        private static void AddOrderForPrint(PrintModel printModel)
        {
            // The same PrintModel instance is placed in every subscriber's queue. With no
            // subscribers the job is dropped.
            lock (lockObject)
            {
                foreach (var subscriber in subscribers)
                {
                    // Example: with subscribers {A, B} and only A holding an entry, A's list gains
                    // the model and B gets a new entry with it.
                    var ord = ordersforprint.FirstOrDefault(x => x.PC_IP == subscriber);
                    if (ord != null)
                    {
                        ord.Messages.Add(printModel);
                    }
                    else
                    {
                        ord = new OrdersFromPC { PC_IP = subscriber };
                        ord.Messages = new List<PrintModel>();
                        ord.Messages.Add(printModel);
                        ordersforprint.Add(ord);
                    }
                }
            }
        }

        private async Task ReceivePrint(PrintModel message)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.Timeout = TimeSpan.FromSeconds(10);
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(message);
                var scanCollectionContent = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Deletes one order line and queues a print job with that line's quantity negated, so the
        /// printing PC sees the removal. Example: a line of 3 prints -3.
        /// </summary>
        [HttpPost("api/restaurant/deleteorderdetails")]
        public async Task<ActionResult> DeleteOrdersDetails([FromBody] OrdersDetails order)
        {
            try
            {
                var printModel = new PrintModel();
                // The order is read before the delete so the print header can be built. An unknown
                // OrderID throws and returns 400 with the inner exception.
                var orderStatus = db.Orders.AsNoTracking().FirstOrDefaultAsync(x => x.ID == order.OrderID).Result;
                printModel.OrderID = orderStatus.ID;
                printModel.PartnerID = orderStatus.PartnerID;
                printModel.CreatedUserID = orderStatus.UserID;
                printModel.ObjectID = orderStatus.ObjectID;
                printModel.TableID = orderStatus.TableID;
                printModel.OrderID = orderStatus.DocNumber;
                printModel.DocNumber = orderStatus.DocNumber;
                printModel.SecondDocNumber = orderStatus.SecondNumber;
                printModel.PrintItems = new List<PrintItem>();

                // Deletes by key. Rows whose ReferenceID points to this line are not touched here.
                db.OrdersDetails.Remove(order);
                await db.SaveChangesAsync();

                var printItem = new PrintItem()
                {
                    ID = order.ID,
                    GoodID = order.GoodID,
                    AttributeID = order.AttributeID,
                    Quantity = -order.Quantity,
                    PriceOut = order.Price,
                    Note = order.Note
                };

                printModel.PrintItems.Add(printItem);


                if (printModel.PrintItems.Any())
                {
                    AddOrderForPrint(printModel);
                }
                return new ObjectResult(order);

            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex.InnerException);
            }
        }

        /// <summary>
        /// Returns one table with its order state. With orderID 0 it picks the newest order in the
        /// listed statuses for the table and object. Otherwise it picks that exact order, and only
        /// if it still has one of those statuses.
        /// </summary>
        [HttpGet("api/restaurant/oneTableStatus")]
        public async Task<ActionResult<Table>> GetStatusTables([FromQuery] int tableID,
            [FromQuery] int objectid, [FromQuery] int orderID)
        {
            try
            {
                Orders order;
                if (orderID == 0)
                {
                    order = await db.Orders.AsNoTracking().OrderByDescending(x => x.CreatedDateTime).FirstOrDefaultAsync(x => (x.Status == 1 || x.Status == 11 || x.Status == 12 || x.Status == 13 || x.Status == 10 || x.Status == 6 || x.Status == 2 || x.Status == 8) && x.TableID == tableID && x.ObjectID == objectid);

                }
                else
                {
                    order = await db.Orders.AsNoTracking().FirstOrDefaultAsync(x => (x.Status == 1 || x.Status == 11 || x.Status == 12 || x.Status == 13 || x.Status == 10 || x.Status == 6 || x.Status == 2 || x.Status == 8) && x.TableID == tableID && x.ObjectID == objectid && x.ID == orderID);

                }

                var table = await db.Tables.FirstOrDefaultAsync(x => x.ID == tableID);

                // With no matching order, or no table, the table is returned as loaded, possibly
                // null, without order fields.
                if (order == null)
                {
                    return new ObjectResult(table);
                }

                if (table == null)
                {
                    return new ObjectResult(table);
                }

                List<OrdersDetails> listDetatils = await db.OrdersDetails.AsNoTracking().ToListAsync();

                // The default is overwritten below and uses the same rule as GetAllTables: status
                // 6 is Precheque, and otherwise the order is classed by whether any detail rows
                // exist.
                table.OrdStatus = OrderStatus.OrderEmpty;
                table.OrderID = order.ID;
                table.isOrder = true;

                if (order.Status == 6)
                {
                    table.OrdStatus = OrderStatus.Precheque;
                }
                else
                {
                    if (listDetatils.Any(x => x.OrderID == order.ID))
                        table.OrdStatus = OrderStatus.OrderNoEmpty;
                    else
                        table.OrdStatus = OrderStatus.OrderEmpty;
                }

                return new ObjectResult(table);

            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex);
            }
        }

        /// <summary>
        /// Inserts one application log row and returns it with its generated key.
        /// </summary>
        [HttpPost("api/restaurant/addlog")]
        public async Task<ActionResult> AddLog([FromBody] ApplicationLog log)
        {
            try
            {
                db.ApplicationLog.Add(log);
                await db.SaveChangesAsync();

                return new ObjectResult(log);
            }
            catch (Exception ex)
            {

                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex);
            }
        }

        /// <summary>
        /// Writes a batch of stock operation rows that all share one document number and prefix.
        /// The whole batch is committed by a single SaveChangesAsync, so either all rows are stored
        /// or none are.
        /// </summary>
        [HttpPost("api/saveoperation")]
        public async Task<ActionResult> SaveOperations([FromQuery] SomeModel model, [FromBody] List<OperationsMobile> listop)
        {
            try
            {
                if (listop == null)
                {
                    return BadRequest($"listop == null");
                }

                //определяем номер накладной
                int i = db.Operations.Where(x => x.OperType == model.OperationType && x.ObjectID == model.ObjectId).Any() ? db.Operations.Where(x => x.OperType == model.OperationType && x.ObjectID == model.ObjectId).Max(x => x.DocNumber) + 1 : 1;
                // The object's DocPrefix is used, or the fixed string "rer" when the object ID is
                // unknown.
                string prefix = db.Objects.FirstOrDefault(x => x.ID == model.ObjectId) == null ? "rer" : db.Objects.FirstOrDefault(x => x.ID == model.ObjectId).DocPrefix;

                // For type 4, each posted line becomes two rows: a Sign -1 row holding the current
                // stock quantity and a Sign 1 row holding the posted quantity.
                if (model.OperationType == 4)
                {
                    foreach (var opm in listop)
                    {

                        OperationsDict MinusOperation = new OperationsDict(opm, model);
                        MinusOperation.DocNumber = i;
                        MinusOperation.DocPrefix = prefix;
                        MinusOperation.Sign = -1;
                        Quantities? qw = db.Quantities.FirstOrDefault(x => x.GoodID == opm.GoodID && x.ObjectID == model.ObjectId);
                        // A good with no stock row counts as quantity 0.
                        MinusOperation.Quantity = qw is null ? 0 : qw.Quantity;
                        // Both rows carry the same Total. Example: stock 7, posted 10, PriceIn 50
                        // gives (-7 + 10) * 50 = 150.
                        decimal PlusValue = (MinusOperation.Quantity * -1 + opm.Quantity)*opm.PriceIn;

                        MinusOperation.Total = PlusValue;
                        db.Operations.Add(MinusOperation);


                        OperationsDict op = new OperationsDict(opm, model);

                        op.DocNumber = i;
                        op.DocPrefix = prefix;
                        op.Sign = 1;
                        op.Quantity = opm.Quantity;
                        op.Total = PlusValue;
                               
                        db.Operations.Add(op);
                    }
                }
                else
                {
                    foreach (var operation in listop)
                    {
                        OperationsDict op = new OperationsDict(operation, model);

                        op.DocNumber = i;
                        op.DocPrefix = prefix;
                        // Sign is 1 for type 1 and 0 for every other type handled here.
                        op.Sign = model.OperationType == 1 ? 1 : 0;
                        op.Quantity = operation.Quantity;
                        // Type 19 values the line at PriceOut, and all other types at PriceIn.
                        // Example: quantity 3 at PriceIn 20 gives Total 60.
                        op.Total = model.OperationType == 19 ? operation.Quantity * operation.PriceOut : operation.Quantity * operation.PriceIn;
                        db.Operations.Add(op);

                    }
                }


                await db.SaveChangesAsync();

                return new ObjectResult(listop);
            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex.Message);
            }
        }
        //Операции с номенклатурой
        [HttpPost("api/savegood")]
        public async Task<ActionResult> SaveGood([FromBody] GoodsDict good)
        {
            try
            {
                // Updates when the ID is positive and already exists. Otherwise it inserts, so a
                // positive but unknown ID is inserted with that ID.
                if (good.ID > 0)
                {
                    if (db.Goods.AsNoTracking().Any(x => x.ID == good.ID))
                    {
                        db.Goods.Update(good);
                    }
                    else
                    {
                        db.Goods.Add(good);
                    }
                }
                else
                {
                    db.Goods.Add(good);
                }

                await db.SaveChangesAsync();

                return new ObjectResult(good);
            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex.Message);
            }
        }

        [HttpPost("api/savebarcode")]
        public async Task<ActionResult> SaveBarcode([FromBody] BarcodesDict brcd)
        {
            try
            {
                // Always inserts. Posting the same barcode twice stores two rows unless the
                // database rejects it.
                db.Barcodes.Add(brcd);

                await db.SaveChangesAsync();

                return new ObjectResult(brcd);
            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex.Message);
            }
        }

        [HttpPost("api/saveprice")]
        public async Task<ActionResult> SavePrice([FromBody] PricesDict price)
        {
            try
            {
                // Upsert by ID: an existing ID is overwritten in full, and any other ID is
                // inserted. Errors return both the message and the inner exception text.
                if (db.Prices.AsNoTracking().Any(x => x.ID == price.ID))
                {
                    db.Prices.Update(price);
                }
                else
                {
                    db.Prices.Add(price);
                }

                await db.SaveChangesAsync();

                return new ObjectResult(price);

            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest($"{ex.Message} {ex.InnerException}");
            }
        }

        [HttpPost("api/collectbarcode")]
        public async Task<ActionResult> CollectBarcode([FromQuery] string FileName, [FromBody] List<string> listBarcodes)
        {
            try
            {
                // Сохраняет коллекцию шк в файле
                // в параметре FileName передается, в последствии, имя
                // сохраняемого файла. Если пусто, генерит имя с датой - Чтоб уникальное во времени было.

                string pathWorkFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + $"\\TeltaRex\\LormeVan\\uScan\\";
                // Timestamped to the second, so two calls in the same second with the same
                // FileName write to one file, and the later call replaces the earlier content.
                string nameFile = $"{pathWorkFolder}" + $"BarcodeCollection_" + $"{DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss")}" + ".txt";

                if (!string.IsNullOrWhiteSpace(FileName))
                {
                    nameFile = $"{pathWorkFolder}" + $"{FileName}_" + $"{DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss")}" + ".txt";
                }

                // GetFullPath resolves segments such as "..", so a FileName that would land
                // outside the work folder is rejected with 400 before anything is written.
                string fullWorkFolder = Path.GetFullPath(pathWorkFolder);
                nameFile = Path.GetFullPath(nameFile);
                if (!nameFile.StartsWith(fullWorkFolder, StringComparison.OrdinalIgnoreCase))
                {
                    return BadRequest("Недопустимое имя файла");
                }

                // The folder is created only after the name check, so a rejected request leaves
                // the disk unchanged.
                if (!Directory.Exists(pathWorkFolder))
                    Directory.CreateDirectory(pathWorkFolder);


                System.IO.File.WriteAllLines(nameFile, listBarcodes);

                return new OkResult();

            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex.Message + " " + ex.InnerException);
            }
        }

        /// <summary>
        /// Returns the check lines from both excise folders. Reading moves each delivered file into
        /// BackUp, so a second call returns only files that arrived since. If neither folder
        /// exists, the response is 404.
        /// </summary>
        [HttpGet("api/getfilesforcheck")]
        public async Task<ActionResult> GetFilesForCheck()
        {
            try
            {
                // возвращает содержимое файлов uScan,
                // необходимых для контроля обмена с маркировочными систеиами (ЭДО ЕГАИС)

                string pathExciseFilesEdo = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + $"\\TeltaRex\\LormeVan\\uScan\\FileEdo";

                string pathExciseFilesEgais = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + $"\\TeltaRex\\LormeVan\\uScan\\FileEgais";

                // если не одной директории для загрузки файлов не существует - возвращаем ордер не найден
                if (!Directory.Exists(pathExciseFilesEdo) && !Directory.Exists(pathExciseFilesEgais))
                {
                    // When only one folder exists, the other is skipped inside ReadFiles.
                    return NotFound("Нет доступных файлов.");
                }

                var filesData = new List<FilesCollection>();


                // если существует директория для загрузки файлов "Эдо"
                ReadFiles(pathExciseFilesEdo, filesData);


                // если существует директория для загрузки файлов "Егаис"
                ReadFiles(pathExciseFilesEgais, filesData);

                return Ok(filesData);
            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(CurrentMethod + "\n" + ex.Message + " " + ex.InnerException);
            }
        }

        /// <summary>
        /// Appends one FilesCollection per readable file in the folder and moves that file into
        /// BackUp. Only top-level files are listed, so files already in BackUp are not read again.
        /// </summary>
        private void ReadFiles(string directory, List<FilesCollection> filesData)
        {
            if (!Directory.Exists(directory))
                return;

            string backupFolder = Path.Combine(directory, "BackUp");

            if (!Directory.Exists(backupFolder))
                Directory.CreateDirectory(backupFolder);

            var files = Directory.GetFiles(directory);

            foreach (string filePath in files)
            {
                string fileName = Path.GetFileName(filePath);
                var lines = TryReadFileCheckLines(filePath);
                // Files that yield no lines stay where they are and are read again on every call.
                if (lines != null && lines.Count > 0)
                {
                    filesData.Add(new FilesCollection
                    {
                        FullName = fileName,
                        Content = lines
                    });

                    string backupPath = Path.Combine(backupFolder, fileName);
                    // File.Move throws when BackUp already holds a file of that name. The whole
                    // request then fails in the caller's catch, and the files moved before it stay
                    // moved.
                    System.IO.File.Move(filePath, backupPath);
                }
            }
        }

        /// <summary>
        /// Turns one file into check lines. JSON files are read as a FileCheckDocument, and any
        /// other file is read as one excise code per non-blank line with an empty name.
        /// </summary>
        private static List<FileCheckLine>? TryReadFileCheckLines(string filePath)
        {
            string extension = Path.GetExtension(filePath);

            if (string.Equals(extension, ".json", StringComparison.OrdinalIgnoreCase))
            {
                var jsonContent = System.IO.File.ReadAllText(filePath)!;
                var response = JsonConvert.DeserializeObject<FileCheckDocument>(jsonContent);
                // A JSON file without a Content list returns null, so ReadFiles leaves the file in
                // place. Malformed JSON throws to the caller.
                if (response?.Content is null)
                    return null;

                // Items with a null entry or a blank Excise are dropped. Name and Excise are
                // trimmed, and a missing name becomes an empty string.
                return response.Content
                    .Where(x => x is not null && !string.IsNullOrWhiteSpace(x.Excise))
                    .Select(x => new FileCheckLine
                    {
                        Name = x.Name?.Trim() ?? string.Empty,
                        Excise = x.Excise.Trim()
                    })
                    .ToList();
            }
            else
            {
                var lines = System.IO.File.ReadAllLines(filePath);
                return lines?
                    .Where(line => !string.IsNullOrWhiteSpace(line))
                    .Select(line => new FileCheckLine { Name = string.Empty, Excise = line.Trim() })
                    .ToList();
            }
        }

        /// <summary>
        /// Builds a bulk snapshot in one response: barcodes, excises with non-zero Status and
        /// non-blank FormB, attributes, goods with non-zero Status, price groups, prices, objects,
        /// quantities with non-zero ObjectID and users. It also attaches the pending excise check
        /// files.
        /// </summary>
        [HttpGet("api/all")]

        public async Task<ActionResult> GetAll()
        {
            try
            {
                AllDataBase alldata = new AllDataBase();
                alldata.BarcodesDict = await db.Barcodes.AsNoTracking().ToListAsync();
                alldata.ExcisesDict = await db.Excises.AsNoTracking().Where(x => x.Status != 0 && string.IsNullOrWhiteSpace(x.FormB) == false).ToListAsync();
                alldata.AttributesDict = await db.Attributes.AsNoTracking().ToListAsync();

                alldata.GoodsItems = await db.Goods.AsNoTracking()
                                .Where(x => x.Status != 0).ToListAsync();

                alldata.PriceGroups = await db.PricesGroups.AsNoTracking().ToListAsync();

                alldata.PriceItems = await db.Prices.AsNoTracking().ToListAsync();

                alldata.ObjectDict = await db.Objects.AsNoTracking().ToListAsync();
                alldata.Quantities = await db.Quantities.AsNoTracking().Where(x => x.ObjectID != 0).ToListAsync();
                alldata.UserDict = await db.Users.AsNoTracking().ToListAsync();

                // Get files
                alldata.FilesCheck = new List<FilesCollection>();
                var newAlldata = alldata;

                // Each user's Password is filled from PasswordEncrypt before the snapshot is
                // serialized.
                foreach (var user in newAlldata.UserDict)
                {
                    user.Password = user.PasswordEncrypt;
                }

                // This moves the excise files into BackUp just as GetFilesForCheck does, so the
                // two endpoints compete for the same files, and each file reaches only whichever
                // caller reads it first.
                GetFiles(newAlldata.FilesCheck);

                return new ObjectResult(newAlldata);
            }
            catch (Exception ex)
            {
                string CurrentMethod = MethodBase.GetCurrentMethod().Name;
                return BadRequest(ex);
            }
        }

        /// <summary>
        /// Refills the list with the contents of both excise folders. It behaves like
        /// GetFilesForCheck, except that missing folders leave the list empty instead of producing
        /// 404.
        /// </summary>
        private void GetFiles(List<FilesCollection> filesData)
        {
            filesData.Clear();

            string pathExciseFilesEdo = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + $"\\TeltaRex\\LormeVan\\uScan\\FileEdo";
            string pathExciseFilesEgais = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + $"\\TeltaRex\\LormeVan\\uScan\\FileEgais";

            // если не одной директории для загрузки файлов не существует - выходим
            if (!Directory.Exists(pathExciseFilesEdo) && !Directory.Exists(pathExciseFilesEgais))
            {
                return;
            }

            // если существует директория для загрузки файлов "Эдо"
            ReadFiles(pathExciseFilesEdo, filesData);

            // если существует директория для загрузки файлов "Егаис"
            ReadFiles(pathExciseFilesEgais, filesData);
        }

        [HttpGet("api/allbarcodes")]

        public async Task<ActionResult> GetAllBarcodes()
        {
            // Returns every barcode row with no filter.
            var Barcodes = await db.Barcodes.ToListAsync();
            return new ObjectResult(Barcodes);
        }

        [HttpGet("api/objects")]
        public async Task<ActionResult> GetObjects()
        {
            var objs = await db.Objects.ToListAsync();
            if (objs == null)
            {
                return NotFound();
            }
            // Objects are returned in ascending ID order.
            return new ObjectResult(objs.OrderBy(x => x.ID));
        }

        /// <summary>
        /// Loads every user and compares PasswordEncrypt with the route value in memory as an
        /// exact, case-sensitive match. The first match is returned, and no match gives a Problem
        /// response.
        /// </summary>
        [HttpGet("api/user/{password}")]
        public async Task<ActionResult> GetUser(string password)
        {
            var us = await db.Users.ToListAsync();

            if (us == null)
            {
                return Problem();
            }

            var user = us.FirstOrDefault(x => x.PasswordEncrypt == password);

            if (user == null)
                return Problem();


            return new ObjectResult(user);

        }


        [HttpGet("api/checksettings")]
        public async Task<ActionResult> GetCheckConnection()
        {

            // CanConnect reports failure as false instead of throwing. Both outcomes echo the
            // configured connection string.
            var connectionString = db.Database.GetConnectionString();
            if (db.Database.CanConnect() == false)
            {
                return BadRequest($"Нет подключения к базе данных [{connectionString}]");
            }

            return new OkObjectResult(connectionString);
        }
    }
}
