/*
 * Shows a modal age-confirmation dialog over the front-office window and reports the outcome
 * through DialogResult. When the MAX setting is on, the constructor shows the QR box and focuses
 * it. Pressing Enter there sends its text to MAX_api.GetAge, and on a positive answer the form
 * sets ConfirmedByMax and closes with OK. The apply button confirms without MAX and logs a
 * warning, and in self-service mode it first needs a second press and then an employee login.
 * Escape, F9 and F11 reach the cancel and apply handlers through the form-level KeyDown handler.
 */
using Krypton.Navigator;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.Modules.FrontOffice
{
    /// <summary>
    /// Окно запроса возраста покупателя .
    /// </summary>
    public partial class FRequestAge : Form
    {
        /// <summary>
        /// Chooses which open form PreparingWindow copies its bounds from, and whether the dialog
        /// is maximized.
        /// </summary>
        private readonly bool isSelfService;
        /// <summary>
        /// Alternates on each self-service press of apply: the first press sets it and shows a
        /// warning, and the next press clears it and asks for a login.
        /// </summary>
        private bool isRequestPassword;

        /// <summary>
        /// The age was confirmed by the MAX digital ID check.
        /// </summary>
        public bool ConfirmedByMax { get; private set; }

        /// <summary>
        /// Benefit flags of the customer from the MAX check; null when the check gave none.
        /// </summary>
        public MaxBenefitFlags BenefitFlags { get; private set; }

        /// <summary>
        /// Ignores all three arguments and builds a dialog that is not in self-service mode.
        /// </summary>
        public FRequestAge(bool isReadBarcode, bool isViewCheckBoxConfirmedByMax, bool isOpenRulesMax) : this(false)
        {
        }

        public FRequestAge(bool isSelfService = false)
        {
            this.isSelfService = isSelfService;
            InitializeComponent();
            // Runs after InitializeComponent so that these bounds replace the designer's 1024x768
            // ClientSize.
            PreparingWindow();

            if (CurrentSettings_v2.IsAskAgeMAX)
            {
                lblRightInfo.Text = "Сканируйте\nQR";
                kbApply.Text = "Подтвердить без MAX";
                kgbImage.StateCommon.Back.Image = Properties.Resources.MaxRequestAge;
                kgbQR.Visible = true;
                // Focus goes to the QR box so typed or scanned text lands there and Enter triggers
                // the MAX check.
                ktbQR.Select();
            }
            if (isSelfService)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Позиционируем окно запроса согласно типа фронт-офиса .
        /// </summary>
        private void PreparingWindow()
        {
            string formName = isSelfService ? "FFrontSelfService" : "FShopStatic";
            // The named form must already be open, because its size and position are read without
            // a check.
            Form form = Application.OpenForms[formName];
            if (CurrentSettings_v2.WindowStateShop)
            {
                // Example: a 1024x768 shop form at (0,0) gives 1024x744 at (0,24); in the other
                // branch it gives 1008x705 at (8,55).
                Height = form.Height - 24;
                Width = form.Width;
                Location = new System.Drawing.Point(form.Location.X, form.Location.Y + 24);
            }
            else
            {
                Height = form.Height - 24 - 39;
                Width = form.Width - 16;
                Location = new System.Drawing.Point(form.Location.X + 8, form.Location.Y + 55);
            }
        }

        /// <summary>
        /// Обработка событий полей ввода .
        /// </summary>
        private void ktbQR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;

            // Without the MAX setting the QR box stays hidden, so Enter does nothing here.
            if (!CurrentSettings_v2.IsAskAgeMAX) return;

            var response = MAX_api.GetAge(ktbQR.Text);
            if (!response.IsResult)
            {
                // On failure the service's description is shown and the box is cleared for a fresh
                // scan; the dialog stays open.
                lblWarning.Text = response.Description;
                ktbQR.Clear();
                return;
            }
            ConfirmedByMax = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Запрашиваем авторизацию сотрудника .
        /// </summary>
        private bool UserLogin(bool IsExtendAccess = false, string message = "")
        {
            // Returns true only when the authorization dialog closes with OK; that form is
            // disposed either way.
            using (var f = new UI.FAuthorization(IsExtendAccess))
                if (f.ShowDialog(this) != DialogResult.OK) return false;
            return true;
        }

        /// <summary>
        /// Принимаем согласие с указанным возрастом .
        /// </summary>
        private void kbApply_Click(object sender, EventArgs e)
        {
            if (isSelfService)
            {
                if (!isRequestPassword)
                {
                    lblWarning.Text = "Пожалуйста позовите сотрудника для подтверждения возраста.";
                    isRequestPassword = true;
                    return;
                }
                else
                {
                    isRequestPassword = false;
                    if (UserLogin(true, $"Проверка возраста"))
                    {
                        ApplicationLog.AddWarning($"Пользователь подтвердил возраст покупателя без проверки через MAX.");
                        DialogResult = DialogResult.OK;
                    }
                    else DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                // Outside self-service no login is needed, and the log text depends on whether MAX
                // was offered.
                if (CurrentSettings_v2.IsAskAgeMAX) ApplicationLog.AddWarning($"Пользователь подтвердил возраст покупателя без проверки через MAX.");
                else ApplicationLog.AddWarning($"Пользователь подтвердил возраст покупателя.");
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Обрабатываем нажатие кнопки ? закрываем окно без применения.
        /// </summary>
        private void kbCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void FRequestAge_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // The handlers ignore sender and arguments, so null is passed for both.
                case Keys.Escape: { kbCancel_Click(null, null); break; }
                case Keys.F9:
                case Keys.F11: { kbApply_Click(null, null); break; }
            }
        }
    }
}
