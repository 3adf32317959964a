// Models of the CTT.by operator's answers (JSON), written from what CttByMethods and fEDOConnectorMain read.
using System;
using System.Collections.Generic;

namespace CylaRen.Models.ModelsCttBy
{
    public class DocumentsCtt
    {
        public List<ItemDocumentsCtt> content { get; set; }
    }
    public class ItemDocumentsCtt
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
