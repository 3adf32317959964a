using System;
using System.Windows.Forms;

namespace LormeVan.Modules.FrontOffice
{
    /// <summary>
    /// Реклама на экране покупателя
    /// </summary>
    public class FAdvertising : LormeVan.UI.FModuleWindow
    {
        public FAdvertising() : base("Реклама") { }
    }
}
