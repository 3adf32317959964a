using System;
using System.Configuration;
using System.Linq;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Отправка отчётов и сообщений через бота Телеграм (Bot API). Адрес API и токен бота задаются
    /// параметрами TelegramApiUrl и TelegramBotToken файла конфигурации приложения.
    /// </summary>
    public static class Telegram_api
    {
        private static string ApiURL => (ConfigurationManager.AppSettings["TelegramApiUrl"] ?? "https://api.telegram.org/") + "bot" + ConfigurationManager.AppSettings["TelegramBotToken"] + "/";

        private static bool IsConfigured => !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["TelegramBotToken"]);

        /// <summary>
        /// Найти чат, в который пользователь отправил боту код
        /// </summary>
        public static long GetChatID(string code, bool isGroup)
        {
            return MessengerCommon.GetChatID(IsConfigured, ApiURL + "getUpdates", code, isGroup);
        }

        /// <summary>
        /// Отправить сообщение в чат (пустой chatId - чаты из настроек)
        /// </summary>
        public static bool SendMessage(string text, string chatId, bool isGroup, bool isSupport)
        {
            if (string.IsNullOrWhiteSpace(chatId))
                chatId = isSupport ? CurrentSettings_v2.SupportTelegramChatID : isGroup ? CurrentSettings_v2.TelegramGroupChatID : CurrentSettings_v2.TelegramChatID;

            return MessengerCommon.Send(IsConfigured, ApiURL + "sendMessage", new { chat_id = chatId, text }) != null;
        }

        /// <summary>
        /// Отправить файл в чат техподдержки; accident - номер обращения (идентификатор сообщения)
        /// </summary>
        public static bool SendDocument(string caption, string filePath, out long accident)
        {
            accident = 0;
            if (!IsConfigured || string.IsNullOrWhiteSpace(CurrentSettings_v2.SupportTelegramChatID))
                return false;

            try
            {
                var client = new RestClient(ApiURL + "sendDocument");
                var request = new RestRequest(Method.POST);
                request.AddParameter("chat_id", CurrentSettings_v2.SupportTelegramChatID);
                request.AddParameter("caption", caption);
                request.AddFile("document", filePath);
                IRestResponse response = client.Execute(request);
                if (!response.IsSuccessful)
                    return false;

                accident = JObject.Parse(response.Content)["result"]?["message_id"]?.Value<long>() ?? 0;
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Telegram_api.SendDocument]", ELogStatus.Error, false, true);
                return false;
            }
        }
    }

    /// <summary>
    /// Отправка сообщений через бота MAX. Адрес API и токен бота - параметры MaxApiUrl и MaxBotToken файла конфигурации.
    /// </summary>
    public static class MAX_api
    {
        private static string ApiURL => ConfigurationManager.AppSettings["MaxApiUrl"] ?? "https://botapi.max.ru/";

        private static bool IsConfigured => !string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["MaxBotToken"]);

        private static string Token => "?access_token=" + ConfigurationManager.AppSettings["MaxBotToken"];

        public class AgeResponse
        {
            public bool IsResult { get; set; }
            public string Description { get; set; } = string.Empty;
        }

        public static long GetChatID(string code, bool isGroup)
        {
            return MessengerCommon.GetChatID(IsConfigured, ApiURL + "updates" + Token, code, isGroup);
        }

        public static bool SendMessage(string text, string chatId, bool isGroup, bool isSupport)
        {
            if (string.IsNullOrWhiteSpace(chatId))
                chatId = isGroup ? CurrentSettings_v2.MaxGroupChatID : CurrentSettings_v2.MaxChatID;

            return MessengerCommon.Send(IsConfigured, ApiURL + "messages" + Token + "&chat_id=" + chatId, new { text }) != null;
        }

        /// <summary>
        /// Подтверждение возраста покупателя по QR-коду MAX
        /// </summary>
        public static AgeResponse GetAge(string qrCode)
        {
            JObject result = MessengerCommon.Send(IsConfigured, ApiURL + "age" + Token, new { qr = qrCode });
            if (result == null)
                return new AgeResponse { IsResult = false, Description = "Не удалось проверить возраст через MAX." };

            return new AgeResponse
            {
                IsResult = result["is_adult"]?.Value<bool>() ?? false,
                Description = result["description"]?.ToString() ?? string.Empty
            };
        }
    }

    internal static class MessengerCommon
    {
        internal static JObject Send(bool isConfigured, string url, object body)
        {
            if (!isConfigured)
            {
                AppLogs.MessageLog("Бот для отправки сообщений не настроен.", ELogStatus.Warning, false);
                return null;
            }

            try
            {
                var client = new RestClient(url);
                var request = new RestRequest(Method.POST);
                request.AddJsonBody(body);
                IRestResponse response = client.Execute(request);
                if (!response.IsSuccessful || string.IsNullOrWhiteSpace(response.Content))
                {
                    AppLogs.MessageLog($"Не удалось отправить сообщение: {response.StatusDescription}", ELogStatus.Warning, false);
                    return null;
                }

                return JObject.Parse(response.Content);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [MessengerCommon.Send]", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Ищет в последних сообщениях боту текст code и возвращает идентификатор чата (0 - не найден)
        /// </summary>
        internal static long GetChatID(bool isConfigured, string url, string code, bool isGroup)
        {
            if (!isConfigured)
                return 0;

            try
            {
                IRestResponse response = new RestClient(url).Execute(new RestRequest(Method.GET));
                if (!response.IsSuccessful)
                    return 0;

                var chat = JObject.Parse(response.Content).SelectTokens("$..message")
                    .FirstOrDefault(m => m["text"]?.ToString() == code)?["chat"];
                return chat?["id"]?.Value<long>() ?? 0;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [MessengerCommon.GetChatID]", ELogStatus.Error, false, true);
                return 0;
            }
        }
    }
}
