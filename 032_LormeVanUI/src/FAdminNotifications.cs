using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Уведомления администратора
    /// </summary>
    public class FAdminNotifications : FModuleWindow
    {
        public FAdminNotifications() : base("Уведомления") { }
    }
}
