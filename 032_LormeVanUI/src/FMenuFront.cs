using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Меню фронта
    /// </summary>
    public class FMenuFront : FModuleWindow
    {
        public FMenuFront() : base("Меню фронта") { }
    }
}
