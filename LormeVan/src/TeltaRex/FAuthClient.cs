/*
 * Confirms a client by phone. On load it draws a random four-digit code from a cryptographic
 * generator, texts it through AuthClientMethods, and waits for the operator to type back the code
 * the client reads. The num pad OK button, F9, F11 or Enter check the code; the num pad cancel
 * button or Escape cancel. A match returns OK, and a mismatch keeps the form open.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace LormeVan.TeltaRex
{
    public partial class FAuthClient : Form
    {
        private string Phone { get; set; }//Номер телефона клиента
        private string RandomCode { get; set; }//Рандомный код который формируем и отправляем на телефон клиенту
        /// <summary>
        /// This is built together with the form, so the SMS settings are read when the dialog is
        /// constructed.
        /// </summary>
        private TeltaRex.AuthClientMethods authClient = new AuthClientMethods();

        public FAuthClient(string Phone)
        {
            this.Phone = Phone;
            InitializeComponent();
            // The form sees keys before the focused text box, so OnKeyDown still handles Escape
            // and Enter while the code is being typed.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Подтверждение и закрытие формы
        /// </summary>
        private void Apply()
        {
            //Код от циента не совпал с рандомно отправленным кодом
            if (tbCode.Text != RandomCode)
            {
                BusinesLogic.AppLogs.MessageLog("Отправленный и полученный код не совпадают");
                lblInfoMessage.Text = "Отправленный и полученный код не совпадают";
                return;
            }
            BusinesLogic.ApplicationLog.AddRecord($"{BusinesLogic.AppLogs.MessageLog($"Авторизация клиента с номером телефона: {Phone}, подтверждена успешно!", showMessage: false)}");
            // On a modal dialog this closes the form and returns OK to the ShowDialog caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Обработка нажатия клавиш
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.F11 || e.KeyCode == Keys.Enter)
            {
                this.Apply();
            }
        }

        private void FReceiptEmailSMS_Load(object sender, EventArgs e)
        {
            tbPhone.Text = Phone;
            tbCode.SelectionStart = 0;
            //Формируем и отправляем случайный 4х значный код клиенту
            RandomCode = string.Format("{0:d4}", NextSecureCode());
            // The d4 format pads the code to four digits, so 7 becomes "0007"; Apply compares
            // tbCode against this exact string.
            authClient.SendSMS(Phone, $"Сообщите данный код: {RandomCode}");
        }

        /// <summary>
        /// Случайное число от 1 до 9998 из криптографического генератора
        /// </summary>
        private static int NextSecureCode()
        {
            byte[] bytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            // The remainder is 0 to 9997 and the added 1 shifts it up, so a read value of 20000
            // gives 4 + 1 = 5.
            return 1 + (int)(BitConverter.ToUInt32(bytes, 0) % 9998);
        }

        private void OnlyNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Не позволить вводить буквы
            if ((Convert.ToInt32(e.KeyChar) == 22) || (Convert.ToInt32(e.KeyChar) == 3) || (Convert.ToInt32(e.KeyChar) == 24))
            {
                // These three control characters pass through, so the text box still acts on them.
                e.Handled = false;
            }
            else if ((e.KeyChar < 48) || (e.KeyChar > 57))
            {
                //цифры клавы с 48 по 57
                if (e.KeyChar != 8)
                {
                    // A handled key is not inserted, so apart from the exempted character only
                    // digits reach the box.
                    e.Handled = true;
                }
            }
        }

        private void mdTeltaRex_ClickCancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void mdTeltaRex_ClickOK(object sender, EventArgs e)
        {
            Apply();
        }
    }
}
