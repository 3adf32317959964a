/*
 * Shows an age-confirmation dialog whose result is returned through DialogResult, OK or Cancel.
 * The constructor sizes and places it over an open shop or self-service form. When the MAX
 * age-check setting is on, it shows the QR field and focuses it so a scanner can type into it. A
 * scan submitted with Enter is checked through MAX_api.GetAge. Manual confirmation goes through
 * kbApply_Click, which in self-service mode takes two presses and a staff login. Keyboard
 * shortcuts call the same button handlers.
 */
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using LormeVan.UI;

using System;
using System.Windows.Forms;
using System.Drawing;
using LormeVan.Modules.FrontOffice.Properties;
using Krypton.Toolkit;

namespace LormeVan.Modules.FrontOffice
{
    public partial class FRequestAge_Vertical : Form
    {
        private bool isSelfService;
        /// <summary>
        /// Set by the first Apply press in self-service mode; the second press reads it, resets it
        /// and asks for a staff login.
        /// </summary>
        private bool isRequestPassword;

#region Constructors and Destructors

        public
        FRequestAge_Vertical(bool isSelfService = false)
        {

            this.isSelfService = isSelfService;

            InitializeComponent();
            // Runs after InitializeComponent, so the size and location it sets replace the
            // designer values.
            PreparingWindow();

            if (CurrentSettings_v2.IsAskAgeMAX)
            {
                lblRightInfo.Text = "Сканируйте\nQR";
                kbApply.Text = "Подтвердить без MAX";
                kgbImage.StateCommon.Back.Image = Properties.Resources.MaxRequestAge;
                kgbQR.Visible = true;
                ktbQR.Select();
            }



            if (isSelfService)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

#endregion

#region Methods

        private void
        PreparingWindow()
        {
            // Takes the first open host form in this order, and the code needs one of the three to
            // be open. dynamic lets Height, Width and Location be read without a shared type.
            dynamic DImForm = Application.OpenForms["FShopStatic"]
                              ?? Application.OpenForms["FFrontSelfService"]
                              ?? Application.OpenForms["FFrontSelfService_Vertical"];

            // With WindowStateShop the form sits 24 px below the host top and is 24 px shorter.
            // Otherwise it is inset 8 px on each side and 55 px from the top. Example: a 1080x1920
            // host at (0,0) gives 1064x1857 at (8,55).
            if (CurrentSettings_v2.WindowStateShop)
            {
                Height = DImForm.Height - 24;
                Width = DImForm.Width;
                Location = new Point(DImForm.Location.X, DImForm.Location.Y + 24);
            }
            else
            {
                Height = DImForm.Height - 63;
                Width = DImForm.Width - 16;
                Location = new Point(DImForm.Location.X + 8, DImForm.Location.Y + 55);
            }
        }


        private void ktbQR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            // Only Enter submits. A failed check shows the MAX description and clears the box for
            // the next scan; a passed check closes with OK.
            if (!CurrentSettings_v2.IsAskAgeMAX)
                return;

            var response = MAX_api.GetAge(ktbQR.Text);
            if (!response.IsResult)
            {                
                lblWarning.Text = response.Description;
                ktbQR.Clear();
                return;
            }

                DialogResult = DialogResult.OK;
        }

        private bool UserLogin(bool IsExtendAccess = false, string message = "")
        {
            // Returns true only when the authorization dialog closes with OK; the dialog is
            // disposed before the method returns.
            using (FAuthorization FAuth = new FAuthorization(IsExtendAccess))
            {
                if (FAuth.ShowDialog(this) != DialogResult.OK)
                    return false;
            }

            return true;
        }

#region Event Handlers

        private void
        kbApply_Click(object sender, EventArgs e)
        {
            if (isSelfService)
            {
                // The first press only asks the customer to call staff. The second press requires
                // a staff login, closing with OK on success and Cancel otherwise.
                if (!isRequestPassword)
                {
                    lblWarning.Text = "Пожалуйста позовите сотрудника для подтверждения возраста.";
                    isRequestPassword = true;
                    return;
                }
                else
                {
                    isRequestPassword = false;
                    if (UserLogin(IsExtendAccess: true, message: "Проверка возраста"))
                    {
                        ApplicationLog.AddWarning("Пользователь подтвердил возраст покупателя без проверки через MAX.");
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        DialogResult = DialogResult.Cancel;
                    }

                }
            }
            else
            {
                // Outside self-service the dialog closes with OK at once; only the log text
                // depends on whether the MAX check is on.
                if (CurrentSettings_v2.IsAskAgeMAX)
                {
                    ApplicationLog.AddWarning("Пользователь подтвердил возраст покупателя без проверки через MAX.");
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    ApplicationLog.AddWarning("Пользователь подтвердил возраст покупателя.");
                    DialogResult = DialogResult.OK;
                }
               
            }
        }

        private void
        kbCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void FRequestAge_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Escape cancels; F9 and F11 act as Apply, passing null sender and args, which
                // neither handler reads.
                case Keys.Escape: kbCancel_Click(null, null); break;
                case Keys.F9:
                case Keys.F11: kbApply_Click(null, null); break;
            }
        }


#endregion

#endregion
    }
}
