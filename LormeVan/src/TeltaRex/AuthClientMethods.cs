/*
 * Sends a text message to a phone number through an SMS provider picked by a configured integer.
 * The provider login and password are read from configuration and decrypted once, when the object
 * is built. SendSMS then branches on that integer: zero logs an error shown to the user, one sends
 * through the SMSC client, and any other value returns false.
 */
using System.Linq;
using System.Text;

namespace LormeVan.TeltaRex
{
    public class AuthClientMethods
    {
        /// <summary>
        /// Какой сервис смс используется
        /// </summary>
        private int SMSService;
        /// <summary>
        /// Логин к сервису смс
        /// </summary>
        private string SMSServiceLogin { get; set; }
        /// <summary>
        /// Пароль к сервису смс
        /// </summary>
        private string SMSServicePassword { get; set; }

        /// <summary>
        /// конструктор
        /// </summary>
        public AuthClientMethods()
        {
            // A missing setting falls back to 0, which makes SendSMS refuse to send.
            SMSService = BusinesLogic.Configuration_v2.GetInt("SMSService", 0);

            SMSServiceLogin = BusinesLogic.Configuration_v2.Get("SMSServiceLogin");
            // Decrypt runs only on a non-blank stored value; a blank or missing one becomes an
            // empty string.
            SMSServiceLogin = string.IsNullOrWhiteSpace(SMSServiceLogin) ? string.Empty : BusinesLogic.Crypto.Decrypt(SMSServiceLogin);

            SMSServicePassword = BusinesLogic.Configuration_v2.Get("SMSServicePassword");
            SMSServicePassword = string.IsNullOrWhiteSpace(SMSServicePassword) ? string.Empty : BusinesLogic.Crypto.Decrypt(SMSServicePassword);
        }

        /// <summary>
        /// отправить смс клиенту
        /// </summary>
        /// <param name="Phone">телефон</param>
        /// <param name="MessageText">текст смс сообщения</param>
        /// <returns></returns>
        public bool SendSMS(string Phone, string MessageText)
        {
            StringBuilder addData = new StringBuilder();
            switch (this.SMSService)
            {
                case 0:
                    BusinesLogic.AppLogs.MessageLog("Для отправки не выбран и не настроен СМС сервис", BusinesLogic.ELogStatus.Error, showMessage: true);
                    return false;
                case 1://Сервис smsc.ru
                    addData.Append("pp=YOUR_PARTNER_ID");

                    SMSC sms = new SMSC();
                    sms.SMSC_LOGIN = SMSServiceLogin;
                    sms.SMSC_PASSWORD = SMSServicePassword;
                    // The extra parameter string built above is passed as the last argument; the
                    // returned array is read at index 2 below.
                    string[] smsAnswer = sms.send_sms(Phone, MessageText, 0, string.Empty, 0, 0, "TeltaRex", addData.ToString());

                    // Only the exact text "0" at index 2 counts as success; any other value is
                    // shown to the user as the service answer.
                    if (smsAnswer[2] == "0")
                    {
                        BusinesLogic.AppLogs.MessageLog("СМС сообщение отправлено успешно!", showMessage: false);
                        return true;
                    }
                    else
                    {
                        BusinesLogic.AppLogs.MessageLog("Не удалось отправить сообщение, ответ сервиса: " + smsAnswer[2], BusinesLogic.ELogStatus.Error, showMessage: true);
                        return false;
                    }
                default:
                    return false;
            }
        }
    }
}
