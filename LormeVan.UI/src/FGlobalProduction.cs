using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Массовое производство
    /// </summary>
    public class FGlobalProduction : FModuleWindow
    {
        public FGlobalProduction() : base("Производство") { }
    }
}
