using System;
using System.IO;
using System.Net;
using System.Text;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// Отправка документа в УТМ: POST {utm}/opt/in/{тип} с файлом xml_file (multipart/form-data)
    /// </summary>
    public class UTM
    {
        /// <summary>
        /// Справочник УТМ по REST: GET {utm}/{path}?{paramName}={value}; пусто, если УТМ не ответил
        /// </summary>
        public static string GetRequestDoc_GET_API(string urlUTM, string path, string value, string paramName)
        {
            if (string.IsNullOrWhiteSpace(urlUTM)) return string.Empty;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(string.Format("{0}/{1}?{2}={3}", urlUTM.TrimEnd('/'), path, paramName, Uri.EscapeDataString(value ?? string.Empty)));
                request.Timeout = 30000;
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (WebException ex)
            {
                AppLogs.MessageLog(ex, "Нет связи с УТМ", ELogStatus.Warning, false, false);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the module's reply (an A document with the sign and the url of the sent document),
        /// or empty when the module does not answer.
        /// </summary>
        public static string GetRequestDoc(string docType, string fileName, string xml, string urlUTM)
        {
            if (string.IsNullOrWhiteSpace(urlUTM) || string.IsNullOrWhiteSpace(xml))
                return string.Empty;
            try
            {
                var boundary = "----" + Guid.NewGuid().ToString("N");
                var request = (HttpWebRequest)WebRequest.Create(string.Format("{0}/opt/in/{1}", urlUTM.TrimEnd('/'), docType));
                request.Method = "POST";
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Timeout = 30000;
                var body = new StringBuilder()
                    .Append("--").Append(boundary).Append("\r\n")
                    .Append("Content-Disposition: form-data; name=\"xml_file\"; filename=\"").Append(fileName).Append("\"\r\n")
                    .Append("Content-Type: application/xml\r\n\r\n")
                    .Append(xml).Append("\r\n")
                    .Append("--").Append(boundary).Append("--\r\n");
                var bytes = Encoding.UTF8.GetBytes(body.ToString());
                request.ContentLength = bytes.Length;
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                    using (var reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                        return reader.ReadToEnd();
                AppLogs.MessageLog(ex, "Нет связи с УТМ", ELogStatus.Warning, false, false);
                return string.Empty;
            }
        }
    }
}
