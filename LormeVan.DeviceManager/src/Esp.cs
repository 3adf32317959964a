/*
 * Talks to a local marking-code checking service over HTTPS with RestSharp. The constructor fixes
 * the base address and the endpoint paths from the device's protocol. Check posts codes through
 * Request and turns the JSON reply into a TspiotResponse, while CheckConnect and
 * GetLocalModuleInfo call the info endpoint. Each request first sets the static, process-wide
 * ServicePointManager options, including ValidateCertificate as the certificate callback.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.API.TSPIOT.ESP;
using LormeVan.DeviceManager.Models.Devices_v3;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace LormeVan.DeviceManager
{
  public class Esp : ITspiot
  {
    #region Локальные поля

    private readonly string API_CHECK;
    private readonly string API_INFO;
    private readonly TspiotDevice device;

    private string host = string.Empty;

    #endregion

    #region Constructors

    public Esp(TspiotDevice device)
    {
      this.device = device;

      // A blank address falls back to the service on localhost port 51401.
      host = string.IsNullOrWhiteSpace(device.Address) ? "https://localhost:51401" : device.Address.ToWithHttp(true);

      // A V3 device gets api/v3/info and api/v3/codes/check; every other protocol uses the v2
      // paths.
      var api = ApiVersion();
      API_INFO = "api/" + api + "/info";
      API_CHECK = "api/" + api + "/codes/check";
    }

    private string ApiVersion()
    {
      return device.Protocol == ETspiotProtocol.V3 ? "v3" : "v2";
    }

    #endregion

    #region Методы интерфейса ITspiot

    public UniversalResponse CheckConnect(bool isAddLog = true)
    {
      var response = new UniversalResponse();

      ServicePointManager.Expect100Continue = true;
      ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
      ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;

      RestClient client = new RestClient(host);
      RestRequest request = new RestRequest(API_INFO, Method.GET);
      request.AddHeader("Content-Type", "application/json");
      request.AddHeader("Accept", "application/json");

      var resp = client.Execute(request);

      if (isAddLog)
      {
        AppLogs.Info(string.Format("Проверка связи с ЕСМ: [{0}]\n{1}", resp.StatusCode, resp.Content));
      }

      // Only HTTP 200 counts as connected; Description joins the code and its text, e.g.
      // NotFound(Not Found).
      response.IsResult = resp.StatusCode == HttpStatusCode.OK;
      response.Description = string.Format("{0}({1})", resp.StatusCode, resp.StatusDescription);

      return response;
    }

    public bool Check(List<string> excises, out TspiotResponse tspiotResponse)
    {
      tspiotResponse = null;

	    // A failed request may still carry a JSON error body; if it parses, its Code and Message
	    // reach the caller, otherwise tspiotResponse stays null. Both cases return false.
	    if (!Request(excises, out var responseStr))
	    {
		    var errorResponse = responseStr.ToDeSerializeJson<BaseResponse>();
		    if (errorResponse == null)
		    {
			    return false;
		    }

		    tspiotResponse = new TspiotResponse(errorResponse.Code, errorResponse.Message);
		    return false;
	    }

			// Аварийный режим работы сервиса
      if (responseStr.Equals("Аварийный режим"))
      {
	      // Request substitutes this marker on HTTP 203. The check then succeeds with code 203 and
	      // an empty code list, and callers can tell this case apart by ErrorCode.
	      tspiotResponse = new TspiotResponse(203, "Сервис работает в аварийном режиме.");
	      tspiotResponse.Codes = Array.Empty<BusinesLogic.API.ChestnyZnak.Code>();
	      return true;
      }
	    
      var objBaseResponse = responseStr.ToDeSerializeJson<BaseResponse>();
      if (objBaseResponse == null)
      {
	      return false;
      }

      // Only the first CodesResponse entry is used; a missing entry or empty Codes gives false
      // with tspiotResponse still null.
      var r = objBaseResponse.CodesResponse?.FirstOrDefault();
      if (r == null)
      {
	      return false;
      }

      var reqData = string.Empty;
      if (r.IsCheckedOffline)//была произведена проверка ОФФЛАЙН
      {
	      reqData = "&Inst=" + r.Inst + "&Ver=" + r.Version;
      }

      if (r.Codes == null || r.Codes.Length == 0)
      {
        return false;
      }

      // Example: ReqId abc, ReqTimestamp 100, offline with Inst 7 and Ver 2 gives
      // UUID=abc&Time=100&Inst=7&Ver=2; an online check ends after Time.
      tspiotResponse = new TspiotResponse(r.Codes)
      {
        IsOffline = r.IsCheckedOffline,
        ReqData = string.Format("UUID={0}&Time={1}", r.ReqId, r.ReqTimestamp) + reqData
      };

      if (r.IsCheckedOffline)
      {
        AppLogs.MessageLog("ТС ПИоТ. Выполнена ОФФЛАЙН проверка марок.");
      }

      return true;
    }
    
    /// <summary>
    /// Returns true with the body for 200 and with the marker string for 203. It returns false for
    /// any other status, a null response or an exception, and the body is still kept so Check can
    /// read error details.
    /// </summary>
    private bool Request(List<string> excises, out string responseStr)
    {
      responseStr = string.Empty;

      try
      {
        AppLogs.Info("{0}. Запуск проверки марок через ТСПИоТ.", device.Name);
        var clientInfo = new BaseRequest().Init().ClientInfo;
        string requestBody;

        //сохранение обратной совместимости (чтобы для протокола v1 и v2 отправлялся тот же запрос, что и раньше)
        if (device.Protocol == ETspiotProtocol.V3)
        {
	        // V3 sends each code as an object with a Cis field, older protocols a plain string
	        // array.
	        requestBody = new BaseRequestV3
	        {
		        ClientInfo = clientInfo,
		        Codes = excises.Select(code => new CisCode
		        {
			        Cis = code
		        }).ToArray()
	        }.ToSerializeJson(Formatting.Indented);
        }
        else
        {
	        requestBody = new BaseRequest
	        {
		        ClientInfo = clientInfo,
		        Codes = excises.ToArray(),
	        }.ToSerializeJson(Formatting.Indented);
        }

        ServicePointManager.Expect100Continue = true;
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;

        RestClient client = new RestClient(host);
        RestRequest request = new RestRequest(API_CHECK, Method.POST);
        request.AddHeader("Accept", "application/json");
        request.AddHeader("Content-Type", "application/json");
        request.AddParameter("application/json", requestBody, ParameterType.RequestBody);

        var response = client.Post(request);

        if (response == null)
        {
          return false;
        }

        responseStr = response.Content;

        switch (response.StatusCode)
        {
          // RestSharp reports status 0 when no HTTP response arrived, e.g. when the service is not
          // running.
          case 0:
            AppLogs.Warning("{0}. Сервис не отвечает. Ответ сервиса: {1}.", device.Name, response.StatusCode);
            return false;

          case HttpStatusCode.OK:
            AppLogs.Info("{0}. Получен результат проверки марок через ТСПИоТ.", device.Name);
            AppLogs.Info(response.Content);
            return true;

          case HttpStatusCode.NonAuthoritativeInformation:
            AppLogs.MessageLog(responseStr);
            responseStr = "Аварийный режим";
            AppLogs.Warning("{0}. Аварийный режим. Ответ сервиса: {1}.", device.Name, response.StatusCode);
            return true;

          default:
            AppLogs.Warning("{0}. Имеются проблемы при работе с сервисом. Ответ сервиса: {1}.", device.Name, response.StatusCode);
            return false;
        }
      }
      catch (Exception exc)
      {
        AppLogs.MessageLog(exc, LogHeader: "Method [Esp.Check]");
        return false;
      }
    }
    
    public bool GetLocalModuleInfo()
    {
      try
      {
        ServicePointManager.Expect100Continue = true;
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;

        RestClient client = new RestClient(host);
        RestRequest request = new RestRequest(API_INFO, Method.GET);
        request.AddHeader("Content-Type", "application/json");
        request.AddHeader("Accept", "application/json");

        var response = client.Get(request);

        if (response == null)
        {
          return false;
        }

        var result = response.Content.ToDeSerializeJson<InfoResponse>();
        if (result?.LocalModuleInfo == null)
        {
          return false;
        }

        // This static field is shared with other code; each successful call overwrites it, and
        // failures leave the previous value.
        ChzCommonHelper.lmInfo = result.LocalModuleInfo;
        return true;
      }
      catch (Exception exc)
      {
        AppLogs.MessageLog(exc, LogHeader: "Method [Esp.GetLocalModuleInfo]");
        return false;
      }
    }

    #endregion

    /// <summary>
    /// Accepts a certificate without policy errors. With errors it is accepted only for an
    /// HttpWebRequest whose target host matches the configured service host, ignoring case, so
    /// requests to any other host are rejected.
    /// </summary>
    private bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
      if (sslPolicyErrors == SslPolicyErrors.None)
      {
        return true;
      }

      var webRequest = sender as HttpWebRequest;
      return webRequest != null
        && Uri.TryCreate(host, UriKind.Absolute, out var serviceUri)
        && string.Equals(webRequest.RequestUri.Host, serviceUri.Host, StringComparison.OrdinalIgnoreCase);
    }
  }
}
