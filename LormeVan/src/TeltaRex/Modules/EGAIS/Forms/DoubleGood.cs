/*
 * Holds a checked flag and two Good_v3 lists, one under Good and one under goodAnalog.
 */
using LormeVan.BusinesLogic;
using System.Collections.Generic;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms
{
    public class DoubleGood
    {
        public bool isChecked { get; set; }
        public List<Good_v3> Good { get; set; }
        public List<Good_v3> goodAnalog { get; set; }
    }
}
