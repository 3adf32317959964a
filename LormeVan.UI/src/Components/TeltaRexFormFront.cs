using System.Windows.Forms;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Базовая форма фронта (кассы): обычная форма Windows, оформление задаёт сама касса.
    /// </summary>
    public class TeltaRexFormFront : Form
    {
    }
}
