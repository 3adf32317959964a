/*
 * Talks over HTTP to a local marking-code module that exposes JSON endpoints. The module is used
 * to get its status, start its initialization and check a batch of marking codes. LmChzHelper is
 * the entry point: it turns a directory device or an untyped object into a LocalChzDevice, creates
 * the UniversalResponse the caller receives, and routes the call to LmChzV2 when VersionType is 1
 * and to LmChzV1 for any other value. Each version class builds a fresh RestSharp request against
 * its own /api/v1 or /api/v2 path, maps HTTP codes and service status strings onto a boolean plus
 * Header, Description and Note texts, and logs through AppLogs. Of these methods, only
 * LmChzV2.Check reads shared state, the ChzCommonHelper.lmInfo token.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.API.LocalChz;
using LormeVan.DeviceManager.Models.Devices_v3;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Класс для работы с локальным модулем ЧЗ
    /// </summary>
    public class LmChzHelper
    {
        /// <summary>
        /// Есть ли подключенные локальные модули
        /// </summary>
        public static bool IsAny { get { return DevicesRegistry.OfTypeActive<LocalChzDevice>().Any(); } }

        /// <summary>Состояние модуля, заданного полями устройства справочника (FLocalChzEdit).</summary>
        public static Boolean GetStatus(Devices_v2 device, out UniversalResponse universalResponse, Boolean isAddLog = true) =>
            GetStatus(DeviceMapper_v3.ToV3(device) as LocalChzDevice, out universalResponse, isAddLog);

        /// <summary>Инициализация модуля, заданного полями устройства справочника (FLocalChzEdit).</summary>
        public static Boolean Init(Devices_v2 device, out UniversalResponse universalResponse) =>
            Init(DeviceMapper_v3.ToV3(device) as LocalChzDevice, out universalResponse);

        /// <summary>
        /// Получить состояние локального модуля "ЧЗ"
        /// </summary>
        /// <param name="device">Конфигурация локального модуля "ЧЗ"</param>
        /// <param name="universalResponse">Ответ сервиса в виде структуры</param>
        /// <returns></returns>
        public static Boolean GetStatus(LocalChzDevice device, out UniversalResponse universalResponse, Boolean isAddLog = true)
        {
            // The response object is created before the null check, so the out parameter is
            // assigned on every path and a false result for a null device still carries this
            // default Header. The version classes fill this same instance in place rather than
            // returning a new one.
            universalResponse = new UniversalResponse() { Header = "Состояние не получено." };

            // A null device also arrives from the Devices_v2 overload when the mapped device is
            // not a LocalChzDevice, because the as cast yields null there.
            if (device == null)
                return false;

            // Only the value 1 selects the v2 endpoints; 0, 2 or any other value falls through to
            // LmChzV1. isAddLog is passed on unchanged, so the caller can silence every log entry
            // of the status query.
            if (device.VersionType == 1)
                return LmChzV2.GetStatus(device, universalResponse, isAddLog);
            else
                return LmChzV1.GetStatus(device, universalResponse, isAddLog);
        }

        /// <summary>
        /// Начать инициализацию локального модуля "ЧЗ"
        /// </summary>
        /// <param name="device">Конфигурация локального модуля "ЧЗ"</param>
        /// <param name="universalResponse">Ответ сервиса в виде структуры</param>
        /// <returns></returns>
        public static Boolean Init(LocalChzDevice device, out UniversalResponse universalResponse)
        {
            // Same pattern as GetStatus: the default Header is set first, so the out value exists
            // on every path, including the null return below.
            universalResponse = new UniversalResponse() { Header = "Инициализация не выполнена." };

            if (device == null)
                return false;

            // Routing matches GetStatus: VersionType 1 goes to the v2 endpoints, every other value
            // to v1.
            if (device.VersionType == 1)
                return LmChzV2.Init(device, universalResponse);
            else
                return LmChzV1.Init(device, universalResponse);
        }

        /// <summary>
        /// Проверка всех марок на наличие и корректность в БД "Честный знак"
        /// </summary>
        /// <param name="device">Выбранный локальный модуль(или для базового устройства)</param>
        /// <param name="excises">Список марок</param>
        /// <param name="responseStr">Результата проверки марок</param>
        /// <returns></returns>
        public static bool Check(Object device, List<String> excises, out String responseStr)
        {
            // Callers get an empty string, not null, on every false return from this method and
            // from both version classes.
            responseStr = string.Empty;

            LocalChzDevice localModule;
            // A null device means the configured module is used: the first active LocalChzDevice
            // from the registry is taken, so with several active modules the choice follows the
            // registry's ordering.
            if (device == null)
            {
                localModule = DevicesRegistry.OfTypeActive<LocalChzDevice>().FirstOrDefault();
                // With no active module registered, the check fails at once and no request is
                // sent.
                if (localModule == null)
                    return false;
            }

            else
            {
                // An object of any other type is rejected instead of falling back to the registry,
                // so it yields false with an empty responseStr.
                localModule = device as LocalChzDevice;
                if (localModule == null)
                    return false;
            }

            if (localModule == null)
                return false;

            // The list is handed on as is. Both version classes rewrite its entries in place, so
            // afterwards the caller's list holds the shortened codes.
            if (localModule.VersionType == 1)
                return LmChzV2.Check(localModule, excises, out responseStr);
            else
                return LmChzV1.Check(localModule, excises, out responseStr);
        }

    }

    /// <summary>
    /// Класс для работы с локальным модулем ЧЗ
    /// </summary>
    public class LmChzV2
    {
        #region Константы

        /// <summary>
        /// Endpoint paths relative to the device address; LmChzV1 uses the same three names under
        /// /api/v1.
        /// </summary>
        private const String API_INIT = "/api/v2/init";
        private const String API_STATUS = "/api/v2/status";
        private const String API_OUT_CHECK = "/api/v2/cis/outCheck";

        #endregion

        #region Открытые методы

        /// <summary>
        /// Начать инициализацию локального модуля "ЧЗ"
        /// </summary>
        /// <param name="device">Конфигурация локального модуля "ЧЗ"</param>
        /// <param name="universalResponse">Ответ сервиса в виде структуры</param>
        /// <returns></returns>
        public static Boolean Init(LocalChzDevice device, UniversalResponse universalResponse)
        {
            // Nothing here checks device for null; LmChzHelper.Init does that. A direct call with
            // null fails on device.Login, and the catch block below turns that into false with the
            // exception message in Note.
            try
            {
                // Login and Password are joined with a colon before encoding, e.g. login a and
                // password b become a:b, and the result is sent under the Basic scheme below.
                String base64Str = ConvertString.Base64Encode(device.Login + ":" + device.Password);
                // The body holds only the device Token wrapped in BaseRequest. The Basic header,
                // not this token, authenticates the init request itself.
                String requestJson = Serializing_v2.ToSerializeJson(new BaseRequest(device.Token), Formatting.Indented);

                // A new client is made on each call; the address goes through ToWithHttp to become
                // the base URL, and API_INIT is appended as the resource path.
                var client = new RestClient(device.Address.ToWithHttp());
                var request = new RestRequest(API_INIT, Method.POST);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "Basic " + base64Str);
                request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
                // A failed transfer does not reach the switch as an exception here but as status
                // code 0, which has its own case below.
                IRestResponse response = client.Post(request);

                // A null response is handled apart from the switch, because the switch reads
                // StatusCode from it.
                if (response == null)
                {
                    universalResponse.Description = "Не получен ответ от сервиса";
                    AppLogs.Warning("{0}. {1}.", device.Name, universalResponse.Description);
                    return false;
                }

                // Note is first filled with the numeric code and the reason phrase, e.g. 401 with
                // its phrase in brackets. The 0 case and a parsable error body overwrite it, while
                // the OK and 401 paths keep it.
                universalResponse.Note = String.Format("Ответ сервиса: {0} ({1})", (Int32)response.StatusCode, response.StatusDescription);

                switch (response.StatusCode)
                {
                    // Only 200 counts as success. Changing the Header is what tells the caller
                    // that initialization was started; Description is not touched on this path.
                    case System.Net.HttpStatusCode.OK:
                        universalResponse.Header = "Инициализация запущена.";
                        break;
                    // Status 0 means no HTTP status was received at all, which the code reports as
                    // the service not answering. This path and the 401 path return without writing
                    // a log entry.
                    case (System.Net.HttpStatusCode)0:
                        universalResponse.Description = "Сервис не отвечает";
                        universalResponse.Note = String.Format("Ответ сервиса: {0}.", (Int32)response.StatusCode);
                        return false;
                    case System.Net.HttpStatusCode.Unauthorized:
                        universalResponse.Description = "Ошибка авторизации проверьте логин и пароль.";
                        return false;
                    default:
                        universalResponse.Description = "Нераспознанная ошибка";
                        // For any other status, the body is read as a BaseResponse so the module's
                        // own ErrorCode and Reason can replace the generic Note. When
                        // deserialization yields null, only the generic Description is logged.
                        BaseResponse errorResponse = Serializing_v2.ToDeSerializeJson<BaseResponse>(response.Content);
                        if (errorResponse == null)
                        {
                            AppLogs.Warning("{0}. {1}.", device.Name, universalResponse.Description);
                        }
                        else
                        {
                            universalResponse.Note = String.Format("Ответ сервиса: {0} ({1})", errorResponse.ErrorCode, errorResponse.Reason);
                            AppLogs.Warning("{0}. {1}. {2}.", device.Name, universalResponse.Description, universalResponse.Note);
                        }
                        return false;
                }
                // Reached only through the OK case, because every other branch returns from inside
                // the switch.
                AppLogs.Info("{0}.{1}", device.Name, universalResponse.Header);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from serialization, from the client or from a null device,
                // becomes a false result. Header is left as it was, so with the helper's default
                // it still says initialization was not done.
                universalResponse.Description = "Неопознанная ошибка";
                universalResponse.Note = ex.Message;
                AppLogs.MessageLog(ex, "Method [LmChzV2.Init]");
                return false;
            }
        }

        /// <summary>
        /// Получить состояние локального модуля "ЧЗ"
        /// </summary>
        /// <param name="device">Конфигурация локального модуля "ЧЗ"</param>
        /// <param name="universalResponse">Ответ сервиса в виде структуры</param>
        /// <returns></returns>
        public static Boolean GetStatus(LocalChzDevice device, UniversalResponse universalResponse, Boolean isAddLog = true)
        {
            try
            {
                // Unlike the paths below, a null device returns false without writing anything
                // into universalResponse.
                if (device == null)
                    return false;

                String base64Str = ConvertString.Base64Encode(device.Login + ":" + device.Password);
                
                var client = new RestClient(device.Address.ToWithHttp());
                // The status query is a GET with no body, authenticated only by the Basic header.
                var request = new RestRequest(API_STATUS, Method.GET);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "Basic " + base64Str);
                IRestResponse response = client.Get(request);

                // Every log call in this method sits behind isAddLog, so a caller can query the
                // status without writing any log entries.
                if (response == null)
                {
                    universalResponse.Description = "Не получен ответ от сервиса";
                    if(isAddLog)
                        AppLogs.Warning("{0}. {1}.", device.Name, universalResponse.Description);
                    return false;
                }

                // Unlike Init, Note is not preset with the HTTP code. On 401 or 0 it keeps
                // whatever the caller's object held, or it gets the text set in that branch.
                switch (response.StatusCode)
                {
                    // HTTP 200 only means the service answered. The Header says the status was
                    // received, but the boolean result still depends on the status string parsed
                    // below, so a caller can see this Header together with false.
                    case System.Net.HttpStatusCode.OK:
                        universalResponse.Header = "Состояние получено.";
                        break;
                    case (System.Net.HttpStatusCode)0:
                        universalResponse.Description = "Сервис не отвечает";
                        universalResponse.Note = String.Format("Ответ сервиса: {0}.", (Int32)response.StatusCode);
                        return false;
                    case System.Net.HttpStatusCode.Unauthorized:
                        universalResponse.Description = "Ошибка авторизации проверьте логин и пароль.";
                        return false;
                    default:
                        universalResponse.Description = "Нераспознанная ошибка";
                        // Same error-body handling as in Init: the module's ErrorCode and Reason
                        // replace the Note when the body parses.
                        BaseResponse errorResponse = Serializing_v2.ToDeSerializeJson<BaseResponse>(response.Content);
                        if (errorResponse == null)
                        {
                            if (isAddLog)
                                AppLogs.Warning("{0}. {1}.", device.Name, universalResponse.Description);
                        }
                        else
                        {
                            universalResponse.Note = String.Format("Ответ сервиса: {0} ({1})", errorResponse.ErrorCode, errorResponse.Reason);
                            if (isAddLog)
                                AppLogs.Warning("{0}. {1}. {2}.", device.Name, universalResponse.Description, universalResponse.Note);
                        }
                        return false;
                }

                // The body must deserialize into StatusResponse. A null result makes the Status
                // access throw, and the catch turns that into false with the exception message in
                // Note.
                StatusResponse statusResponse = Serializing_v2.ToDeSerializeJson<StatusResponse>(response.Content);
                // Only ready gives true. not_configured points to the need for Init, sync_error
                // reports since when no synchronization happened, and any other string falls to
                // the default branch. A null Status matches no case label and also lands in the
                // default branch.
                switch (statusResponse.Status)
                {
                    case "ready":
                        // The newline splits Description into a readiness line and a line with the
                        // last synchronization time reported by the module.
                        universalResponse.Description = String.Format("Сервис готов к работе.\nПоследняя синхронизация:{0}", statusResponse.LastDateTime);
                        universalResponse.Note = String.Format("Версия: {0}", statusResponse.Version);
                        if (isAddLog)
                            AppLogs.Info("{0}. Состояние сервиса: {1} ({2})", device.Name, statusResponse.Status, statusResponse.Version);
                        break;
                    case "not_configured":
                        universalResponse.Description = "Требуется инициализация сервиса.";
                        universalResponse.Note = String.Format("Состояние сервиса: {0} ({1}).", statusResponse.Status, statusResponse.Version);
                        if (isAddLog)
                            AppLogs.Warning("{0}. {1}", device.Name, universalResponse.Note);
                        return false;
                    case "sync_error":
                        // The 72-hour figure is only message text. The decision that
                        // synchronization is overdue comes from the module sending sync_error, not
                        // from any time arithmetic here.
                        universalResponse.Description = String.Format("Синхронизация сервиса не выполнялась больше 72 часов (c {0}).", statusResponse.LastDateTime);
                        universalResponse.Note = String.Format("Состояние сервиса: {0} ({1}).", statusResponse.Status, statusResponse.Version);
                        if (isAddLog)
                            AppLogs.Warning("{0}. {1}", device.Name, universalResponse.Note);
                        return false;
                    default:
                        universalResponse.Description = "Имеются проблемы при работе с сервисом.";
                        // The raw status string and version go into Note, so an unknown state can
                        // still be identified from the UI or the log.
                        universalResponse.Note = String.Format("Состояние сервиса: {0} ({1}).", statusResponse.Status, statusResponse.Version);
                        if (isAddLog)
                            AppLogs.Warning("{0}. {1}", device.Name, universalResponse.Note);
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are reported through Description and Note, and MessageLog is also
                // skipped when isAddLog is false.
                universalResponse.Description = "Неопознанная ошибка";
                universalResponse.Note = ex.Message;
                if (isAddLog)
                    AppLogs.MessageLog(ex, "Method [LmChzV2.GetStatus]");
                return false;
            }
        }

        /// <summary>
        /// Проверка всех марок на наличие и корректность в БД "Честный знак"
        /// </summary>
        /// <param name="localModule">Выбранный локальный модуль</param>
        /// <param name="excises">Список марок</param>
        /// <param name="responseStr">Результата проверки марок</param>
        /// <returns></returns>
        public static bool Check(LocalChzDevice localModule, List<String> excises, out String responseStr)
        {
            // responseStr is set before the try, so every exit, including the catch, leaves it at
            // least empty.
            responseStr = string.Empty;
            try
            {
                // Each code is cut before it is sent: at the first character with code 29 if there
                // is one, otherwise to its first 21 characters. For example, ABC followed by
                // character 29 and XYZ becomes ABC, and a 30-character code without that character
                // keeps characters 0 to 20.
                CheckRequest checkRequest = new CheckRequest() { CisList = new List<CisItem>() };
                // Each shortened value is written back into excises, so the caller's list changes
                // too, and it is then wrapped as a CisItem. An empty list still sends a request
                // with an empty CisList.
                for (int i = 0; i < excises.Count; i++)
                {
                    var indexO = excises[i].IndexOf((Char)29);
                    excises[i] = indexO == -1 ? excises[i].SafeSubstring(0, 21) : excises[i].SafeSubstring(0, indexO);
                    checkRequest.CisList.Add(new CisItem() { Cis = excises[i] });
                }

                AppLogs.Info("{0}. Запуск проверки марок через локальный модуль ЧЗ.", localModule.Name);
                var base64Str = ConvertString.Base64Encode(localModule.Login + ":" + localModule.Password);
                var requestJson = Serializing_v2.ToSerializeJson(checkRequest, Formatting.Indented);

                var client = new RestClient(localModule.Address.ToWithHttp());
                var request = new RestRequest(API_OUT_CHECK, Method.POST);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Content-Type", "application/json");
                // Authorization depends on shared state. When ChzCommonHelper.lmInfo holds a
                // non-blank Token, the Token scheme with that value is sent and Login and Password
                // are not used. Otherwise the Basic credentials built above are sent.
                if (ChzCommonHelper.lmInfo == null || String.IsNullOrWhiteSpace(ChzCommonHelper.lmInfo.Token))
                    request.AddHeader("Authorization", "Basic " + base64Str);
                else
                    request.AddHeader("Authorization", "Token " + ChzCommonHelper.lmInfo.Token);
                request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
                IRestResponse response = client.Post(request);

                // Without a response, nothing is logged and responseStr stays empty.
                if (response == null)
                    return false;

                switch (response.StatusCode)
                {
                    // On 200 the raw body is logged in full and returned unparsed; reading the
                    // per-code results is left to the caller.
                    case System.Net.HttpStatusCode.OK:
                        AppLogs.Info("{0}. Получен результат проверки марок через локальный модуль ЧЗ.", localModule.Name);
                        AppLogs.Info(response.Content);
                        responseStr = response.Content;
                        return true;
                    case (System.Net.HttpStatusCode)0:
                        // Status 0 again stands for no HTTP answer, as in Init and GetStatus; here
                        // it only produces a warning.
                        AppLogs.Warning("{0}. Сервис не отвечает. Ответ сервиса: {1}.", localModule.Name, response.StatusCode);
                        return false;
                    case System.Net.HttpStatusCode.Unauthorized:
                    // 401 and 400 share one branch, and both are logged as the service needing
                    // initialization.
                    case System.Net.HttpStatusCode.BadRequest:
                        AppLogs.Warning("{0}. Требуется инициализация сервиса. Ответ сервиса: {1}.", localModule.Name, response.StatusCode);
                        return false;
                    default:
                        // Any other status is only logged by its code; the response body is not
                        // read on this path.
                        AppLogs.Warning("{0}. Имеются проблемы при работе с сервисом. Ответ сервиса: {1}.", localModule.Name, response.StatusCode);
                        return false;
                }
            }
            catch (Exception exception)
            {
                // Exceptions, including those from a null module or list, are only logged, and
                // responseStr keeps the empty string set at the start.
                AppLogs.MessageLog(exception, "Method [LmChzV2.Check]");
                return false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Класс для работы с локальным модулем ЧЗ старой версии
    /// </summary>
    public class LmChzV1
    {
        #region Константы

        /// <summary>
        /// Init and GetStatus below send the same requests and read the responses the same way as
        /// their LmChzV2 counterparts; they differ only in these paths and in the log tags.
        /// </summary>
        private const String API_INIT = "/api/v1/init";
        private const String API_STATUS = "/api/v1/status";
        private const String API_OUT_CHECK = "/api/v1/cis/outCheck";

        #endregion

        #region Открытые методы

        /// <summary>
        /// Начать инициализацию локального модуля "ЧЗ"
        /// </summary>
        /// <param name="device">Конфигурация локального модуля "ЧЗ"</param>
        /// <param name="universalResponse">Ответ сервиса в виде структуры</param>
        /// <returns></returns>
        public static Boolean Init(LocalChzDevice device, UniversalResponse universalResponse)
        {
            try
            {
                // Same Basic credentials and BaseRequest token body as in the v2 init.
                String base64Str = ConvertString.Base64Encode(device.Login + ":" + device.Password);
                String requestJson = Serializing_v2.ToSerializeJson(new BaseRequest(device.Token), Formatting.Indented);

                var client = new RestClient(device.Address.ToWithHttp());
                var request = new RestRequest(API_INIT, Method.POST);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "Basic " + base64Str);
                request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
                IRestResponse response = client.Post(request);

                if (response == null)
                {
                    universalResponse.Description = "Не получен ответ от сервиса";
                    AppLogs.Warning("{0}. {1}.", device.Name, universalResponse.Description);
                    return false;
                }

                // As in v2, Note starts with the HTTP code and reason phrase and is overwritten
                // only by the 0 case or a parsed error body.
                universalResponse.Note = String.Format("Ответ сервиса: {0} ({1})", (Int32)response.StatusCode, response.StatusDescription);

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        universalResponse.Header = "Инициализация запущена.";
                        break;
                    case (System.Net.HttpStatusCode)0:
                        universalResponse.Description = "Сервис не отвечает";
                        universalResponse.Note = String.Format("Ответ сервиса: {0}.", (Int32)response.StatusCode);
                        return false;
                    case System.Net.HttpStatusCode.Unauthorized:
                        universalResponse.Description = "Ошибка авторизации проверьте логин и пароль.";
                        return false;
                    default:
                        universalResponse.Description = "Нераспознанная ошибка";
                        BaseResponse errorResponse = Serializing_v2.ToDeSerializeJson<BaseResponse>(response.Content);
                        if (errorResponse == null)
                        {
                            AppLogs.Warning("{0}. {1}.", device.Name, universalResponse.Description);
                        }
                        else
                        {
                            universalResponse.Note = String.Format("Ответ сервиса: {0} ({1})", errorResponse.ErrorCode, errorResponse.Reason);
                            AppLogs.Warning("{0}. {1}. {2}.", device.Name, universalResponse.Description, universalResponse.Note);
                        }
                        return false;
                }
                AppLogs.Info("{0}.{1}", device.Name, universalResponse.Header);
                return true;
            }
            catch (Exception ex)
            {
                universalResponse.Description = "Неопознанная ошибка";
                universalResponse.Note = ex.Message;
                AppLogs.MessageLog(ex, "Method [LmChzV1.Init]");
                return false;
            }
        }

        /// <summary>
        /// Получить состояние локального модуля "ЧЗ"
        /// </summary>
        /// <param name="device">Конфигурация локального модуля "ЧЗ"</param>
        /// <param name="universalResponse">Ответ сервиса в виде структуры</param>
        /// <returns></returns>
        public static Boolean GetStatus(LocalChzDevice device, UniversalResponse universalResponse, Boolean isAddLog = true)
        {
            try
            {
                if (device == null)
                    return false;

                // The v1 status query is also a bodiless GET with Basic credentials.
                String base64Str = ConvertString.Base64Encode(device.Login + ":" + device.Password);
                
                var client = new RestClient(device.Address.ToWithHttp());
                var request = new RestRequest(API_STATUS, Method.GET);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "Basic " + base64Str);
                IRestResponse response = client.Get(request);

                if (response == null)
                {
                    universalResponse.Description = "Не получен ответ от сервиса";
                    if(isAddLog)
                        AppLogs.Warning("{0}. {1}.", device.Name, universalResponse.Description);
                    return false;
                }

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        universalResponse.Header = "Состояние получено.";
                        break;
                    case (System.Net.HttpStatusCode)0:
                        universalResponse.Description = "Сервис не отвечает";
                        universalResponse.Note = String.Format("Ответ сервиса: {0}.", (Int32)response.StatusCode);
                        return false;
                    case System.Net.HttpStatusCode.Unauthorized:
                        universalResponse.Description = "Ошибка авторизации проверьте логин и пароль.";
                        return false;
                    default:
                        universalResponse.Description = "Нераспознанная ошибка";
                        BaseResponse errorResponse = Serializing_v2.ToDeSerializeJson<BaseResponse>(response.Content);
                        if (errorResponse == null)
                        {
                            if (isAddLog)
                                AppLogs.Warning("{0}. {1}.", device.Name, universalResponse.Description);
                        }
                        else
                        {
                            universalResponse.Note = String.Format("Ответ сервиса: {0} ({1})", errorResponse.ErrorCode, errorResponse.Reason);
                            if (isAddLog)
                                AppLogs.Warning("{0}. {1}. {2}.", device.Name, universalResponse.Description, universalResponse.Note);
                        }
                        return false;
                }

                // The same status strings are expected as from the v2 module; a body that does not
                // deserialize ends in the catch block with false.
                StatusResponse statusResponse = Serializing_v2.ToDeSerializeJson<StatusResponse>(response.Content);
                // Only ready returns true; every other status, including an unknown or null one,
                // returns false after filling Description and Note.
                switch (statusResponse.Status)
                {
                    case "ready":
                        universalResponse.Description = String.Format("Сервис готов к работе.\nПоследняя синхронизация:{0}", statusResponse.LastDateTime);
                        universalResponse.Note = String.Format("Версия: {0}", statusResponse.Version);
                        if (isAddLog)
                            AppLogs.Info("{0}. Состояние сервиса: {1} ({2})", device.Name, statusResponse.Status, statusResponse.Version);
                        break;
                    case "not_configured":
                        universalResponse.Description = "Требуется инициализация сервиса.";
                        universalResponse.Note = String.Format("Состояние сервиса: {0} ({1}).", statusResponse.Status, statusResponse.Version);
                        if (isAddLog)
                            AppLogs.Warning("{0}. {1}", device.Name, universalResponse.Note);
                        return false;
                    case "sync_error":
                        universalResponse.Description = String.Format("Синхронизация сервиса не выполнялась больше 72 часов (c {0}).", statusResponse.LastDateTime);
                        universalResponse.Note = String.Format("Состояние сервиса: {0} ({1}).", statusResponse.Status, statusResponse.Version);
                        if (isAddLog)
                            AppLogs.Warning("{0}. {1}", device.Name, universalResponse.Note);
                        return false;
                    default:
                        universalResponse.Description = "Имеются проблемы при работе с сервисом.";
                        universalResponse.Note = String.Format("Состояние сервиса: {0} ({1}).", statusResponse.Status, statusResponse.Version);
                        if (isAddLog)
                            AppLogs.Warning("{0}. {1}", device.Name, universalResponse.Note);
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                universalResponse.Description = "Неопознанная ошибка";
                universalResponse.Note = ex.Message;
                if (isAddLog)
                    AppLogs.MessageLog(ex, "Method [LmChzV1.GetStatus]");
                return false;
            }
        }

        /// <summary>
        /// Проверка всех марок на наличие и корректность в БД "Честный знак"
        /// </summary>
        /// <param name="localModule">Выбранный локальный модуль</param>
        /// <param name="excises">Список марок</param>
        /// <param name="responseStr">Результата проверки марок</param>
        /// <returns></returns>
        public static bool Check(LocalChzDevice localModule, List<String> excises, out String responseStr)
        {
            responseStr = string.Empty;
            try
            {
                // Same shortening as in LmChzV2.Check, again rewriting the caller's list in place,
                // but no CisItem objects are built.
                for (int i = 0; i < excises.Count; i++)
                {
                    var indexO = excises[i].IndexOf((Char)29);
                    excises[i] = indexO == -1 ? excises[i].SafeSubstring(0, 21) : excises[i].SafeSubstring(0, indexO);
                }

                AppLogs.Info("{0}. Запуск проверки марок через локальный модуль ЧЗ.", localModule.Name);
                var base64Str = ConvertString.Base64Encode(localModule.Login + ":" + localModule.Password);
                // The v1 body is an anonymous object, so the codes go as a plain string array
                // under the property codes, e.g. codes holding ABC, instead of the v2 CisList of
                // objects.
                var requestJson = Serializing_v2.ToSerializeJson(new { codes = excises }, Formatting.Indented);

                var client = new RestClient(localModule.Address.ToWithHttp());
                var request = new RestRequest(API_OUT_CHECK, Method.POST);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Content-Type", "application/json");
                // v1 always uses the Basic credentials; the shared lmInfo token that LmChzV2.Check
                // may use is not read here.
                request.AddHeader("Authorization", "Basic " + base64Str);
                request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
                IRestResponse response = client.Post(request);

                if (response == null)
                    return false;

                // The status handling matches LmChzV2.Check: only 200 returns true and hands back
                // the raw body.
                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        AppLogs.Info("{0}. Получен результат проверки марок через локальный модуль ЧЗ.", localModule.Name);
                        AppLogs.Info(response.Content);
                        responseStr = response.Content;
                        return true;
                    case (System.Net.HttpStatusCode)0:
                        AppLogs.Warning("{0}. Сервис не отвечает. Ответ сервиса: {1}.", localModule.Name, response.StatusCode);
                        return false;
                    case System.Net.HttpStatusCode.Unauthorized:
                    case System.Net.HttpStatusCode.BadRequest:
                        AppLogs.Warning("{0}. Требуется инициализация сервиса. Ответ сервиса: {1}.", localModule.Name, response.StatusCode);
                        return false;
                    default:
                        AppLogs.Warning("{0}. Имеются проблемы при работе с сервисом. Ответ сервиса: {1}.", localModule.Name, response.StatusCode);
                        return false;
                }
            }
            catch (Exception exception)
            {
                // The log tag names LmChzV1, so entries from the two versions can be told apart.
                AppLogs.MessageLog(exception, "Method [LmChzV1.Check]");
                return false;
            }
        }

        #endregion
    }
}
