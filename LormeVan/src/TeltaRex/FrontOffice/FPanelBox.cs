/*
 * Shows a borderless, top-most message panel with a label and OK/Cancel buttons, set up
 * differently by each constructor. Some constructors size and centre it over an open main window,
 * and others take a caller-given width. Info panels show only a close button. Question panels hide
 * both buttons and react to ResponseCode events from a device or OperationData by updating text,
 * showing an image or closing. The parameterless constructor counts down ten seconds and then
 * starts a forced system shutdown unless OK is pressed. Enter and Escape set DialogResult except
 * on Question panels.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FPanelBox : Form
    {
        /// <summary>
        /// OnKeyDown reads this to ignore keys on Question panels. The shutdown constructor leaves
        /// it at its default.
        /// </summary>
        private readonly EPanelType ePanelType;
        /// <summary>
        /// Set only by the first constructor. Both btnOK_Click and the 998 response send it code
        /// 999.
        /// </summary>
        private Devices_v2 device;
        private OperationData opData;
        /// <summary>
        /// Created only by the shutdown constructor. It stays null elsewhere, which the cleanup
        /// code checks.
        /// </summary>
        private Timer timer;

        public FPanelBox(string Message, EPanelType ePanelType, Devices_v2 device = null)
        {
            this.device = device;
            // The panel centres on FShopStatic when WindowStateShop or MainGUI is set, and on
            // FMain otherwise. That form must be open, because frmMain is used without a check.
            string frmName = CurrentSettings_v2.WindowStateShop ? "FShopStatic" : "FMain";
            if (CurrentSettings_v2.MainGUI) frmName = "FShopStatic";
            Form frmMain = Application.OpenForms[frmName];
            this.ePanelType = ePanelType;

            InitializeComponent();
            KeyPreview = true;
            // Example: a main window 1024 wide, not in shop state, gives a panel 1004 wide shifted
            // 10 right, so 10 px margins show on each side.
            Width = frmMain.Width - (CurrentSettings_v2.WindowStateShop ? 0 : 20);
            // Manual placement replaces the designer's CenterParent, so the Location computed here
            // is used.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(frmMain.Location.X + (CurrentSettings_v2.WindowStateShop ? 0 : 10),
                                 frmMain.Location.Y + (frmMain.Height / 2) - (Height / 2));
            lblMessage.Text = Message;
            BringToFront();

            switch (ePanelType)
            {
                case EPanelType.Info:
                    btnOK.Text = "Закрыть";
                    btnCancel.Visible = false;
                    break;

                case EPanelType.Question:
                    // Only Question panels listen to the device. A null device leaves no way to
                    // close the panel by response.
                    if (device != null) device.ChangeResponse += Device_ChangeResponse;
                    // With both buttons hidden and keys ignored, only a response event or calling
                    // code can close the panel.
                    btnOK.Visible = false;
                    btnCancel.Visible = false;
                    break;

                default:
                    break;
            }
        }

        public FPanelBox()
        {
            string frmName = CurrentSettings_v2.WindowStateShop ? "FShopStatic" : "FMain";
            if (CurrentSettings_v2.MainGUI) frmName = "FShopStatic";
            Form frmMain = Application.OpenForms[frmName];

            InitializeComponent();
            KeyPreview = true;
            Width = frmMain.Width - (CurrentSettings_v2.WindowStateShop ? 0 : 20);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(frmMain.Location.X + (CurrentSettings_v2.WindowStateShop ? 0 : 10),
                                 frmMain.Location.Y + (frmMain.Height / 2) - (Height / 2));
            lblMessage.Text = "Компьютер будет выключен через [10] секунд.";
            BringToFront();

            // Tag holds the remaining seconds, starting at 10. Each one-second tick lowers it.
            timer = new Timer { Interval = 1000, Enabled = true, Tag = 10 };
            timer.Tick += Timer_Tick;

            // OK becomes the cancel-shutdown button, because btnOK_Click stops and disposes the
            // timer before closing.
            btnOK.Text = "Отменить выключение";
            btnCancel.Visible = false;
            timer.Start();
        }

        public FPanelBox(string Message, EPanelType ePanelType, OperationData opData)
        {
            this.opData = opData;
            string frmName = CurrentSettings_v2.WindowStateShop ? "FShopStatic" : "FMain";
            if (CurrentSettings_v2.MainGUI) frmName = "FShopStatic";
            Form frmMain = Application.OpenForms[frmName];
            this.ePanelType = ePanelType;

            InitializeComponent();
            KeyPreview = true;
            Width = frmMain.Width - (CurrentSettings_v2.WindowStateShop ? 0 : 20);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(frmMain.Location.X + (CurrentSettings_v2.WindowStateShop ? 0 : 10),
                                 frmMain.Location.Y + (frmMain.Height / 2) - (Height / 2));
            lblMessage.Text = Message;
            BringToFront();

            switch (ePanelType)
            {
                case EPanelType.Info:
                    btnOK.Text = "Закрыть";
                    btnCancel.Visible = false;
                    break;

                case EPanelType.Question:
                    // opData must be non-null for Question panels, since both events are
                    // subscribed without a check.
                    opData.ChangeResponse += OpData_ChangeResponse;
                    // Lets the sender show or hide an image beside the message while the question
                    // is open.
                    opData.ChangeSpecialImage += OpData_ChangeSpecialImage;
                    btnOK.Visible = false;
                    btnCancel.Visible = false;
                    break;

                default:
                    break;
            }
        }

        public FPanelBox(int FormWidth, string Message, EPanelType ePanelType)
        {
            // The width comes from the caller and placement stays the designer's CenterParent.
            Form frmMain = Application.OpenForms["FMain"];
            this.ePanelType = ePanelType;

            InitializeComponent();
            KeyPreview = true;
            Width = FormWidth;
            lblMessage.Text = Message;

            switch (ePanelType)
            {
                case EPanelType.Info:
                    btnOK.Text = "Закрыть";
                    btnCancel.Visible = false;
                    break;

                case EPanelType.Question:
                    btnOK.Visible = false;
                    btnCancel.Visible = false;
                    break;

                default:
                    break;
            }
        }

        public FPanelBox(int FormWidth, string Message, EPanelType ePanelType, string okText, string cancelText = "")
        {
            this.ePanelType = ePanelType;

            InitializeComponent();
            KeyPreview = true;
            Width = FormWidth;
            lblMessage.Text = Message;

            switch (ePanelType)
            {
                case EPanelType.Info:
                    btnOK.Text = "Закрыть";
                    btnCancel.Visible = false;
                    break;

                case EPanelType.Question:
                    btnOK.Visible = false;
                    btnCancel.Visible = false;
                    break;

                default:
                    break;
            }

            // The custom texts are applied after the switch, so a non-blank okText overrides
            // "Закрыть" on Info panels, and blank texts keep the defaults.
            if (!string.IsNullOrWhiteSpace(okText)) btnOK.Text = okText;
            if (!string.IsNullOrWhiteSpace(cancelText)) btnCancel.Text = cancelText;
        }

        public FPanelBox(int FormWidth, string Message, EPanelType ePanelType, string okText, string cancelText, Color colorOK, Color colorCancel)
        {
            this.ePanelType = ePanelType;

            InitializeComponent();
            KeyPreview = true;
            Width = FormWidth;
            lblMessage.Text = Message;

            switch (ePanelType)
            {
                case EPanelType.Info:
                    btnOK.Text = "Закрыть";
                    btnCancel.Visible = false;
                    break;

                case EPanelType.Question:
                    btnOK.Visible = false;
                    btnCancel.Visible = false;
                    break;

                default:
                    break;
            }

            if (!string.IsNullOrWhiteSpace(okText)) btnOK.Text = okText;
            if (!string.IsNullOrWhiteSpace(cancelText)) btnCancel.Text = cancelText;
            // The colours are applied whatever the panel type, even to hidden buttons.
            btnOK.BackColor = colorOK;
            btnCancel.BackColor = colorCancel;
        }

        private void Device_ChangeResponse(object sender, DevicesEventArgs e)
        {
            // Code 998 answers 999 and closes the panel; 1 shows the error with a close button; 2
            // only updates the text; other codes are ignored.
            switch (e.ResponseCode)
            {
                case 998: //Операция была отменена причина [ОБЩАЯ ОШИБКА]: [999]
                    device.SetResponse(string.Empty, 999);
                    Close();
                    break;
                case 1: //Причина:Error!Не распознана сумма>=0 в сообщении.
                    lblMessage.Text = e.Response;
                    btnOK.Visible = true;
                    btnOK.Text = "Закрыть";
                    btnCancel.Visible = false;
                    break;
                case 2: //Произведена успешная транзакция
                    lblMessage.Text = e.Response;
                    break;
                default:
                    break;
            }
        }
        private void OpData_ChangeResponse(object sender, OperationEventArgs e)
        {
            switch (e.ResponseCode)
            {
                case 998: //Операция была отменена причина [ОБЩАЯ ОШИБКА]: [999]
                    opData.SetResponse(string.Empty, 999);
                    // These handlers check InvokeRequired and marshal onto the form's thread when
                    // raised from another thread. The device handler updates the controls
                    // directly.
                    if (InvokeRequired) Invoke((Action)Close); else Close();
                    break;
                case 1: //Причина:Error!Не распознана сумма>=0 в сообщении.
                    Action showError = () =>
                    {
                        lblMessage.Text = e.Response;
                        btnOK.Visible = true;
                        btnOK.Text = "Закрыть";
                        btnCancel.Visible = false;
                    };
                    if (InvokeRequired) Invoke(showError); else showError();
                    break;
                case 2: //Произведена успешная транзакция
                    Action action = () =>
                    {
                        lblMessage.Text = e.Response;
                    };
                    if (lblMessage.InvokeRequired) lblMessage.Invoke(action); else action();
                    break;
                default:
                    break;
            }
        }
        private void OpData_ChangeSpecialImage(object sender, OperationEventArgs e)
        {
            Action action = () =>
            {
                // With no image the side panel is hidden and the text is centred. With an image
                // the text moves to the left, clear of the right-anchored image panel.
                if (e.SpecialImage == null)
                {
                    lblMessage.TextAlign = ContentAlignment.MiddleCenter;
                    pSpecial.Visible = false;
                    pbSpecialImage.Image = null;
                }
                else
                {
                    lblMessage.TextAlign = ContentAlignment.MiddleLeft;
                    pSpecial.Visible = true;
                    pbSpecialImage.Image = e.SpecialImage;
                }
            };
            if (pbSpecialImage.InvokeRequired) pbSpecialImage.Invoke(action); else action();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form. Close is also called for the other
            // cases.
            DialogResult = DialogResult.OK;

            // Tells the device that the panel was dismissed, using code 999 with empty text.
            if (device != null) device.SetResponse(string.Empty, 999);

            if (timer != null)
            {
                timer.Stop();
                timer.Tick -= Timer_Tick;
                timer.Dispose();
            }

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only sets DialogResult, so this closes the panel only when it is shown as a dialog.
            DialogResult = DialogResult.Cancel;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Question panels ignore Enter and Escape, so the user cannot dismiss them.
            if (ePanelType == EPanelType.Question) return;

            if (e.KeyCode == Keys.Enter)
            {
                DialogResult = DialogResult.OK;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }

            // Either key also cancels a pending shutdown, so the countdown stops even when the
            // form stays open.
            if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) && timer != null)
            {
                timer.Stop();
                timer.Tick -= Timer_Tick;
                timer.Dispose();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Example: Tag 10 becomes 9 and "[9]" is shown. On the tenth tick it reaches 0.
            int Seconds = Convert.ToInt32(((Timer)sender).Tag);
            Seconds--;

            lblMessage.Text = $"Компьютер будет выключен через [{Seconds}] секунд.";
            lblMessage.Refresh();

            ((Timer)sender).Tag = Seconds;

            // At zero, OK is hidden so the shutdown cannot be cancelled. The shutdown command uses
            // /s /f /t 0, meaning shut down, force-close applications and wait no time.
            if (Seconds <= 0)
            {
                timer.Stop();
                lblMessage.Text = "Начато выключение компьютера. Отмена не возможна.";
                lblMessage.Refresh();
                btnOK.Visible = false;
                ProcessStartInfo pInfo = new ProcessStartInfo("shutdown", "/s /f /t 0");
                pInfo.CreateNoWindow = true;
                pInfo.UseShellExecute = false;
                Process.Start(pInfo);
            }
        }
    }
}
