using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using RestSharp;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Сведения о действующей лицензии (заполняются LicenseAPI.CheckLicense)
    /// </summary>
    public static class LicenseInfo
    {
        public static string Name { get; set; } = string.Empty;

        public static string Type { get; set; } = string.Empty;

        /// <summary>
        /// Лицензия действительна
        /// </summary>
        public static bool IsStatus { get; set; }

        /// <summary>
        /// Лицензия не для продажи (NFR)
        /// </summary>
        public static bool IsNFR { get; set; }
    }

    /// <summary>
    /// Хранилище лицензии
    /// </summary>
    public static class LicenseStore
    {
        /// <summary>
        /// Актуальный файл лицензии
        /// </summary>
        public static string LicenseFile => Paths.PathDataApp + "uno.lic";
    }
}

namespace LormeVan.BusinesLogic.API
{
    /// <summary>
    /// Код оборудования для привязки лицензии
    /// </summary>
    public static class HardwareInfo
    {
        public static string deviceId = string.Empty;

        public static bool GetDeviceId()
        {
            string source = string.Join("|", Environment.MachineName, Environment.ProcessorCount, Environment.OSVersion.VersionString, Environment.UserDomainName);
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(source));
                deviceId = string.Concat(hash.Select(b => b.ToString("X2")));
            }

            return !string.IsNullOrWhiteSpace(deviceId);
        }
    }

    /// <summary>
    /// Клиент сервера лицензий (веб-API). Адрес задаётся параметром LicenseApiUrl в файле конфигурации приложения.
    /// </summary>
    public static class LicenseAPI
    {
        /// <summary>
        /// Адрес сервера лицензий
        /// </summary>
        public static string ApiURL => ConfigurationManager.AppSettings["LicenseApiUrl"] ?? "http://127.0.0.1:5090/api/license/";

        /// <summary>
        /// Токен пользователя личного кабинета (FLogin)
        /// </summary>
        private static string token;

        private class LicenseResponse
        {
            public bool IsStatus { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
            public bool IsNFR { get; set; }
            public string License { get; set; }
            public string Token { get; set; }
        }

        /// <summary>
        /// Проверить лицензию (ключ из файла uno.lic или переданный) на сервере лицензий
        /// </summary>
        public static bool CheckLicense(string keyLicense = null)
        {
            LicenseInfo.IsStatus = false;
            LicenseInfo.IsNFR = false;
            LicenseInfo.Name = string.Empty;
            LicenseInfo.Type = string.Empty;

            try
            {
                if (keyLicense == null && File.Exists(LicenseStore.LicenseFile))
                    keyLicense = File.ReadAllText(LicenseStore.LicenseFile, Encoding.UTF8);

                if (string.IsNullOrWhiteSpace(keyLicense))
                {
                    AppLogs.MessageLog("Лицензия не найдена.", ELogStatus.Warning, false);
                    return false;
                }

                HardwareInfo.GetDeviceId();
                if (!Post("check", new { License = keyLicense.Trim(), DeviceId = HardwareInfo.deviceId, Version = CurrentSettings_v2.SoftwareVersion }, out LicenseResponse result))
                    return false;

                LicenseInfo.IsStatus = result.IsStatus;
                LicenseInfo.IsNFR = result.IsNFR;
                LicenseInfo.Name = result.Name ?? string.Empty;
                LicenseInfo.Type = result.Type ?? string.Empty;
                return LicenseInfo.IsStatus;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [LicenseAPI.CheckLicense]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Получить демо-лицензию для кода оборудования
        /// </summary>
        public static bool GetDemoLicense(string deviceId, string version)
        {
            return Post("demo", new { DeviceId = deviceId, Version = version }, out LicenseResponse result) && SaveLicense(result.License);
        }

        /// <summary>
        /// Получить лицензию клиента (нужен вход в личный кабинет)
        /// </summary>
        public static bool GetStandartLicense(string deviceId, string name, string email)
        {
            return Post("standart", new { DeviceId = deviceId, Name = name, Email = email, Token = token }, out LicenseResponse result) && SaveLicense(result.License);
        }

        /// <summary>
        /// Найти клиента по e-mail
        /// </summary>
        public static bool GetClient(string email, out string name)
        {
            name = string.Empty;
            if (!Post("client", new { Email = email, Token = token }, out LicenseResponse result))
                return false;

            name = result.Name ?? string.Empty;
            return true;
        }

        /// <summary>
        /// Вход в личный кабинет
        /// </summary>
        public static bool Login(string email, string password)
        {
            if (!Post("login", new { Email = email, Password = password }, out LicenseResponse result) || string.IsNullOrWhiteSpace(result.Token))
                return false;

            token = result.Token;
            return true;
        }

        public static void ClearToken()
        {
            token = null;
        }

        private static bool SaveLicense(string keyLicense)
        {
            if (string.IsNullOrWhiteSpace(keyLicense))
                return false;

            File.WriteAllText(LicenseStore.LicenseFile, keyLicense, Encoding.UTF8);
            return true;
        }

        private static bool Post(string method, object data, out LicenseResponse result)
        {
            result = null;
            try
            {
                var client = new RestClient(ApiURL);
                var request = new RestRequest(method, Method.POST);
                request.AddJsonBody(data);

                IRestResponse response = client.Execute(request);
                if (response == null || !response.IsSuccessful || string.IsNullOrWhiteSpace(response.Content))
                {
                    AppLogs.MessageLog($"Сервер лицензий недоступен: {ApiURL}", ELogStatus.Warning, false);
                    return false;
                }

                result = JsonConvert.DeserializeObject<LicenseResponse>(response.Content);
                return result != null;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [LicenseAPI.Post]", ELogStatus.Error, false, true);
                return false;
            }
        }
    }
}
