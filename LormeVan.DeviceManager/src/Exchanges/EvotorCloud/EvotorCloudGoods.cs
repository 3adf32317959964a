using System;
using Newtonsoft.Json;
using System.Collections.Generic;


namespace LormeVan.DeviceManager.Exchanges.EvotorCloud {
    /// <summary>
    /// Several properties have initializers, so a freshly constructed object already carries a new
    /// uuid, type NORMAL, tax NO_VAT, allowToSell true and group false. These values are sent
    /// unless overwritten.
    /// </summary>
    public class EvotorCloudGoods {

		/// <summary>
		/// A new Guid is generated for every instance, including each one Newtonsoft creates while
		/// deserializing. If the incoming JSON lacks "uuid", the object keeps this random value
		/// instead of null. Two serializations of separately built objects for the same product
		/// therefore get different uuids.
		/// </summary>
		[JsonProperty("uuid")]
		public string UUID { get; set; } = Guid.NewGuid().ToString();

		/// <summary>
		/// Nullable but defaulted to false, so it serializes as false unless a caller sets it to
		/// null explicitly. In that case it is written as JSON null.
		/// </summary>
		[JsonProperty("group")]
		public bool? Group { get; set; } = false;

		/// <summary>
		/// Specifies the type of the product.
		/// Possible value is: NORMAL
		/// </summary>
		[JsonProperty("type")]
		public string Type { get; set; } = "NORMAL";


		/// <summary>
		/// Has no initializer, so unless set it is written as "hasVariants": null. The properties
		/// above always carry a value.
		/// </summary>
		[JsonProperty("hasVariants")]
		public bool? HasVariants { get; set; }
		/// <summary>
		/// Product name.
		/// </summary>
		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// Item number of the product.
		/// </summary>
		[JsonProperty("code")]
		public string Code { get; set; }

		/// <summary>
		/// Barcodes.
		/// </summary>
		[JsonProperty("barCodes")]
		public IList<string> Barcodes { get; set; }

		/// <summary>
		/// The current price of the product.
		/// </summary>
		[JsonProperty("price")]
		public decimal? Price { get; set; }

		/// <summary>
		/// The cost price of the product.
		/// </summary>
		[JsonProperty("costPrice")]
		public decimal? CostPrice { get; set; }

		/// <summary>
		/// Available quantity of the product.
		/// </summary>
		[JsonProperty("quantity")]
		public double? Quantity { get; set; }

		/// <summary>
		/// The unit of measure product.
		/// </summary>
		[JsonProperty("measureName")]
		public string MeasureName { get; set; }

		/// <summary>
		/// Specifies the VAT rate in percent.
		/// Possible value are: NO_VAT, VAT_10, VAT_18, VAT_0
		/// </summary>
		[JsonProperty("tax")]
		public string Tax { get; set; } = "NO_VAT";

		/// <summary>
		/// Description of the product.
		/// </summary>
		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// Specifies products for sale or not.
		/// </summary>
		[JsonProperty("allowToSell")]
		public bool? AllowToSell { get; set; } = true;

		/// <summary>
		/// Article of product.
		/// </summary>
		[JsonProperty("articleNumber")]
		public string ArticleNumber { get; set; }

		/// <summary>
		/// Parent item.
		/// </summary>
		[JsonProperty("parentUuid")]
		public object ParentUuid { get; set; }

		/// <summary>
		/// Код вида продукции ЕГАИС
		/// </summary>
		[JsonProperty("alcoCodes")]
		public IList<object> AlcoCodes { get; set; }

		/// <summary>
		/// Крепость алкоголя (в объемных процентах)
		/// </summary>
		[JsonProperty("alcoholByVolume")]
		public int? AlcoholByVolume { get; set; }

		/// <summary>
		/// Код вида продукции по классификатору Меркурий
		/// </summary>
		[JsonProperty("alcoholProductKindCode")]
		public int? AlcoholProductKindCode { get; set; }

		/// <summary>
		/// Объёма тары
		/// </summary>
		[JsonProperty("tareVolume")]
		public int? TareVolume { get; set; }

		/// <summary>
		/// Классификация продукции
		/// </summary>
		[JsonProperty("classificationCode")]
		public string ClassificationCode { get; set; }
	}

}
