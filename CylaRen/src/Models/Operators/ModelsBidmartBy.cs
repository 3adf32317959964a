// Models of the Bidmart.by operator's answers (JSON), written from what BidmartByMethods and fEDOConnectorMain read.
using System;
using System.Collections.Generic;

namespace CylaRen.Models.ModelsBidmartBy
{
    public class DocumentsBidmart
    {
        public List<ItemDocumentsBidmart> content { get; set; }
    }
    public class ItemDocumentsBidmart
    {
        public string StatusEdo { get; set; }
        public string StatusidEdo { get; set; }
        public string documentNumber { get; set; }
        public int id { get; set; }
        public bool isInDoc { get; set; }
        public string messageType { get; set; }
        public int senderId { get; set; }
        public string typeDoc { get; set; }
    }
}
