using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Редактор макета зала
    /// </summary>
    public class FMaketEditor : FModuleWindow
    {
        public FMaketEditor() : base("Редактор макета зала") { }
    }
}
