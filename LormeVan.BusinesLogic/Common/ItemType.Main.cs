using System.Collections.Generic;
using System.Linq;

// Members that callers of these 017 classes use and the classes lack (written from the callers).
namespace LormeVan.BusinesLogic
{
    public partial class ItemType
    {
        /// <summary>
        /// Признаки предмета расчёта ([Goods][FPID], Good_v2.GoodFPTypes)
        /// </summary>
        public static List<ItemType> FiscalTypes() => new Good_v2().GoodFPTypes.Select(t => new ItemType(t.ID, t.Name)).ToList();

        /// <summary>
        /// Типы товаров ([Goods][TypeID], Good_v2.GoodTypes)
        /// </summary>
        public static List<ItemType> GetGoodTypes() => new Good_v2().GoodTypes.Select(t => new ItemType(t.ID, t.Name)).ToList();
    }
}
