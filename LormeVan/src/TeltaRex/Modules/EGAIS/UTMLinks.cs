/*
 * Holds UTM URL templates and fills them, where {0} is the UTM base, {1} the docType, {2} the
 * replyId and {3} the id.
 */
using System;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class UTMLinks
    {
        public string GetAllDocs = "{0}/opt/out";
        public string GetAllDocsOrderByType = "{0}/opt/out/orderByDocType";
        public string GetAllDocsOrderByReplyID = "{0}/opt/out/orderByReplyId";
        public string GetAllDocsQuantity = "{0}/opt/out/total";
        public string GetAllDocsByType = "{0}/opt/out/type/{1}";
        public string GetAllDocsByReplyID = "{0}/opt/out/waybill/{2}";
        public string GetAllDocsByTypeID = "{0}/opt/out/{1}/{3}";
        public string GetAllDocsByTypeReplyID = "{0}/opt/out/{1}/{2}/doc";
        public string GetAllDocsByID = "{0}/opt/out/{3}";


        /// <summary>
        /// All four values go to String.Format, and any a template lacks are ignored. For example,
        /// GetAllDocsByType with UTM "U" and docType "T" gives "U/opt/out/type/T".
        /// </summary>
        public string GetLink(string str, string UTM, string docType, string replyId, string id) {
            return String.Format(str, UTM, docType, replyId, id);
        }
    }
}
