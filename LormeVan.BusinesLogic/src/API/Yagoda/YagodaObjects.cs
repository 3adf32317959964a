/*
 * Defines the JSON shapes for the bonus service, with property names mapped to the service's
 * camelCase fields through Json.NET attributes. Common is used in both directions. Responses are
 * read into its data, profile, status and info members. Operation requests fill its buyer, check,
 * payment and goods members, and null strings and lists are left out of the output. Good and
 * GoodsGroup describe check lines and their groups. Data holds customer details, and Balance
 * carries a phone number, a bonus amount, a balance and a percent.
 */
using System.Collections.Generic;


namespace LormeVan.BusinesLogic.API.Yagoda
{
    /// <summary>
    /// Some C# names differ from the JSON names: BalanceSum maps to "balance" and Precent maps to
    /// "precent".
    /// </summary>
    public class Balance
    {
        [Newtonsoft.Json.JsonProperty("tel")]
        public string Tel { get; set; }

        [Newtonsoft.Json.JsonProperty("bonusAmount")]
        public decimal BonusAmount { get; set; }

        [Newtonsoft.Json.JsonProperty("balance")]
        public decimal BalanceSum { get; set; }

        [Newtonsoft.Json.JsonProperty("precent")]
        public int Precent { get; set; }
    }

    public class Data
    {
        [Newtonsoft.Json.JsonProperty("isWhatsApp")]
        public bool IsWhatsApp { get; set; }

        /// <summary>
        /// Typed as object, so Json.NET fills it with a JObject for a JSON object or a plain value
        /// for a number or string, and callers must convert it themselves.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("balance")]
        public object Balance { get; set; }

        [Newtonsoft.Json.JsonProperty("payBonusesNoMorePercent")]
        public int PayBonusesNoMorePercent { get; set; }


        [Newtonsoft.Json.JsonProperty("comment")]
        public string Comment { get; set; }

        [Newtonsoft.Json.JsonProperty("barCode")]
        public string BarCode { get; set; }

        [Newtonsoft.Json.JsonProperty("promoCode")]
        public string PromoCode { get; set; }
    }

    /// <summary>
    /// Qty, Price and ApplyBonuses are value types and are never null, so the Ignore setting never
    /// drops them. Unit starts as an empty string, so it is written unless it is set to null.
    /// </summary>
    public class Good
    {
        [Newtonsoft.Json.JsonProperty("goodsName", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GoodsName { get; set; }

        [Newtonsoft.Json.JsonProperty("qty", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal Qty { get; set; }

        [Newtonsoft.Json.JsonProperty("price", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal Price { get; set; }
        /// <summary>
        /// Read-only and computed: Qty 2 and Price 49.50 serialize as a cost of 99.00. Json.NET
        /// skips this property on reading because it has no setter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cost", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal Cost { get { return Qty * Price; } }

        [Newtonsoft.Json.JsonProperty("unit", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Unit { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to true, so each line is sent with applyBonuses true unless the caller changes
        /// it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("applyBonuses", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ApplyBonuses { get; set; } = true;

        [Newtonsoft.Json.JsonProperty("parent", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Parent { get; set; }

        [Newtonsoft.Json.JsonProperty("goodsGroup", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public IList<GoodsGroup> GoodsGroup { get; set; }
    }

    public class GoodsGroup
    {
        [Newtonsoft.Json.JsonProperty("groupName", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GroupName { get; set; }

        [Newtonsoft.Json.JsonProperty("groupCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GroupCode { get; set; }

        [Newtonsoft.Json.JsonProperty("parent", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Parent { get; set; }
    }

    /// <summary>
    /// In requests, Discount, CheckAmount and PayByBonus are decimals and are always written,
    /// including 0. Unset strings, Data, Profile, Info and the Goods list are left out of the
    /// output.
    /// </summary>
    public class Common
    {
        [Newtonsoft.Json.JsonProperty("data", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Data Data { get; set; }

        [Newtonsoft.Json.JsonProperty("encriptId", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EncriptID { get; set; }

        [Newtonsoft.Json.JsonProperty("userTel", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string UserTel { get; set; }

        [Newtonsoft.Json.JsonProperty("profile", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Profile Profile { get; set; }

        [Newtonsoft.Json.JsonProperty("discount", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal Discount { get; set; }

        [Newtonsoft.Json.JsonProperty("status", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Status { get; set; }

        [Newtonsoft.Json.JsonProperty("info", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Info Info { get; set; }

        #region Добавлено для отправки операций

        [Newtonsoft.Json.JsonProperty("buyerTel", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BuyerTel { get; set; }

        [Newtonsoft.Json.JsonProperty("checkNo", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CheckNo { get; set; }

        [Newtonsoft.Json.JsonProperty("checkDateTime", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CheckDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty("uuid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Uuid { get; set; }

        [Newtonsoft.Json.JsonProperty("checkAmount", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal CheckAmount { get; set; }

        [Newtonsoft.Json.JsonProperty("payByBonus", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal PayByBonus { get; set; }

        [Newtonsoft.Json.JsonProperty("seller", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Seller { get; set; }

        [Newtonsoft.Json.JsonProperty("shopCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ShopCode { get; set; }

        [Newtonsoft.Json.JsonProperty("shopName", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ShopName { get; set; }

        /// <summary>
        /// Typed as object, so its JSON shape is not fixed by this class and is written as whatever
        /// value the caller assigns.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("discountCard", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object DiscountCard { get; set; }

        [Newtonsoft.Json.JsonProperty("payType", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PayType { get; set; }

        [Newtonsoft.Json.JsonProperty("goods", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public IList<Good> Goods { get; set; }

        #endregion
    }
}
