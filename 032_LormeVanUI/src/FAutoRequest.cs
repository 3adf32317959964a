using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Автозаказ поставщикам
    /// </summary>
    public class FAutoRequest : FModuleWindow
    {
        public FAutoRequest() : base("Автозаказ") { }
    }
}
