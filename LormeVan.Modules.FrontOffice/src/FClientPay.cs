/*
 * Shows a full-screen wait screen that prints a fiscal receipt for the given data as soon as it
 * loads. The constructor stores the devices and data, builds and translates the UI, and subscribes
 * to device response changes so the status label follows device messages. On success the form
 * closes with OK. On failure it logs the response, switches the labels to an error state and
 * reveals Cancel, whose click closes with Cancel.
 */
using System;
using System.Windows.Forms;
using LormeVan;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Resources;

namespace LormeVan.Modules.FrontOffice
{
    public partial class FClientPay : Form
    {
        DataTemplate data;
        Devices_v2 devices;

        #region Initilization

        public FClientPay(
        Devices_v2 devices, OperationData opData, DataTemplate data)
        {
            this.devices = devices;
            this.data = data;

            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels this overwrites.
            TranslateUI();

            this.devices.ChangeResponse += Devices_ChangeResponse;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Windows then paints child controls double-buffered, reducing flicker on the
                // transparent panels.
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        private void TranslateUI()
        {
            lblHeaderForm.Text = Lang.ОжиданиеОплаты;
            lblMessage.Text = Lang.СледуйтеДействиямНаRNтерминале;
            kbCancel.Text = Lang.Cancel;
            lblCommonInfo.Text = Lang.ℹВСлучаеЗатрудненийОбратитесьКСотруднику;
            lblDeviceResponse.Text = Lang.СостоянияRNОжиданиеДействийПользователя;
        }

        #endregion

        #region Response

        private void Devices_ChangeResponse(object sender, DevicesEventArgs e)
        {
            _ = e.ResponseCode;

            lblDeviceResponse.Text = e.Response;
            lblMessage.Refresh();
        }

        #endregion

        private void FClientPay_Load(object sender, EventArgs e)
        {
            // Hidden during printing so Cancel appears only after a failure.
            kbCancel.Visible = false;
            if (!devices.FiscalPrint(data))
            {
                PlaySound.GetErrorSound();
                // data.Response carries the device's failure text into both logs.
                ApplicationLog.AddWarning(Lang.ВозниклаПроблемаПриПечатиЧека0, data.Response);
                AppLogs.Warning(data.Response);
                lblMessage.Text = Lang.ОбратитесьКNсотруднику;
                lblDeviceResponse.Text = Lang.ВозниклаПроблемаПриNпечатиЧека;
                lblHeaderForm.Text = Lang.ОйЧтоТоПошлоНеТак;
                kbCancel.Visible = true;
                return;
            }
            else
            {
                PlaySound.GetFinishSound();
                // On a modal form this closes it with no user input.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
