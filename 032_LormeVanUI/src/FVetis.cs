using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// ВетИС (Меркурий)
    /// </summary>
    public class FVetis : FModuleWindow
    {
        public FVetis() : base("ВетИС") { }
    }
}
