using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Льготы MAX
    /// </summary>
    public class FMaxBenefit : FModuleWindow
    {
        public FMaxBenefit() : base("Льготы") { }
    }
}
