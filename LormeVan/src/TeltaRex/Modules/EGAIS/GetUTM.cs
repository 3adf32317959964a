/*
 * Fetches document listings and documents from a UTM over HTTP or from a folder, and returns their
 * addresses, reply ids or XML text. Listings are downloaded either raw through gethash or through
 * GetXml, which sends the body through GetXMLFromString so that plain or Base64-encoded XML comes
 * back as XML text. The url elements of a listing are then read into arrays or a DataTable, either
 * by deserialising into A and Url or by XPath. Most failures are logged through AppLogs and come
 * back as null or empty results. DeleteUTM sends a DELETE to a document URL, either in the
 * caller's thread or on a background task.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class GetUTM
    {
        /// <summary>
        /// Returns the raw response body as is, with no Base64 or XML handling. Returns an empty
        /// string for a blank url and for any failure.
        /// </summary>
        public static string gethash(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return string.Empty;

            try
            {
                return new StreamReader(((HttpWebRequest)WebRequest.Create(url)).GetResponse().GetResponseStream()).ReadToEnd();

            }
            catch (WebException ex)
            {
                // A refused connection is returned as empty without being logged. Other
                // WebExceptions are logged as a warning.
                if (ex.Status == WebExceptionStatus.ConnectFailure)
                    return string.Empty;
                AppLogs.MessageLog(ex, "Нет связи с УТМ", ELogStatus.Warning, false, false);
                return string.Empty;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Нет связи с УТМ", ELogStatus.Warning, false, true);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the text of every url element in the listing, null when neither request returns
        /// content, and null on a WebException.
        /// </summary>
        public static string[] GetOutDoc(string url, string DocType, string replyID = null, string id = null)
        {
            var result = new List<string>();
            var hashResult = "";
            try
            {
                var link = new UTMLinks();
                A docHash;
                var doc = new XmlDocument(); //ttn, //act, etc...
                // GetXml yields null or an empty string when nothing usable came back, so the
                // whitespace check below catches both.
                hashResult = GetXml(link.GetLink(url, CurrentSettings_v2.Egais_UTM, DocType, replyID, id));
                if (string.IsNullOrWhiteSpace(hashResult))
                {
                    // Second attempt: replyID is prefixed with the configured FSRAR id and a dash.
                    // For example, "abc" becomes FsrarID + "-abc".
                    hashResult = GetXml(link.GetLink(url, CurrentSettings_v2.Egais_UTM, DocType, CurrentSettings_v2.Egais_FsrarID + "-" + replyID, id));
                    if (string.IsNullOrWhiteSpace(hashResult))
                        return null;
                }
                doc.LoadXml(hashResult);
                // The serializer reads the re-serialised text of the loaded document, not the raw
                // response.
                using (var reader = XmlReader.Create(new StringReader(doc.InnerXml)))
                {
                    var serializer = new XmlSerializer(typeof(A));
                    docHash = (A)serializer.Deserialize(reader);
                }
                if (docHash?.url != null)
                {
                    foreach (var u in docHash.url)
                    {
                        result.Add(u.Text);
                    }
                }
                return result.ToArray();
            }
            catch (WebException ex)
            {
                AppLogs.MessageLog("GetUTM. GetOutDoc. \n" + hashResult + "\n" + ex.ToString(), ELogStatus.Error, false);
                return null;
            }
        }

        /// <summary>
        /// Returns the normalised XML from GetXml with no retry and no parsing. The result may be
        /// null or empty.
        /// </summary>
        public static string GetOneOutDoc(string url, string DocType, string replyID, string id)
        {
            var hashResult = "";
            try
            {
                var link = new UTMLinks();
                hashResult = GetXml(link.GetLink(url, CurrentSettings_v2.Egais_UTM, DocType, replyID, id));
                return hashResult;
            }
            catch (WebException ex)
            {
                AppLogs.MessageLog("GetUTM. GetOutDoc. \n" + hashResult + "\n" + ex.ToString(), ELogStatus.Error, false);
                return null;
            }
        }

        /// <summary>
        /// Hash is the listing XML text itself, not a URL.
        /// </summary>
        public static string[] GetALLOutDoc(string DocType, string Hash)
        {
            var result = new List<string>();
            try
            {
                var doc = new XmlDocument(); //ttn, //act, etc...
                if (Hash != "")
                {
                    doc.LoadXml(Hash);
                    AppLogs.MessageLog("Hash " + Hash, ELogStatus.Warning, false);

                    // An XPath of "A" on the document selects the root element only when it is
                    // named A.
                    XmlNodeList items_sub = doc.SelectNodes("A");

                    foreach (XmlElement item_sub in items_sub)
                    {
                        foreach (XmlElement id5 in item_sub.SelectNodes("url"))
                        {
                            var attr = id5.CreateNavigator().Value;
                            // Both sides are lower-cased, so the match ignores case. For example,
                            // DocType "waybill" keeps a url containing "WayBill_v4".
                            if (attr.ToLower().Contains(DocType.ToLower()))
                            {
                                result.Add(attr);
                            }
                        }
                    }
                }

                return result.ToArray();
            }
            catch (WebException ex)
            {
                AppLogs.MessageLog("GetUTM. GetALLOutDoc. , docType: " + DocType + ", " + ex.ToString(), ELogStatus.Error, false);
                return null;
            }
        }

        /// <summary>
        /// DocType is appended directly after "/opt/out" with no separator.
        /// </summary>
        public static string[] GetOutDocReplyID(string urlUTM, string DocType)
        {
            var result = new List<string>();
            try
            {
                var hashString = gethash(string.Format("{0}/opt/out{1}", urlUTM, DocType));
                // No response gives an empty array, not null. Only a WebException gives null.
                if (string.IsNullOrWhiteSpace(hashString))
                    return result.ToArray();

                var doc = new XmlDocument(); //ttn, //act, etc...
                doc.LoadXml(hashString);
                A docHash;
                using (var reader = XmlReader.Create(new StringReader(doc.InnerXml)))
                {
                    var serializer = new XmlSerializer(typeof(A));
                    docHash = (A)serializer.Deserialize(reader);
                }
                if (docHash?.url != null)
                {
                    foreach (var u in docHash.url)
                    {
                        // ReplyId is null for url elements that carry no replyId attribute.
                        result.Add(u.ReplyId);

                    }
                }
                return result.ToArray();
            }
            catch (WebException ex)
            {
                AppLogs.MessageLog("GetUTM. GetOutDoc. utl:" + urlUTM + ", docType: " + DocType + ", " + ex.ToString(), ELogStatus.Error, false);
                return null;
            }
        }

        /// <summary>
        /// Returns one row per url element of the opt/InOut listing, with columns for the full
        /// address, the last path segment, the segment holding the document type, and the reply id
        /// (stored in the "sign" column). When the listing is empty or unreachable, the table has
        /// its columns but no rows.
        /// </summary>
        public static DataTable getUTMDocs(string urlUTM, string InOut)
        {
            string ss = "";
            DataTable dt = new DataTable();
            dt.Columns.Add("url");
            dt.Columns.Add("number");
            dt.Columns.Add("type");
            dt.Columns.Add("sign");

            var hashString = "";
            string replyID = "";

            // The listing is fetched raw through gethash, so a Base64-encoded body is not decoded
            // here.
            hashString = gethash(string.Format("{0}/opt/" + InOut, urlUTM));

            XmlDocument doc = new XmlDocument();
            if (hashString != "")
            {
                doc.LoadXml(hashString);
                XmlNodeList items_sub = doc.SelectNodes("A");

                foreach (XmlElement item_sub in items_sub)
                {
                    foreach (XmlElement id5 in item_sub.SelectNodes("url"))
                    {
                        ss = id5.CreateNavigator().Value.ToString();
                        // An element with any attribute is assumed to carry replyId.
                        if (id5.Attributes.Count != 0)
                            replyID = id5.Attributes["replyId"].Value.ToString();
                        else
                            replyID = "";

                        // x is the first index after the last slash, which is where the document
                        // number starts.
                        int x = ss.LastIndexOf("/") + 1;
                        // Finds the start of the segment before the number. Dropping two
                        // characters first keeps the search away from the slash just before the
                        // number.
                        int utmtype = ss.Substring(0, x - 2).LastIndexOf("/") + 1;
                        string documentNumber = ss.Substring(x, ss.Length - x);

                        // len is the length of the prefix urlUTM + "/opt/" + InOut + "/". For
                        // example, a 13-character urlUTM with "out" gives 22. For ss = urlUTM +
                        // "/opt/out/WayBill_v4/17", x is 33 and utmtype is 22, so the type is the
                        // 10 characters from 22 ("WayBill_v4") and the number is "17". This holds
                        // only when ss begins with urlUTM.
                        var len = (urlUTM.Length + ("/opt/" + InOut + "/").Length ) ;
                        dt.Rows.Add(ss, documentNumber, ss.Substring(utmtype, x-len-1),replyID);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the full paths of the files directly in Path whose path contains DocType,
        /// matched with case. Returns null when the folder does not exist.
        /// </summary>
        public static string[] GetOutDocPath(string Path, string DocType)
        {
            var result = new List<string>();

            if (Directory.Exists(Path))
            {
                string[] fileNames = Directory.GetFiles(Path);
                foreach (string n in fileNames)
                {
                    if (n.Contains(DocType))
                    {
                        result.Add(n);
                    }
                }
                return result.ToArray();
            }
            else return null;
        }

        public static string GetXml(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return null;
            try
            {
                // Sends a GET and decodes the body as UTF-8. Returns null on any exception,
                // whether or not it is logged.
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                var response = request.GetResponse();
                // Non-OK statuses that GetResponse does not throw on also give null.
                if (((HttpWebResponse)response).StatusCode != HttpStatusCode.OK)
                    return null;
                var dataStream = response.GetResponseStream();
                var encode = System.Text.Encoding.GetEncoding("utf-8");
                var readStream = new StreamReader(dataStream, encode);
                var xmlString = readStream.ReadToEnd();
                return GetXMLFromString(xmlString);
            }
            catch (Exception ex)
            {
                if (!ex.Message.ToLower().Contains("(404) Не найден"))
                    return null;

                AppLogs.MessageLog(ex, "GetDataInTTN. GetXml", ELogStatus.Warning, false, false);
                return null;
            }
        }

        /// <summary>
        /// url is a local file path, read as UTF-8 and normalised the same way as a downloaded
        /// body.
        /// </summary>
        public static string GetXmlPath(string url)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(url))
                    return null;

                var dataString = File.ReadAllText(url, System.Text.Encoding.UTF8);
                return GetXMLFromString(dataString);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "GetUTM. GetXmlPath. url:" + url + "." + ex.ToString(), ELogStatus.Warning, false, false);
                return null;
            }
        }
   

        /// <summary>
        /// Tries Base64 first. If the text decodes and the UTF-8 result is XML, that XML is
        /// returned. Otherwise, if the text itself is XML, it is returned re-serialised. In every
        /// other case xDoc stays empty and its OuterXml is an empty string, not null. Null is
        /// returned only if an exception escapes.
        /// </summary>
        private static string GetXMLFromString(string data)
        {
            try
            {
                var xDoc = new XmlDocument();
                if (IsBase64String(data))
                {
                    var buffer = Convert.FromBase64String(data);
                    var result = System.Text.Encoding.UTF8.GetString(buffer);
                    if (IsXmlString(result))
                    {
                        xDoc = new XmlDocument();
                        xDoc.LoadXml(result);
                    }
                }
                else if (IsXmlString(data))
                {
                    xDoc = new XmlDocument();
                    xDoc.LoadXml(data);
                }
                return xDoc.OuterXml;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "GetUTM. GetXML\n" + ex.ToString(), ELogStatus.Warning, false, false);
                return null;
            }
        }

        #region Helpers

        /// <summary>
        /// Null or empty input gives false; otherwise the answer is whether
        /// Convert.FromBase64String accepts the text.
        /// </summary>
        private static bool IsBase64String(string base64)
        {

            if (string.IsNullOrEmpty(base64))
                return false;
            try
            {
                Convert.FromBase64String(base64);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parses the whole string and reports whether it is well-formed XML; any exception,
        /// including for null input, gives false.
        /// </summary>
        private static bool IsXmlString(string xml)
        {
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #region DELETEUTM 
        /// <summary>
        /// Runs DeleteUTM on a thread-pool task. The caller gets no task, so it cannot wait for or
        /// observe the deletion.
        /// </summary>
        public static async void StartAsyncDeleteUTM(string url)
        {
            await AsyncDeleteUTM(url);
        }

        static async Task AsyncDeleteUTM(string url)
        {
            await Task.Run(() =>
            {
                DeleteUTM(url);
            });
        }

        /// <summary>
        /// A blank url sends nothing. The response is disposed at once and its content is ignored.
        /// </summary>
        public static void DeleteUTM(string url)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "DELETE";
                try
                {
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                    }
                }
                catch (WebException ex)
                {
                    // After lower-casing, a WebException whose message contains the "(404) не
                    // найден" text is dropped without logging. Every other WebException is logged
                    // as a warning and not rethrown.
                    if (!ex.Message.ToLower().Contains("(404) не найден"))
                        AppLogs.MessageLog("GetUTM. DeleteUTM. url:" + url + "\n" + ex.ToString(), ELogStatus.Warning, false);
                }
            }
        }
        #endregion
    }
}
