/*
 * Talks over HTTP to the transport module of the active DmdkDevice found in DevicesRegistry.
 * GetStatus sends a GET to the status path and turns the HTTP status into a UniversalResponse with
 * a Russian header and description. SendCheque builds a Cheque from the receipt data, keeping only
 * items whose good subtype is PROD, serializes it to XML, uploads it as a multipart file and
 * parses the XML reply. On success it stores the reply's sign and URL in data.SignUTM and
 * data.UrlUTM. On most failures it clears both, and several paths also put a message into
 * data.Response.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using RestSharp;
using System;
using System.Linq;
using System.Net;
using System.Text;

namespace LormeVan.DeviceManager.API.DmDk
{
    public class TransportModuleDmDk
    {
        #region [ Const ]

        /// <summary>
        /// Relative path that RestSharp appends to the device base address for the status GET.
        /// </summary>
        private const string API_STATUS = "/check/tm";
        private const string FILE_NAME = "cheque.xml";

        #endregion

        #region [ Properties ]

		/// <summary>
		/// True when the registry holds at least one active DmdkDevice; SendCheque uses only the
		/// first one returned.
		/// </summary>
		public static bool IsDevice => DevicesRegistry.OfTypeActive<DmdkDevice>().Any();

		#endregion

		#region [ Public methods ]

        /// <summary>
        /// Returns true only for 200 and 429. The out value starts with the "not obtained" header,
        /// so every failure path keeps that header.
        /// </summary>
        public static bool GetStatus(DmdkDevice device, out UniversalResponse universalResponse)
        {
            universalResponse = new UniversalResponse
            {
                Header = "Состояние не получено."
            };

            try
            {
                // A null device or connection gives a null address, which the blank check catches,
                // so device.Name is read only once an address exists.
                var address = device?.Connection?.ToAddress();
                if (string.IsNullOrWhiteSpace(address))
                {
                    universalResponse.Description = "Не указан адрес подключения";
                    return false;
                }

                var client = new RestClient(address.ToWithHttp(false));
                var request = new RestRequest(API_STATUS, Method.GET);

                var response = client.Get(request);
                if (response == null)
                {
					universalResponse.Description = "Не получен ответ от сервиса";
					AppLogs.Warning("{0}. {1}.", device.Name, universalResponse.Description);
					return false;
                }

                // Status 0 means no HTTP status was received, for example when the connection
                // failed.
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        universalResponse.Header = "Состояние получено.";
                        universalResponse.Description = response.Content;
                        return true;

                    // 429 is Too Many Requests; it still returns true, with the rate-limit note in
                    // Header and no Description set.
                    case (HttpStatusCode)429:
                        universalResponse.Header = "Состояние не получено.\nЧастота использования метода – не более 10 раз в сутки.";
                        return true;

                    case (HttpStatusCode)0:
                        universalResponse.Description = "Сервис не отвечает";
                        universalResponse.Note = $"Ответ сервиса: {(int)response.StatusCode}.";
                        return false;

                    case HttpStatusCode.Unauthorized:
                        universalResponse.Description = $"Ошибка авторизации проверьте логин и пароль.";
                        return false;

                    // Unlisted statuses are logged with their number and reason phrase, for
                    // example "Ответ сервиса: 500 (Internal Server Error)".
                    default:
                        universalResponse.Description = "Нераспознанная ошибка";
                        universalResponse.Note = $"Ответ сервиса: {(int)response.StatusCode} ({response.StatusDescription})";
                        AppLogs.Warning("{0}. {1}. {2}.", device.Name, universalResponse.Description, universalResponse.Note);
						return false;
                }
            }
            catch (Exception exc)
            {
                // Exceptions from building or executing the request end here and are logged with
                // the method name.
                universalResponse.Description = "Неопознанная ошибка";
                universalResponse.Note = exc.Message;

                AppLogs.MessageLog(exc, $"Method [{nameof(TransportModuleDmDk)}.{nameof(GetStatus)}]");
                return false;
            }
        }

        /// <summary>
        /// Returns true when there is nothing to send or the module answered with a non-empty sign.
        /// A missing device, a missing address or a null response returns false and leaves data
        /// unchanged.
        /// </summary>
        public static bool SendCheque(Scripts.DataTemplate data, bool isFail = false)
        {
            try
            {
                /* Selecting all marked products */
                var items = data.GetReceiptPrintItems(true)
                    .Where(i => i.Good.Property.GoodSubType == EGoodSubType.PROD)
                    .ToList();

                // A receipt with no PROD items counts as success; sign and URL are cleared so no
                // earlier value is left on data.
                if (items.Count == 0)
                {
                    data.UrlUTM = string.Empty;
                    data.SignUTM = string.Empty;
                    return true;
                }

                /* Getting device */
                var device = DevicesRegistry.OfTypeActive<DmdkDevice>().FirstOrDefault();
                // No active device, or a blank address, returns false without a message in
                // data.Response.
                if (device == null)
                {
                    return false;
                }

                var address = device.Connection?.ToAddress();
                if (string.IsNullOrWhiteSpace(address))
                {
                    return false;
                }

                /* Prepare data */
                var cheque = string.IsNullOrWhiteSpace(data.opData.Organization.TaxNumber)
                    ? new Cheque()
                    : new ChequeKpp();

				// A blank TaxNumber selected plain Cheque, otherwise ChequeKpp. The timestamp uses
				// local time as ddMMyyHHmm: ten digits, day first, two-digit year, no separators.
				cheque.DateTime = DateTime.Now.ToString("ddMMyyHHmm");
                cheque.INN = data.opData.Organization.IdentityNumber;
                cheque.Kassa = data.DeviceSerialNumber;
                cheque.Address = data.opData.Organization.Address;
                cheque.Name = data.opData.Organization.PrintName;
                cheque.Number = $"{data.ReceiptNumber}";
                cheque.Shift = $"{data.ShiftNumber}";

                // Only the ChequeKpp branch fills KPP, so the kpp attribute appears only with a
                // non-blank TaxNumber.
                if (cheque is ChequeKpp kppCheque)
                {
                    kppCheque.KPP = data.opData.Organization.TaxNumber;
                }

                foreach (var item in items)
                {
                    // Prices get two decimals and a dot whatever the culture: 123.4 prints as
                    // 123,40 under a comma culture and becomes 123.40. Operations other than Out
                    // add a minus, giving -123.40.
                    string pOut = data.opData.OperType == ECodeOperationType.Out
                        ? $"{item.PriceOut:0.00}".Replace(",", ".")
                        : "-" + $"{item.PriceOut:0.00}".Replace(",", ".");

                    // Barcode is null when the item has no mark, and XmlSerializer then leaves out
                    // the barcode attribute.
                    cheque.Bottles.Add(new Bottle
                    {
                        Barcode = item.ItemMark?.SafeMark,
                        Price = pOut
                    });
                }

                /* Sending data */
                string body = Serializing_v2.SerializeXmlNoNameSpace(cheque);
                // The serialized XML is UTF-8 encoded and sent as file content rather than as the
                // raw request body.
                byte[] fileData = Encoding.UTF8.GetBytes(body);

                // The POST goes to the base address plus /xml. A Timeout of -1 is the infinite
                // value, so the call has no client-side time limit.
                var client = new RestClient(address.ToWithHttp(false) + "/xml") { Timeout = -1 };
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Disposition", "form-data; name = \"xml_file\"");
                // The multipart field xml_file carries the bytes under the file name cheque.xml
                // with type application/xml.
                request.AddFile("xml_file", fileData, FILE_NAME, "application/xml");

                var response = client.Execute(request);
                if (response == null)
                {
                    return false;
                }

                // default is listed first but runs only when no case matches. Every status except
                // 0, 400 and 404, including 200 and other errors, is therefore parsed as an XML
                // reply.
                switch (response.StatusCode)
                {
                    default:
                        AppLogs.Info("{0}. Получение ответа на запрос от ТМ.", device.Name);

                        // A parse failure throws and lands in the catch below. Error is checked
                        // before Sign, so a reply that has both counts as a failure.
                        var resp = Serializing_v2.DeserializeFromXmlString<A>(response.Content);
                        if (!string.IsNullOrWhiteSpace(resp.Error))
                        {
                            AppLogs.Warning("{0}. Получено сообщение об ошибке: \n{1}", device.Name, resp.Error);

                            data.Response = resp.Error;
                            data.UrlUTM = string.Empty;
                            data.SignUTM = string.Empty;
                            return false;
                        }

                        if (string.IsNullOrWhiteSpace(resp.Sign))
                        {
                            AppLogs.Warning("{0}. Получен пустой ответ.", device.Name);

                            data.Response = $"{device.Name}. Получен пустой ответ.";
                            data.UrlUTM = string.Empty;
                            data.SignUTM = string.Empty;
                            return false;

                        }

                        // Url is stored as received even if blank; only Sign has to be non-empty
                        // for success.
                        data.SignUTM = resp.Sign;
                        data.UrlUTM = resp.Url;

                        AppLogs.Info("{0}. Подпись: {1}\nСсылка:{2}", device.Name, resp.Sign, resp.Url);
                        return true;

                    // Status 0 (no HTTP status), 400 and 404 are not parsed; the message keeps the
                    // numeric code and reason phrase.
                    case (HttpStatusCode)0:
                    case HttpStatusCode.BadRequest:
                    case HttpStatusCode.NotFound:
                        data.Response = $"Ответ сервиса: {(int)response.StatusCode} ({response.StatusDescription})";
                        data.UrlUTM = string.Empty;
                        data.SignUTM = string.Empty;

                        AppLogs.Warning("{0}. {1}.", device.Name, data.Response);
                        return false;
                }
            }
            catch (Exception exc)
            {
                // Any exception, including XML serialization or parsing errors, ends here.
                // data.Response gets the text that AppLogs.MessageLog returns, and sign and URL
                // are cleared.
                data.Response = AppLogs.MessageLog(exc, "Возникла ошибка при отправке в ТМ. Пожалуйста свяжитесь со специалистом.",
                    ELogStatus.Error);

                data.UrlUTM = string.Empty;
                data.SignUTM = string.Empty;
                return false;
            }
        }

        #endregion
    }
}
