using System;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.Packing
{
    /// <summary>
    /// Упаковка
    /// </summary>
    public class FPacking : LormeVan.UI.FModuleWindow
    {
        public FPacking() : base("Упаковка") { }
    }
}
