namespace LormeVan.DeviceManager.POS.RU.Sber
{
    /// <summary>
    /// Ответ шлюза: код ошибки ("0" - без ошибки) и её текст.
    /// </summary>
    public class Base
    {
        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Регистрация заказа на сумму в копейках.
    /// </summary>
    public class Register
    {
        public Register(string orderNumber, int amount)
        {
            OrderNumber = orderNumber;
            Amount = amount;
        }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string OrderNumber { get; set; }

        public int Amount { get; set; }
    }

    public class RegisterResponse : Base
    {
        public string OrderId { get; set; }

        /// <summary>
        /// Ссылка, по которой строится QR код оплаты.
        /// </summary>
        public string FormUrl { get; set; }
    }

    /// <summary>
    /// Запрос состояния (или отмены) заказа.
    /// </summary>
    public class StatusRequest
    {
        public StatusRequest(string orderId)
        {
            OrderId = orderId;
        }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string OrderId { get; set; }
    }

    public class StatusResponse : Base
    {
        public int ActionCode { get; set; }

        public string ActionCodeDescription { get; set; }

        public int OrderStatus { get; set; }
    }
}
