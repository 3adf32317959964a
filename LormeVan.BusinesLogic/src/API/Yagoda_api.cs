/*
 * A client for the bonus service's POS API. Each call builds a URL from the base address, the
 * partner identifier and a phone number, sends the stored key in a Basic Authorization header, and
 * maps the JSON reply onto the Common type. The read calls return null after logging when the
 * response is null, the status is not 200 or an exception occurs. Saving a profile returns true
 * only when the reply's status field is "OK". The static helpers build an instance from the
 * current settings for a single call. SendOperation turns an operation's payment and detail rows
 * into a Common request for PostData.
 */
using Newtonsoft.Json;
using NLog;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;


namespace LormeVan.BusinesLogic.API
{
    public partial class Yagoda_api
    {
        /// <summary>
        /// Sent exactly as stored after "Basic "; no encoding is applied here.
        /// </summary>
        private string apiKey;//ключ для авторизации в сервисе Ягода
        private string encriptID;//идентификатор партнёра в сервисе Ягода
        private const string ApiURL = "https://base.yagodaa.ru/yagoda/posv8";//url в сервисе Ягода

        #region Конструкторы

        /// <summary>
        /// Reads the key and the partner identifier from the current settings at construction, so a
        /// later change to the settings does not reach an existing instance.
        /// </summary>
        public Yagoda_api()
        {
            apiKey = CurrentSettings_v2.BonusesServiceAPIKey;
            encriptID = CurrentSettings_v2.BonusesServiceCompanyID;
        }

        public Yagoda_api(string apiKey, string encriptID)
        {
            this.apiKey = apiKey;
            this.encriptID = encriptID;
        }

        #endregion

        #region Функции общего назначения

        /// <summary>
        /// Самый обший метод для работы с данными пользователей в сервисе Ягода
        /// </summary>
        /// <param name="userTel">Телефон, по которому мы получаем информацию о партнёре</param>
        /// <returns></returns>
        public static LormeVan.BusinesLogic.API.Yagoda.Common GetCustomer(string userTel = "70000000000")
        {
            // A new instance is made for each call, so the settings are read again every time.
            Yagoda_api con = new Yagoda_api();
            return con.GetJsonInfo(userTel);
        }

        /// <summary>
        /// Более специфичный метод для создания партнёра в сервисе Ягода
        /// </summary>
        /// <param name="customer">Профиль пользователя</param>
        /// <returns></returns>
        public static bool CreateCustomer(LormeVan.BusinesLogic.API.Yagoda.Common customer)
        {
            Yagoda_api con = new Yagoda_api();
            return con.SaveProfile(customer);
        }

        #endregion

        #region Получение информации о партнёре

        /// <summary>
        /// Получить общую информацию о партнёре
        /// </summary>
        /// <param name="userTel">Телефон, по которому мы получаем информацию о партнёре</param>
        /// <returns></returns>
        public LormeVan.BusinesLogic.API.Yagoda.Common GetJsonInfo(string userTel = "70000000000")
        {
            try
            {
                // With partner P and phone T, the URL becomes {ApiURL}/P/getJsonInfo/T; the phone
                // is inserted without escaping.
                var url = $"{ApiURL}/{encriptID}/getJsonInfo/{userTel}";

                RestClient client = new RestClient(url);
                var request = new RestRequest();
                request.Method = Method.GET;

                request.AddHeader("Authorization", $"Basic {apiKey}");

                request.AddHeader("Accept", "application/json");

                var response = client.Get(request);

                if (response == null)
                {
                    AppLogs.MessageLog("Не удалось получить информацию от " + ApiURL, ELogStatus.Warning);
                    return null;
                }

                // Only 200 is accepted, and there is no retry; every other status is logged with
                // its description and returns null.
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        break;

                    default:
                        AppLogs.MessageLog("Не удалось получить информацию от " + ApiURL + ". Ответ сервиса: " + response.StatusDescription, ELogStatus.Warning);
                        return null;
                }

                string content = response.Content;

                // An empty body deserializes to null, which is returned as is, so callers see the
                // same null as for a failure.
                LormeVan.BusinesLogic.API.Yagoda.Common resposeObj = JsonConvert.DeserializeObject<LormeVan.BusinesLogic.API.Yagoda.Common>(content);

                return resposeObj;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [Yagoda_api.GetJsonInfo]", ELogStatus.Information);
                return null;
            }
        }

        /// <summary>
        /// Получить баланс пользователя
        /// </summary>
        /// <param name="userTel">Телефон, по которому мы получаем информацию о партнёре</param>
        /// <returns></returns>
        public LormeVan.BusinesLogic.API.Yagoda.Common GetBalance(string userTel = "70000000000")
        {
            try
            {
                // Sends the same request as GetJsonInfo except for the getBalance path segment,
                // and reads the reply into Common as well.
                var url = $"{ApiURL}/{encriptID}/getBalance/{userTel}";

                RestClient client = new RestClient(url);
                var request = new RestRequest();
                request.Method = Method.GET;

                request.AddHeader("Authorization", $"Basic {apiKey}");

                request.AddHeader("Accept", "application/json");

                var response = client.Get(request);

                if (response == null)
                {
                    AppLogs.MessageLog("Не удалось получить информацию от " + ApiURL, ELogStatus.Warning);
                    return null;
                }

                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        break;

                    default:
                        AppLogs.MessageLog("Не удалось получить информацию от " + ApiURL + ". Ответ сервиса: " + response.StatusDescription, ELogStatus.Warning);
                        return null;
                }

                string content = response.Content;

                LormeVan.BusinesLogic.API.Yagoda.Common resposeObj = JsonConvert.DeserializeObject<LormeVan.BusinesLogic.API.Yagoda.Common>(content);

                return resposeObj;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [Yagoda_api.GetBalance]", ELogStatus.Information);
                return null;
            }
        }

        /// <summary>
        /// Отправка запроса на создание нового партнёра
        /// </summary>
        /// <param name="customer">Информация о партнёре</param>
        /// <returns></returns>
        private bool SaveProfile(LormeVan.BusinesLogic.API.Yagoda.Common customer)
        {
            try
            {
                // The phone for the path comes from customer.UserTel, and the same object is
                // posted as the body, where its null members are left out by the Ignore settings.
                var url = $"{ApiURL}/{encriptID}/saveprofile/{customer.UserTel}";

                var body = JsonConvert.SerializeObject(customer, Newtonsoft.Json.Formatting.Indented);
                RestClient client = new RestClient(url);
                var request = new RestRequest();
                request.Method = Method.POST;
                request.AddHeader("Authorization", $"Basic {apiKey}");
                request.AddHeader("Accept", "application/json");
                request.AddParameter("", body, "application/json", ParameterType.RequestBody);
                var response = client.Post(request);

                if (response == null)
                {
                    AppLogs.MessageLog("Не удалось создать партнёра в сервисе Ягода.", ELogStatus.Warning);
                    return false;
                }

                // The HTTP status is not checked; success depends only on the body's status field.
                // An empty body deserializes to null, so reading Status throws and the catch
                // returns false.
                LormeVan.BusinesLogic.API.Yagoda.Common resposeObj = JsonConvert.DeserializeObject<LormeVan.BusinesLogic.API.Yagoda.Common>(response.Content);

                if (resposeObj.Status != "OK") return false;

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [Yagoda_api.SaveProfile]", ELogStatus.Information);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Отправка инормации об операции в сервис Ягода
        /// </summary>
        /// <param name="opData">Информация об операции</param>
        /// <param name="sumMinus">Сумма списания</param>
        /// <param name="sumPlus">Сумма прибавления</param>
        /// <returns></returns>
        public bool SendOperation(BusinesLogic.OperationData opData, out decimal sumMinus, out decimal sumPlus)
        {
            // Both outputs are set to zero first, so they hold 0 if the method fails before
            // PostData runs.
            sumMinus = 0;
            sumPlus = 0;

            try
            {
                var customer = new LormeVan.BusinesLogic.API.Yagoda.Common();

                customer.BuyerTel = opData.Partner.Phone;
                // The check number is the object's prefix followed by the document number, so
                // prefix A and document 15 give A15. The time is the current local time, to the
                // minute.
                customer.CheckNo = String.Format("{0}{1}", opData.Object.DocPrefix, opData.CurrentDoc);
                customer.CheckDateTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm");
                customer.Uuid = Guid.NewGuid().ToString();
                customer.Seller = CurrentSettings_v2.ActiveUser.DisplayName;
                customer.ShopName = opData.Object.PrintName;
                customer.ShopCode = opData.Object.Code;

                // The check amount is the full operation total, including any part paid with
                // bonuses.
                customer.CheckAmount = opData.TotalSum;



                // Each payment row with a non-zero sum can set PayType, so the last such row
                // decides it. Rows with ID 3 then ID 5 end with "Наличный" and take PayByBonus
                // from row 5, while rows with ID 1 then ID 3 end with "Безналичный". Rows with any
                // other ID are ignored.
                foreach (System.Data.DataRow dr in opData.dtPayClientSum.Rows)
                {
                    //если сумма операции = нулю, продлолжаем
                    if (Convert.ToDecimal(dr["SumDefault"]) == 0) continue;

                    switch (Convert.ToInt32(dr["ID"]))
                    {
                        case 1://нал
                            customer.PayType = "Наличный";
                            break;
                        case 3://безнал
                            customer.PayType = "Безналичный";
                            break;
                        case 5://бонусы
                            customer.PayType = "Наличный";
                            // The bonus sum is also returned to the caller through sumMinus.
                            sumMinus = Convert.ToDecimal(dr["SumDefault"]);
                            customer.PayByBonus = sumMinus;
                            break;
                        default:
                            break;
                    }
                }

                // Goods carry the quantity and unit price from each Details row; Good computes
                // cost from these when it is serialized.
                customer.Goods = new List<BusinesLogic.API.Yagoda.Good>();

                foreach (System.Data.DataRow dr in opData.dsDetails.Tables["Details"].Rows)
                {
                    BusinesLogic.API.Yagoda.Good good = new BusinesLogic.API.Yagoda.Good
                    {
                        GoodsName = dr["PrintName"].ToString(),
                        Qty = Convert.ToDecimal(dr["Quantity"]),
                        Price = Convert.ToDecimal(dr["PriceOut"]),
                    };

                    customer.Goods.Add(good);
                }

                // PostData receives the finished request and supplies both sumPlus and the final
                // result.
                return PostData(customer, out sumPlus);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [Yagoda_api.SendOperation]", ELogStatus.Information);
                return false;
            }
        }
    }
}
