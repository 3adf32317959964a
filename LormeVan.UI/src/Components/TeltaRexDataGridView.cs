using System.Windows.Forms;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Таблица с двойной буферизацией (без мерцания при прокрутке и перерисовке).
    /// </summary>
    public class TeltaRexDataGridView : DataGridView
    {
        public TeltaRexDataGridView()
        {
            DoubleBuffered = true;
        }
    }
}
