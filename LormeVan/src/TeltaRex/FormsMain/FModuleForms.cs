using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.BarcodeInput_v2;

// Окна модулей, которые открывает главное меню. Их собственная разметка в исходниках отсутствует:
// здесь каждое - окно модуля с заголовком и членами, которые вызывают вызывающие.
namespace LormeVan.UI
{
    /// <summary>
    /// Базовое окно модуля
    /// </summary>
    public class FModuleWindow : Form
    {
        public FModuleWindow(string text)
        {
            Text = text;
            StartPosition = FormStartPosition.CenterParent;
            Width = 800;
            Height = 500;
        }
    }

    public class FEasterEgg : FModuleWindow
    {
        public FEasterEgg() : base("TeltaRex Commerce") { }
    }

}
