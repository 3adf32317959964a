// Goods of a Belarus e-waybill (EWAYBILL) and their unit, written from EinvoiceItemList, ViewDocModel and the Belarus operators' methods.
using System;
using System.Collections.Generic;

namespace CylaRen.Models.by_SchemsDoc
{
    public class Uom
    {
    }
    public class MsgEwaybillProductList
    {
        public string amountWithVat { get; set; }
        public string fullName { get; set; }
        public string gtin { get; set; }
        public string position { get; set; }
        public string quantityDespatch { get; set; }
        public string vatRate { get; set; }
    }
}
