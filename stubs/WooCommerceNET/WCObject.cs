// Stand-in for the WooCommerceNET library (namespace WooCommerceNET.WooCommerce.v3): the v3 REST
// API of a WooCommerce shop: its orders, customers, products and product categories, each with
// GetAll, Get, Add and Update sent through RestAPI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace WooCommerceNET.WooCommerce.v3
{
    public class WCObject
    {
        public WCItem<Order> Order { get; }
        public WCItem<Customer> Customer { get; }
        public WCItem<Product> Product { get; }
        public WCItem<ProductCategory> Category { get; }

        public WCObject(RestAPI api)
        {
            Order = new WCItem<Order>(api, "orders");
            Customer = new WCItem<Customer>(api, "customers");
            Product = new WCItem<Product>(api, "products");
            Category = new WCItem<ProductCategory>(api, "products/categories");
        }
    }

    /// <summary>One kind of record of the shop, at its endpoint under the API root.</summary>
    public class WCItem<T>
    {
        private const int PageSize = 100;

        private readonly RestAPI api;
        private readonly string endpoint;

        public WCItem(RestAPI api, string endpoint)
        {
            this.api = api;
            this.endpoint = endpoint;
        }

        /// <summary>Every record, read page by page until a page comes back short.</summary>
        public async Task<List<T>> GetAll()
        {
            var all = new List<T>();
            for (int page = 1; ; page++)
            {
                List<T> items = await api.SendAsync<List<T>>(HttpMethod.Get, string.Format(CultureInfo.InvariantCulture, "{0}?per_page={1}&page={2}", endpoint, PageSize, page)).ConfigureAwait(false);
                if (items == null)
                    break;
                all.AddRange(items);
                if (items.Count < PageSize)
                    break;
            }
            return all;
        }

        /// <summary>The record with the id, or null when the shop has none.</summary>
        public Task<T> Get(int id)
        {
            return api.SendAsync<T>(HttpMethod.Get, endpoint + "/" + id);
        }

        public Task<T> Add(T item)
        {
            return api.SendAsync<T>(HttpMethod.Post, endpoint, item);
        }

        public Task<T> Update(int id, T item)
        {
            return api.SendAsync<T>(HttpMethod.Put, endpoint + "/" + id, item);
        }
    }

    public class Order
    {
        public ulong? id { get; set; }
        public string number { get; set; }
        public string status { get; set; }
        public ulong? customer_id { get; set; }
        public DateTime? date_modified { get; set; }
        public List<OrderLineItem> line_items { get; set; }
    }

    public class OrderLineItem
    {
        public ulong? product_id { get; set; }
        public decimal? quantity { get; set; }
    }

    public class Customer
    {
        public ulong? id { get; set; }
        public string email { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public CustomerShipping shipping { get; set; }
    }

    public class CustomerShipping
    {
        public string address_1 { get; set; }
        public string address_2 { get; set; }
    }

    public class Product
    {
        public ulong? id { get; set; }
        public string name { get; set; }
        public string slug { get; set; }
        public string description { get; set; }

        /// <summary>The shop keeps prices as text ("12.50"); an empty text means no price.</summary>
        [JsonConverter(typeof(PriceConverter))]
        public decimal? regular_price { get; set; }

        public int? menu_order { get; set; }
        public List<ProductCategoryLine> categories { get; set; }
        public List<ProductImage> images { get; set; }
    }

    public class ProductCategory
    {
        public ulong? id { get; set; }
        public string name { get; set; }
        public int? menu_order { get; set; }
    }

    public class ProductCategoryLine
    {
        public ulong? id { get; set; }
    }

    public class ProductImage
    {
        public ulong? id { get; set; }
        public string src { get; set; }
        public string name { get; set; }
    }

    /// <summary>Reads a price from text or a number and writes it as text, as the shop wants it.</summary>
    internal class PriceConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(decimal?) || objectType == typeof(decimal);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            string text = Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
            return string.IsNullOrWhiteSpace(text) ? (decimal?)null : decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(((decimal)value).ToString(CultureInfo.InvariantCulture));
        }
    }
}
