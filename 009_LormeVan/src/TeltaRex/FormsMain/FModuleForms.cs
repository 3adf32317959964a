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

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// ЕГАИС: документы, полученные от УТМ
    /// </summary>
    public class FEgais : LormeVan.UI.FTableEditor
    {
        public FEgais(Form mainForm) : base("EGAISUTMDoc", "ЕГАИС")
        {
            Name = "FEgais";
            dgvData.ReadOnly = true;
            FormClosed += (s, e) => isClose = true;
        }

        /// <summary>
        /// Окно закрыто (вкладку можно убрать)
        /// </summary>
        public bool isClose;

        /// <summary>
        /// Задан адрес УТМ
        /// </summary>
        public bool CheckConfiguration()
        {
            if (!string.IsNullOrWhiteSpace(CurrentSettings_v2.Egais_UTM))
                return true;

            AppLogs.MessageLog("Не указан адрес УТМ ЕГАИС в настройках программы.", ELogStatus.Warning, true, false);
            return false;
        }
    }
}
