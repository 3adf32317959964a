using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Запрет продажи алкоголя
    /// </summary>
    public class FAlcoholSaleBan : FModuleWindow
    {
        public FAlcoholSaleBan() : base("Запрет продажи алкоголя") { }
    }
}
