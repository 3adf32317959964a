/*
 * Holds two column layouts built from DictMenu, plus tree node ints and the last selected one.
 */
using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    public partial class FormDictionary:GlobalForm
    {
        public List<DictMenu> DictMenu { get; set; }
        public List<DictMenu> GridHeaderMenu { get; set; }

        public List<int> DictTreeView { get; set; }
        public int LastSelectedTreeView { get; set; }
    }
}
