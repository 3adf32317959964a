using Krypton.Toolkit;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Базовая форма справочников и отчётов в теме оформления Krypton.
    /// </summary>
    public class TeltaRexForm : KryptonForm
    {
    }
}
