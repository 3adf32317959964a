/*
 * Lists the active scale devices and programs them, either the selected one through the main
 * button or every listed one through the drop-down item. Both paths open a wait indicator and call
 * LoadScale, which runs ScaleService.Programming and logs the outcome through AppLogs. The
 * load-all path writes each result into tbResult, while the single-device path does not use the
 * returned text. The isStart flag keeps the single-device handler from re-entering.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.Modules.ManagerScales
{
    public partial class LoadScales : ThemeForm
    {
        public LoadScales()
        {
            InitializeComponent();
            TranslateUI();
            // Devices for which ScaleService.IsRequestWeight returns true are left out of the
            // list.
            var devicesOfScales =
                DevicesRegistry.OfTypeActive<ScaleDevice>().Where(d => !ScaleService.IsRequestWeight(d)).ToList();
            // With an empty list the hint text is replaced, and the grid is still bound. Both load
            // handlers then return before doing any work.
            if (!devicesOfScales.Any())
            {
                tbResult.Text = Lang.НетНастроенныхВесов;
            }

            bsDevices.DataSource = devicesOfScales;
            dgvDeviceManager.AutoGenerateColumns = false;
            dgvDeviceManager.DataSource = bsDevices;
            // Position 0 makes the first device Current, which btnLoadScale_Click reads.
            bsDevices.Position = 0;
            kcmiLoadScales.Click += btnLoadScales_Click;
        }

        /// <summary>
        /// Set only while btnLoadScale_Click runs, so a click during that time returns at once.
        /// </summary>
        private bool isStart;
        private readonly BindingSource bsDevices = new BindingSource();

        private void TranslateUI()
        {
            Text = Lang.ВесовойТерминал;
            kgbScales.Text = Lang.Весы;
            kbClose.Text = Lang.Закрыть;
            kdbLoad.Text = Lang.Загрузить;
            kcmiLoadScales.Text = Lang.ЗагрузитьВсеВесы;
        }

        private void btnLoadScales_Click(object sender, EventArgs e)
        {
            if (bsDevices.Count == 0)
                return;
            if (MessageBox.Show(Lang.ВыполнитьЗагрузкуТоваровВВесы, Lang.Внимание, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            tbResult.Clear();
            WaitPlease.ShowWithDataAsync(Lang.ЗагрузкаВесовПодготовкаТоваров);
            // LoadScale gets isMessage false here, so the wait indicator stays open for the whole
            // loop and is closed once after it.
            foreach (ScaleDevice scale in bsDevices)
            {
                tbResult.Text += LoadScale(scale, false) + Environment.NewLine;
            }

            WaitPlease.Close();
        }

        private void btnLoadScale_Click(object sender, EventArgs e)
        {
            if (isStart)
                return;
            if (bsDevices.Current == null)
                return;
            isStart = true;
            WaitPlease.ShowWithDataAsync(Lang.ЗагрузкаВесовПодготовкаТоваров);

            // isMessage defaults to true here, so LoadScale closes the wait indicator itself.
            LoadScale((ScaleDevice)bsDevices.Current);
            isStart = false;
        }

        private string LoadScale(ScaleDevice device, bool isMessage = true)
        {
            if (device == null)
                return string.Empty;
            // Success and failure both go through AppLogs with showMessage false, and each result
            // ends in a newline.
            var returnMessage = ScaleService.Programming(device)
                ? $"{AppLogs.MessageLog(ScaleService.WithLoadSummary(string.Format(Lang.ВыгрузкаУспешноЗавершена, device.Name)), ELogStatus.Information, showMessage: false)}\n"
                : $"{AppLogs.MessageLog(string.Format(Lang.НеУдалосьЗавершитьВыгрузку, device.Name), ELogStatus.Error, showMessage: false)}\n";
            if (isMessage)
                WaitPlease.Close();
            return returnMessage;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LoadScales_Load(object sender, EventArgs e)
        {
        }
    }
}
