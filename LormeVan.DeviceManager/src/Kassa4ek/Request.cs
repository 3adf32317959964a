using System;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek
{
    /// <summary>
    /// Cheque request for the older Kassa4ek API. Payments and items start empty, and printing is
    /// on by default.
    /// </summary>
    public class CheckRequest
    {
        /// <summary>
        /// Тип чека
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string TypeCheck { get; set; }

        /// <summary>
        /// список отсканированных кодов на каждую единицу
        /// </summary>
        [JsonProperty("scanned_code", NullValueHandling = NullValueHandling.Ignore)]
        public string[] ScannedCode { get; set; }

        /// <summary>
        /// список блоков для печати на чеке
        /// </summary>
        [JsonProperty("printBlocks", NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<PrintBlock> PrintBlocks { get; set; }

        /// <summary>
        /// способы оплаты
        /// </summary>
        [JsonProperty("payments", NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<Payment> Payments { get; set; } = new System.Collections.Generic.List<Payment>();

        /// <summary>
        /// список товаров
        /// </summary>
        [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<Item> Items { get; set; } = new System.Collections.Generic.List<Item>();

        /// <summary>
        /// признак, нужно ли печатать чек
        /// </summary>
        [JsonProperty("isNeedToPrint", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsNeedToPrint { get; set; } = true;

        /// <summary>
        /// Адрес электронной почты, на который необходимо отправить электронный чек.
        /// </summary>
        [JsonProperty("sendToEmail", NullValueHandling = NullValueHandling.Ignore)]
        public string SendToEmail { get; set; }
    }

    /// <summary>
    /// A block of lines to print on the cheque; Styles is sent as a separate array.
    /// </summary>
    public class PrintBlock
    {
        /// <summary>
        /// массив строк для печати.
        /// </summary>
        [JsonProperty("lines", NullValueHandling = NullValueHandling.Ignore)]
        public string[] Lines { get; set; }

        /// <summary>
        /// массив стилей для печати.
        /// </summary>
        [JsonProperty("styles", NullValueHandling = NullValueHandling.Ignore)]
        public string[] Styles { get; set; }

        /// <summary>
        /// можно не задавать, тогда по умолчанию печататься будет как обыкновенный текст
        /// </summary>
        [JsonProperty("kind", NullValueHandling = NullValueHandling.Ignore)]
        public string Kind { get; set; } = "text";
    }

    /// <summary>
    /// Cheque item. Price and discount are ints, unlike the decimal or string amounts elsewhere.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// наименование товара в чеке
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// цена позиции за единицу
        /// </summary>
        [JsonProperty("price", NullValueHandling = NullValueHandling.Ignore)]
        public int Price { get; set; }

        /// <summary>
        /// количество товара
        /// </summary>
        [JsonProperty("quantity", NullValueHandling = NullValueHandling.Ignore)]
        public int Quantity { get; set; }

        /// <summary>
        /// скидка на товарную позицию в денежном эквиваленте
        /// </summary>
        [JsonProperty("discount", NullValueHandling = NullValueHandling.Ignore)]
        public int Discount { get; set; }

        /// <summary>
        /// штрих-код товарной позиции
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public long Code { get; set; }


        /// <summary>
        /// список отсканированных кодов для товара
        /// </summary>
        [JsonProperty("scanned_code", NullValueHandling = NullValueHandling.Ignore)]
        public string[] ScannedCode { get; set; }

        /// <summary>
        /// Nullable, so tax is left out unless it is set.
        /// </summary>
        [JsonProperty("tax", NullValueHandling = NullValueHandling.Ignore)]
        public int? Tax { get; set; }

        /// <summary>
        /// сумма налогов
        /// </summary>
        [JsonProperty("taxAmount", NullValueHandling = NullValueHandling.Ignore)]
        public int? TaxAmount { get; set; }
    }

    /// <summary>
    /// One payment line, its value sent as an int.
    /// </summary>
    public class Payment
    {
        /// <summary>
        /// метод оплаты
        /// </summary>
        [JsonProperty("kind", NullValueHandling = NullValueHandling.Ignore)]
        public string Kind { get; set; }

        /// <summary>
        /// Expected in hundredths, as the conversion constructor below produces.
        /// </summary>
        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public int Value { get; set; }

        public Payment()
        { }

        /// <summary>
        /// Converts the amount to hundredths, e.g. 12.345 becomes 1234.5 and is rounded to 1234 by
        /// banker's rounding. Over about 21 million it overflows.
        /// </summary>
        public Payment(string kind, decimal value)
        {
            Kind = kind;
            Value = Convert.ToInt32(value * 100);
        }
    }

    /// <summary>
    /// Deposit or withdrawal for the older API; the value is sent as an int.
    /// </summary>
    public class Request
    {
        /// <summary>
        /// признак, нужно ли печатать чек
        /// </summary>
        [JsonProperty("isNeedToPrint", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsNeedToPrint { get; set; }

        /// <summary>
        /// тип внесения или выемки
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// сумма операции
        /// </summary>
        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public int Value { get; set; }
    }
}
