using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Примечания
    /// </summary>
    public class FNotesEdit : FModuleWindow
    {
        public FNotesEdit() : base("Примечания") { }
    }
}
