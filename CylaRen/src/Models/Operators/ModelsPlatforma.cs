// Models of the Platforma operator's answers (JSON), written from what PlatformaMethods and fEDOConnectorMain read.
using System;
using System.Collections.Generic;

namespace CylaRen.Models.ModelsPlatforma
{
    public class Sender
    {
        public string id { get; set; }
    }
    public class ItemDocumentsPlatforma
    {
        public int BaseDocNumer { get; set; }
        public int IdBase { get; set; }
        public string Status { get; set; }
        public int StatusBaseInt { get; set; }
        public string UnformalSellerName { get; set; }
        public string invoice_function { get; set; }
        public string invoice_date { get; set; }
        public string invoice_seller_name { get; set; }
        public string invoice_seller_inn { get; set; }
        public string invoice_seller_kpp { get; set; }
        public decimal sum { get; set; }
        public decimal vat { get; set; }
        public int id { get; set; }
        public string invoice_num { get; set; }
        public bool labeledGoods { get; set; }
        public Sender sender { get; set; }
        public string status { get; set; }
        public int statusEDO { get; set; }
        public string type { get; set; }
    }
}
