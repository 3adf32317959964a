using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Монитор повара
    /// </summary>
    public class fCookBoard : FModuleWindow
    {
        /// <summary>
        /// Вернуться в главное окно после закрытия монитора
        /// </summary>
        public bool isShowMain = true;

        public fCookBoard() : base("Монитор повара") { }
    }
}
