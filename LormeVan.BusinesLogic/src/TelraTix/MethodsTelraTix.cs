using System;
using System.Configuration;
using System.Data;
using System.Media;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using RestSharp;
using Newtonsoft.Json;

namespace LormeVan.BusinesLogic.TelraTix
{
    /// <summary>
    /// Static helpers for the loyalty-card service. Each call posts a CardPr body to ApiURL and
    /// reads the reply as a Customer. Failures are logged and returned as null or false; nothing is
    /// thrown to the caller.
    /// </summary>
    public static class MethodsTelraTix
	{
        #region Константы и Переменные

        /// <summary>
        /// Секретный ключ
        /// </summary>
        private static string ApiKey = "YOUR_API_KEY";
        /// <summary>
        /// Ссылка для запроса данных из API TelraTix
        /// </summary>
        public const string ApiURL = "https://card.mhand.ru/cardpr";

        #endregion
     
        /// <summary>
        /// Получение скидок между праздниками из API
        /// </summary>
        /// <param name="IsInfo">Отобразить расчётную скидку</param>
        /// <param name="CurrentDiscount">Текущий размер скидки для сравнения с расчётным</param>
        /// <returns>Размер скидки</returns>
        /// <remarks>
        /// Значения из API: 
        /// 10	Через сутки после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней). 
        /// 20	Через 2 дня после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 30	Через 3 дня после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней). 
        /// 40	Через 4 дня после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 50	Через 5 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 60	Через 6 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 70	Через  7 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 80	Через  8 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 90	Через 9 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 95	Через 10 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// </remarks>
		public static decimal GetDiscount(bool IsInfo = false, decimal CurrentDiscount = 0)
		{
			// With the loyalty integration off, the caller's discount passes through unchanged.
			if (!CurrentSettings_v2.IsTelraTix)
                return CurrentDiscount;

            // "-1" in TelraTixDiscount marks the promotion as stopped, and StopDiscount writes it
            // when given null. Only an info request gets -1 back; a sale keeps its current
            // discount.
            if(CurrentSettings_v2.TelraTixDiscount == "-1")
            {
                if (IsInfo)
                    return -1;
                else
                    return CurrentDiscount;
            }

            // Any other value must parse as the promotion start date. A setting that does not
            // parse leaves the discount as it is.
            if (!DateTime.TryParse(CurrentSettings_v2.TelraTixDiscount, out DateTime start))
                return CurrentDiscount;

            DateTime end = DateTime.Now;
            // ts.Days counts whole days only, so 1 day and 23 hours gives 1.
            TimeSpan ts = end - start;

			// Math.Abs makes a start date in the future count the same as one in the past: three
			// days ahead and three days behind both give 30. Days 0 to 13 raise the discount step
			// by step, in pairs of days up to day 9 and one day at a time after that.
			switch (Math.Abs(ts.Days))
			{
				case 0:
				case 1:
                    // Each step only ever raises the discount. On day 1 a caller at 10 gets 20,
                    // while a caller already at 25 keeps 25.
                    CurrentDiscount = new decimal(20) >= CurrentDiscount ? new decimal(20) : CurrentDiscount;
					return CurrentDiscount;
				case 2:
				case 3:
                    CurrentDiscount = new decimal(30) >= CurrentDiscount ? new decimal(30) : CurrentDiscount;
                    return CurrentDiscount;
				case 4:
				case 5:
                    CurrentDiscount = new decimal(40) >= CurrentDiscount ? new decimal(40) : CurrentDiscount;
                    return CurrentDiscount;
				case 6:
				case 7:
                    CurrentDiscount = new decimal(50) >= CurrentDiscount ? new decimal(50) : CurrentDiscount;
                    return CurrentDiscount;
				case 8:
				case 9:
                    CurrentDiscount = new decimal(60) >= CurrentDiscount ? new decimal(60) : CurrentDiscount;
                    return CurrentDiscount;
				case 10:
                    CurrentDiscount = new decimal(70) >= CurrentDiscount ? new decimal(70) : CurrentDiscount;
                    return CurrentDiscount;
				case 11:
                    CurrentDiscount = new decimal(80) >= CurrentDiscount ? new decimal(80) : CurrentDiscount;
                    return CurrentDiscount;
				case 12:
                    CurrentDiscount = new decimal(90) >= CurrentDiscount ? new decimal(90) : CurrentDiscount;
                    return CurrentDiscount;
				case 13:
                    CurrentDiscount = new decimal(95) >= CurrentDiscount ? new decimal(95) : CurrentDiscount;
                    return CurrentDiscount;
				// From 14 days on, nothing is added. StopDiscount restarts the count when exactly
				// 14 days have passed.
				default:
                    return CurrentDiscount;
			}
		}

        /// <summary>
        /// WorkAround для <see cref="LormeVan.BusinesLogic.TelraTix.MethodsTelraTix.GetDiscount(bool, decimal)"/>
        /// </summary>
        /// <param name="day">Количество дней, прошедших с начала праздника</param>
        /// <returns>Размер скидки</returns>
        /// <remarks>
        /// Значения из API: 
        /// 10	Через сутки после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней). 
        /// 20	Через 2 дня после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 30	Через 3 дня после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней). 
        /// 40	Через 4 дня после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 50	Через 5 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 60	Через 6 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 70	Через  7 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 80	Через  8 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 90	Через 9 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// 95	Через 10 дней после Дня матери в порядке очереди(ее может получить каждый участник 1 раз в 14 дней).
        /// </remarks>
        public static double GetDiscount(double day) 
        {
            // Maps whole days since the start to a discount, rising from 0 to 90 by day 13. For
            // example, day 4 gives 20. Only whole numbers match a case, so 2.5, a negative value
            // or anything above 13 falls to default and gives 0.
            switch (day)
            {
				case 0:
				case 1:
					return 0;
				case 2:
				case 3:
					return 10;
				case 4:
					return 20;
				case 5:
					return 30;
				case 6:
				case 7:
					return 40;
				case 8:
				case 9:
					return 50;
				case 10:
					return 60;
				case 11:
					return 70;
				case 12:
					return 80;
				case 13:
					return 90;
				default:
					return 0;
			}
        }

        /// <summary>
        /// Выключить скидку, если скидки не предвидится
        /// </summary>
        /// <param name="DateDiscount">Значение скидки в конфиге(Это или текуще дата или -1)</param>
        public static void StopDiscount(object DateDiscount) 
        {
            // Nothing is written to the settings while the integration is off.
            if (!CurrentSettings_v2.IsTelraTix)
                return;

            // A null argument stores "-1", the marker GetDiscount treats as a stopped promotion.
            CurrentSettings_v2.TelraTixDiscount = DateDiscount == null ? "-1" : DateDiscount.ToString();

            // "-1" or any other non-date value ends here, so there is no restart check without a
            // start date.
            if (!DateTime.TryParse(CurrentSettings_v2.TelraTixDiscount, out DateTime start))
                return;

            DateTime end = DateTime.Now;

            // When exactly 14 whole days have passed since the start, in either direction, the
            // start date moves to today and the GetDiscount steps begin again from day 0. At 15
            // days or more nothing happens, so a restart needs this call to run on the 14th day.
            if (Math.Abs((end - start).Days) == 14)
            {
                // The new date goes through Configuration as well as into the in-memory setting,
                // so both hold the same start date.
                Configuration.AddUpdateRecord("TelraTixDiscount", end.ToShortDateString(), 0);
                CurrentSettings_v2.TelraTixDiscount = end.ToShortDateString();
                ApplicationLog.AddRecord(AppLogs.MessageLog("Выполнен автоматический запуск скидок МегаХенд", ELogStatus.Information, false), ELogStatus.Information, "TeltaRex Commerce");
            }
        }

        /// <summary>
        /// Получить информацию о партнёре/клиенте в TelraTix
        /// </summary>
        /// <param name="CardNumber">Номер карты клиента</param>
        /// <returns>
        /// Информацию о партнёре
        /// Код партнера: card.customer.code
        /// Дата рождения: card.customer.birthday
        /// Бонус: card.customer.bonus
        /// Баланс: card.customer.balance
        /// Текстовая ошибка: card.customer.error
        /// </returns>
        public static Customer GetCustomer(string CardNumber)
        {
            // Declared outside the try so the catch can log whatever response text arrived before
            // the failure.
            string content = string.Empty;
            try
            {
                string param = string.Empty;
                var client = new RestClient(ApiURL);
                // The request carries only the card number; the reply is read as a Customer.
                var cardPr = new CardPr() { Key = ApiKey, Method = "getCustomer", Customer = new Customer() { CardNumber = CardNumber } };
                param = JsonConvert.SerializeObject(cardPr, Newtonsoft.Json.Formatting.Indented);
                var request = new RestRequest();
                request.AddJsonBody(param);
                request.Method = Method.POST;

                IRestResponse response = client.Post(request);
                if (response == null)
                {
                    AppLogs.MessageLog($"Не удалось получить ответ от сервиса {ApiURL}", ELogStatus.Warning);
                    return null;
                }
                
                content = response.Content;

                // An empty body deserializes to null and is reported as no information.
                var customer = JsonConvert.DeserializeObject<Customer>(content);
                if (customer == null)
                {
                    AppLogs.MessageLog($"Не удалось получить информацию от {ApiURL} по карте {CardNumber}", ELogStatus.Warning);
                    return null;
                }

                // A card that is not found gives a Customer with Success false rather than null.
                // Callers can tell "no such card" apart from "no usable reply", which is null.
                if (!customer.Success)
                {
                    AppLogs.MessageLog($"Не удалось найти клиента с картой {CardNumber} через {ApiURL}", ELogStatus.Warning);
                    return new Customer() { Success = false };
                }
                AppLogs.MessageLog($"Получена информация от {ApiURL} по карте {CardNumber}. Процент бонуса: {customer.Bonus}", ELogStatus.Information);
                return customer;

            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, content);
                // Any exception, including a body that is not JSON, also gives null.
                return null;
            }
        }

        /// <summary>
        /// Создание/регистрация нового партнёра для накопительной скидки
        /// </summary>
        /// <param name="customer">Данные о покупателe</param>
        /// <returns>Результат операции</returns>
        public static bool AddCustomer(Customer customer)
        {
            string content = string.Empty;
            try
            {
                string param = string.Empty;
                var client = new RestClient(ApiURL);
                // The caller's Customer is sent as it is. Its null string members are left out of
                // the JSON because of NullValueHandling.Ignore.
                var cardPr = new CardPr() { Key = ApiKey, Method = "addCustomer", Customer = customer };
                param = JsonConvert.SerializeObject(cardPr, Newtonsoft.Json.Formatting.Indented);
                var request = new RestRequest();
                request.AddJsonBody(param);
                request.Method = Method.POST;

                IRestResponse response = client.Post(request);
            
                if (response == null)
                {
                    AppLogs.MessageLog($"Не удалось получить ответ от сервиса {ApiURL}", ELogStatus.Warning, true);
                    return false;
                }

                content = response.Content;

                var customerResult = JsonConvert.DeserializeObject<Customer>(content);
                if (customerResult == null)
                {
                    AppLogs.MessageLog($"Не удалось получить корректный ответ от сервиса {ApiURL}", ELogStatus.Warning, true);
                    return false;
                }

                // Only Success decides the result here; ErrorMessage is not checked, unlike in
                // AddBalance.
                if (!customerResult.Success)
                {
                    AppLogs.MessageLog($"Не удалось создать клиента с картой {customer.CardNumber} через {ApiURL}", ELogStatus.Warning, true);
                    return false;
                }

                AppLogs.MessageLog($"Создан клиент с картой {customer.CardNumber} через сервис {ApiURL}");
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, content);
                return false;
            }
        }

        /// <summary>
        /// Повторная отправка накопительных баллов из базы данных, не отправленных в TelraTix по каким-либо причинам
        /// <see cref="LormeVan.BusinesLogic.Bonuses.GetBonusesNotSend()"/>
        /// </summary>
        public static void ReSendBalance()
        {
            try
            {
                // Rows of points that did not reach the service earlier. Each row that goes
                // through now is marked Active, and a row that fails again stays for the next
                // call.
                DataTable dt = Bonuses.GetBonusesNotSend();

                if (dt == null || dt.Rows.Count == 0)
                    return;

                foreach (DataRow dr in dt.Rows)
                {
                    // Transaction holds the card number and the phone separated by '|'. The phone
                    // part may be missing, which gives an empty phone.
                    string[] Transaction = dr["Transaction"].ToString().Split('|');
                    string cardNumber = Transaction[0];

                    // Rows without a card number are skipped and stay unsent.
                    if (string.IsNullOrWhiteSpace(cardNumber))
                        continue;
                    
                    string Phone = Transaction.Length > 1 ? Transaction[1] : string.Empty;

                    // A Sum that does not parse is sent as 0 instead of stopping the run.
                    decimal.TryParse(dr["Sum"].ToString(), out decimal Sum);

                    // Notifications are off, and an empty GUID means every resend gets a new
                    // operation ID.
                    if (AddBalance(cardNumber, Phone, Sum, dr["ObjectName"].ToString(), false, ""))
                    {
                        // The status changes only after the service confirms, so a failed send
                        // leaves the row for the next call.
                        Bonuses.UpdateBonuseStatus(Convert.ToInt32(dr["ID"]), EBonuseStatus.Active);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the whole loop, and the rows after the failing one wait for
                // the next call.
                AppLogs.MessageLog(ex, "Метод [MethodsTelraTix.ReSendBalance]");
            }
        }

        /// <summary>
        /// Добавление баланса клиенту
        /// </summary>
        /// <param name="cardNumber">Номер карты клиента</param>
        /// <param name="Sum">Изменение суммы баланса</param>
        /// <param name="Phone">Номер телефона клиента</param>
        /// <param name="objectName">Название объекта/подразделения компании</param>
        /// <param name="IsMessage">Сформировать уведомление</param>
        /// <param name="GUID">Уникальный номер операции</param>
        /// <returns>Результат операции</returns>
        public static bool AddBalance(string cardNumber, string Phone, decimal Sum, string objectName = "", bool IsMessage = false, string GUID = "")
        {
            // With the integration off, true is returned so that callers treat the points as
            // handled.
            if (!CurrentSettings_v2.IsTelraTix)
                return true;
            
            // Card numbers of 8 characters or fewer are refused before any request is made.
            if (string.IsNullOrWhiteSpace(cardNumber) || cardNumber.Length <= 8)
            {
                AppLogs.MessageLog("Отсутствует номер карты партнёра или номер имеет не корректную длинну. Обновление баланса бонусов невозможно.");
                return false;
            }

            string content = string.Empty;
            try
            {
                string param = string.Empty;
                // An empty GUID gets a new one, so each such call counts as a separate operation
                // at the service.
                GUID = string.IsNullOrWhiteSpace(GUID) ? Guid.NewGuid().ToString() : GUID;

                var client = new RestClient(ApiURL);
                CardPr cardPr = new CardPr();
                cardPr.Key = ApiKey;
                cardPr.Method = "addBalance";
                cardPr.Customer = new Customer() { CardNumber = cardNumber, Phone = Phone, Sum = Sum, TransactionID = GUID, Store = objectName };
                param = JsonConvert.SerializeObject(cardPr, Newtonsoft.Json.Formatting.Indented);

                // The logged copy leaves out Key, so the key is not written to the log with the
                // request.
                string logParam = JsonConvert.SerializeObject(new CardPr() { Method = cardPr.Method, Customer = cardPr.Customer }, Newtonsoft.Json.Formatting.Indented);
                AppLogs.MessageLog($"Отправляемые данные в {ApiURL}: {logParam}", ELogStatus.Information);

                var request = new RestRequest();
                request.AddJsonBody(param);
                request.Method = Method.POST;

                IRestResponse response = client.Post(request);
                if (response == null)
                {
                    AppLogs.MessageLog($"Не удалось получить информацию от {ApiURL} и изменить баланс на сумму {Sum} по карте {cardNumber}", ELogStatus.Warning, IsMessage);
                    return false;
                }

                content = response.Content;

                var customer = JsonConvert.DeserializeObject<Customer>(content);
                // Here success means the reply has no error text. A reply with no "error" counts
                // as done even if its success flag is false.
                if (customer == null || !string.IsNullOrWhiteSpace(customer.ErrorMessage))
                {
                    AppLogs.MessageLog($"Не удалось изменить баланс на сумму {Sum} по карте {cardNumber}", ELogStatus.Warning, IsMessage);
                    return false;
                }

                AppLogs.MessageLog($"Успешное изменение баланса на сумму {Sum} по карте {cardNumber}", ELogStatus.Information, IsMessage);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, content);
                return false;
            }
        }

    }

    /// <summary>
    /// Request body for the loyalty-card service; null members are left out of the JSON.
    /// </summary>
    public class CardPr
    {
        /// <summary>
        /// Код авторизации
        /// </summary>
        [JsonProperty("key", NullValueHandling = NullValueHandling.Ignore)]
        public string Key { get; set; }
        /// <summary>
        /// Вызываемый метод
        /// </summary>
        [JsonProperty("method", NullValueHandling = NullValueHandling.Ignore)]
        public string Method { get; set; }
        /// <summary>
        /// /Данные о партнере
        /// </summary>
        [JsonProperty("customer", NullValueHandling = NullValueHandling.Ignore)]
        public Customer Customer { get; set; }
    }

    /// <summary>
    /// Used both for requests and for replies. Non-nullable members such as Success, Bonus and Sum
    /// are always written, with Sum as 0 when it is not set. A reply that lacks "success" reads as
    /// false.
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// Номер карты
        /// </summary>
        [JsonProperty("cardNumbers", NullValueHandling = NullValueHandling.Ignore)]
        public string CardNumber { get; set; }

        /// <summary>
        /// Успешность операции поиска
        /// </summary>
        [JsonProperty("success", NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }
    
        /// <summary>
        /// Имя 
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }
    
        /// <summary>
        /// Фамилия
        /// </summary> 
        [JsonProperty("surname", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }
    
        /// <summary>
        /// Отчество
        /// </summary> 
        [JsonProperty("middlename", NullValueHandling = NullValueHandling.Ignore)]
        public string MiddleName { get; set; }

        /// <summary>
        /// День рождения для бонусной программы
        /// </summary> 
        [JsonProperty("birthday", NullValueHandling = NullValueHandling.Ignore)]
        public string Birthday { get; set; }
   
        /// <summary>
        /// Email 
        /// </summary> 
        [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }

        /// <summary>
        /// Телефон 
        /// </summary> 
        [JsonProperty("phone", NullValueHandling = NullValueHandling.Ignore)]
        public string Phone { get; set; }

        /// <summary>
        /// Процент бонуса
        /// </summary>
        [JsonProperty("bonus", NullValueHandling = NullValueHandling.Ignore)]
        public decimal Bonus { get; set; }


        /// <summary>
        /// Накопительная скидка
        /// </summary>
        [JsonProperty("discount", NullValueHandling = NullValueHandling.Ignore)]
        public decimal Discount { get; set; }

        /// <summary>
        /// Текущий баланс
        /// </summary>
        [JsonProperty("balance", NullValueHandling = NullValueHandling.Ignore)]
        public decimal Balance { get; set; }

        /// <summary>
        /// Сумма изменения баланса
        /// </summary>
        [JsonProperty("sum", NullValueHandling = NullValueHandling.Ignore)]
        public decimal Sum { get; set; }

        /// <summary>
        /// Текстовая ошибка
        /// </summary>
        [JsonProperty("error", NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Дополнительная информация
        /// </summary>
        [JsonProperty("transactionId", NullValueHandling = NullValueHandling.Ignore)]
        public string TransactionID { get; set; }

        /// <summary>
        /// Заведение, в котором была совершена покупка
        /// </summary>
        [JsonProperty("store", NullValueHandling = NullValueHandling.Ignore)]
        public string Store { get; set; }
    }
}
