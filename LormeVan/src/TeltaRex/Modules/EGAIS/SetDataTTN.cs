/*
 * Collects the Mark of every AmcList entry whose Status is false, in list order; if none match,
 * the array is empty.
 */
using LormeVan.BusinesLogic;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    internal class SetDataTTN
    {
        public static string[] SetAmcList(Position_v2 pos) {
            var amclist = new List<string>();
            foreach (var item in pos.AmcList)
            {
                if (!item.Status) amclist.Add(item.Mark);
            }
            return amclist.ToArray();
        }

    }
}
