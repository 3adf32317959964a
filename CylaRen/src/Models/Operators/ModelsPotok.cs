// Models of the Potok operator's answers (JSON), written from what PotokMethods and fEDOConnectorMain read.
using System;
using System.Collections.Generic;

namespace CylaRen.Models.ModelsPotok
{
    public class AuthorizationAnswer
    {
        public AuthorizationResult result { get; set; }
        public AnswerStatus status { get; set; }
    }
    public class AuthorizationResult
    {
        public string sessionId { get; set; }
        public string edoOrgId { get; set; }
    }
    public class AnswerStatus
    {
        public int code { get; set; }
        public string message { get; set; }
    }
    public class RecipientData
    {
        public RecipientDetails Details { get; set; }
        public string Gid { get; set; }
    }
    public class RecipientDetails
    {
        public string Name { get; set; }
    }
    public class ResultDoc
    {
        public List<Datum> data { get; set; }
    }
    public class Completed
    {
        public List<string> idList { get; set; }
    }
    public class ItemDocumentsPotok
    {
        public Newtonsoft.Json.Linq.JToken result { get; set; }
        public AnswerStatus status { get; set; }
    }
    public class AuthorizationAnswerStamp
    {
        public string result { get; set; }
        public AnswerStatus status { get; set; }
    }
    public class DocumentsStatus
    {
        public ResultDocStatus result { get; set; }
    }
    public class DocumentsType
    {
        public List<ResultDocType> result { get; set; }
    }
    public class Datum
    {
        public int BaseDocNumer { get; set; }
        public int IdBase { get; set; }
        public string Status { get; set; }
        public int StatusBaseInt { get; set; }
        public string actions { get; set; }
        public int docTypeId { get; set; }
        public int id { get; set; }
        public string invoice_num { get; set; }
        public int statusEDO { get; set; }
        public string sum { get; set; }
        public string type { get; set; }
        public string vat { get; set; }
    }
    public class IOP_Titul
    {
        public string contentBase64 { get; set; }
        public string uuid { get; set; }
    }
    public class ResultDocType
    {
        public int id { get; set; }
        public bool formalized { get; set; }
    }
    public class ResultDocStatus
    {
        public List<Completed> completed { get; set; }
    }
}
