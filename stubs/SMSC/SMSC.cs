// Stand-in for the smsc.ru gateway client class SMSC: there is no gateway here, so every message is answered as not sent.
// Members as 009 AuthClientMethods.SendSMS calls them: SMSC_LOGIN, SMSC_PASSWORD, send_sms(...) returning the answer
// whose third element is the status ("0" = sent).

public class SMSC
{
    public string SMSC_LOGIN;
    public string SMSC_PASSWORD;

    /// <returns>Ответ шлюза; третий элемент - состояние отправки.</returns>
    public string[] send_sms(string phones, string message, int translit, string time, int id, int format, string sender, string query)
    {
        return new[] { string.Empty, string.Empty, "нет связи со шлюзом СМС" };
    }
}
