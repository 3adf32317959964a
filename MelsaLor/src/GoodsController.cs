/*
 * Looks up a good by barcode over HTTP GET, returning it with the prices of one price group and
 * its image, and for the second route also its stock rows for one object. Both actions first match
 * the good's own barcode, then fall back to the separate barcode table, which maps extra barcodes
 * to a good ID.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MelsaLor.Models;

namespace MelsaLor.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class GoodsController : Controller
    {

        private DatabaseContext db;

        public GoodsController(DatabaseContext context)
        {
            db = context;
        }

        [HttpGet("{barcode}/{priceGroupID}")]
        public async Task<ActionResult<Good>> Get(string barcode, int priceGroupID = 2)
        {
            // The literal barcode "TestService" short-circuits the lookup and answers with whether
            // the database is reachable, true or false, instead of a good.
            if (barcode == "TestService")
            {
                return Ok(await db.Database.CanConnectAsync());
            }

            // Filtered Include loads only price rows of the requested group, so for priceGroupID 5
            // a good with prices only in group 2 comes back with an empty GoodsPrices.
            // SingleOrDefaultAsync throws if two goods share the barcode.
            var item = await
                db.Goods
                    .Include(p => p.GoodsPrices.Where(pg => pg.PriceGroupID == priceGroupID))
                    .Include(i => i.GoodImage)
                    .SingleOrDefaultAsync(x => x.Barcode == barcode);

            if (item == null)
            {
                // FirstOrDefaultAsync takes the first mapping row when a barcode appears more than
                // once.
                var goodBarcode = await db.GoodsBarcodes.FirstOrDefaultAsync(g => g.Barcode == barcode);

                if (goodBarcode == null)
                {
                    return NotFound();
                }

                item = await
                    db.Goods
                        .Include(p => p.GoodsPrices.Where(pg => pg.PriceGroupID == priceGroupID))
                        .Include(i => i.GoodImage)
                        .SingleOrDefaultAsync(x => x.ID == goodBarcode.GoodID);

                // Reached when the mapping row names a good ID that no good has.
                if (item == null)
                {
                    return NotFound();
                }
            }

            return new ObjectResult(item);
        }

        [HttpGet("{barcode}/{objectId}/{priceGroupID}")]
        public async Task<ActionResult<Good>> GetWithObject(string barcode, int objectId, int priceGroupID = 2)
        {

            var item = await
                db.Goods
                    .Include(p => p.GoodsPrices.Where(pg => pg.PriceGroupID == priceGroupID))
                    .Include(i => i.GoodImage)
                    .Include(s => s.Store.Where(s => s.ObjectID == objectId))
                    .SingleOrDefaultAsync(x => x.Barcode == barcode);

            if (item == null)
            {
                var goodBarcode = await db.GoodsBarcodes.FirstOrDefaultAsync(g => g.Barcode == barcode);

                if (goodBarcode == null)
                {
                    return NotFound();
                }

                item = await
                    db.Goods
                        .Include(p => p.GoodsPrices.Where(pg => pg.PriceGroupID == priceGroupID))
                        .Include(i => i.GoodImage)
                        .Include(s => s.Store.Where(s => s.ObjectID == objectId))
                        .SingleOrDefaultAsync(x => x.ID == goodBarcode.GoodID);

                if (item == null)
                {
                    return NotFound();
                }
            }

            return new ObjectResult(item);
        }

    }
}
