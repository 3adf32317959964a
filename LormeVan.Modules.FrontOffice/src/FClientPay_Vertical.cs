/*
 * Shows a payment-waiting screen and reports the outcome through DialogResult. The constructor
 * subscribes to the device's response events so status text updates while the device works. On
 * Load, fiscal printing of the given data runs. Success plays a finish sound and sets OK. Failure
 * plays an error sound, logs data.Response, shows error texts and reveals the cancel button, which
 * sets Cancel.
 */
using System;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Resources;

namespace LormeVan.Modules.FrontOffice
{
    public partial class FClientPay_Vertical : System.Windows.Forms.Form
    {
        private DataTemplate data;
        private Devices_v2 devices;

        public FClientPay_Vertical(Devices_v2 devices, OperationData opData, DataTemplate data)
        {
            this.devices = devices;
            this.data = data;
            // InitializeComponent must come before TranslateUI and the event subscription, because
            // both touch controls that it creates.
            InitializeComponent();
            TranslateUI();
            this.devices.ChangeResponse += Devices_ChangeResponse;
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams createParams = base.CreateParams;
                // Composited painting double-buffers the form together with its child controls,
                // which reduces flicker when label texts change.
                createParams.ExStyle |= 0x02000000; // добавляем стиль WS_EX_COMPOSITED
                return createParams; // возвращаем измененные параметры
            }
        }

        /// <summary>
        /// Replaces the designer's fixed Russian texts with the strings from the Lang resources.
        /// </summary>
        private void TranslateUI()
        {
            lblHeaderForm.Text = Lang.ОжиданиеОплаты;
            lblMessage.Text = Lang.СледуйтеДействиямНаRNтерминале;
            kbCancel.Text = Lang.Cancel;
            lblCommonInfo.Text = Lang.ℹВСлучаеЗатрудненийОбратитесьКСотруднику;
            lblDeviceResponse.Text = Lang.СостоянияRNОжиданиеДействийПользователя;
        }

        private void Devices_ChangeResponse(object sender, DevicesEventArgs e)
        {
            int sd = e.ResponseCode;
            // The response text from the device is shown as it arrives, replacing the previous
            // status.
            lblDeviceResponse.Text = e.Response;
            lblMessage.Refresh();
        }

        private void FClientPay_Load(object sender, EventArgs e)
        {
            // Cancel is hidden while printing runs, so it appears only after a failure.
            kbCancel.Visible = false;
            if (!devices.FiscalPrint(data))
            {
                PlaySound.GetErrorSound();
                ApplicationLog.AddWarning(Lang.ВозниклаПроблемаПриПечатиЧека0, data.Response);
                AppLogs.Warning(data.Response);
                lblMessage.Text = Lang.ОбратитесьКNсотруднику;
                lblDeviceResponse.Text = Lang.ВозниклаПроблемаПриNпечатиЧека;
                lblHeaderForm.Text = Lang.ОйЧтоТоПошлоНеТак;
                kbCancel.Visible = true;
                return;
            }
            PlaySound.GetFinishSound();

            // When the form is shown with ShowDialog, setting DialogResult closes it.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
