using Krypton.Toolkit;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Базовая форма бэк-офиса в теме оформления Krypton (палитра задаётся KryptonManager программы).
    /// </summary>
    public class ThemeForm : KryptonForm
    {
    }
}
