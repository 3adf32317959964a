/*
 * Turns the XML text of a REST reply into an A object and returns a reduced copy. DeserializeInUTM
 * parses the text and stores the result in the static Check field. GetCheck calls it, then builds
 * a new A from sign, error, ver and at most the first url entry. Check keeps the last successfully
 * parsed reply between calls.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// Обработка ответов REST
    /// </summary>
    class CheckUTM
    {
        /// <summary>
        /// Each successful parse overwrites this field. When a parse fails before the assignment,
        /// it keeps its previous value.
        /// </summary>
        public static A Check;
        public static bool DeserializeInUTM(string file)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(file)) return false;
                XmlDocument Doc = new XmlDocument();
                // LoadXml rejects text that is not well-formed before the serializer runs. Either
                // failure throws and is handled in the catch below.
                Doc.LoadXml(file);
                using (var reader = XmlReader.Create(new System.IO.StringReader(Doc.InnerXml)))
                {
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(A));
                    Check = (A)serializer.Deserialize(reader);

                }
                return true;

            }
            catch (Exception ex)
            {
                // The log entry includes the whole input text and the exception. The method
                // reports failure through its return value and does not rethrow.
                BusinesLogic.AppLogs.MessageLog(ex, "CheckUTM. DeserializeInUTM. file:" + file + "." + ex.ToString(), BusinesLogic.ELogStatus.Warning, false, true);
                return false;
            }
        }

        public static A GetCheck(string file)
        {
            if (string.IsNullOrWhiteSpace(file)) return null;
            if (DeserializeInUTM(file))
            {
                if (Check == null) return null;
                A c = new A
                {
                    sign = Check.sign,
                    error = Check.error,
                    ver = Check.ver,
                    url = new List<Url>()
                };

                // Only the first url is carried over, and only when its Text is not blank. For
                // example, a reply with three urls whose first Text is empty yields an empty url
                // list.
                if (Check.url != null && Check.url.Count > 0)
                {
                    if (!String.IsNullOrWhiteSpace(Check.url[0]?.Text)) c.url.Add(new Url { Text = Check.url[0].Text, ReplyId = Check.url[0].ReplyId });
                }               

                return c;
            }
            else return null;
        }
    }

}
