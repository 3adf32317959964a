using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Отчёт логиста (секонд-хенд)
    /// </summary>
    public class FTelraTixLogistReport : FModuleWindow
    {
        public FTelraTixLogistReport() : base("Отчёт логиста") { }
    }
}
