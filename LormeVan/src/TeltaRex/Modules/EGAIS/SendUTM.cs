/*
 * Fetches the full response body of a URL as one string, giving null instead of throwing on any
 * failure.
 */
using System.Net;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    class SendUTM
    {
        /// <summary>
        /// Any failure, a null url included, returns null rather than throwing.
        /// </summary>
        public static string gethash(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                var response = request.GetResponse();
                // Disposing the response frees the connection, whether ReadToEnd returns or
                // throws.
                using (response)
                {
                    var result = response.GetResponseStream();
                    // StreamReader decodes as UTF-8 unless a byte order mark says otherwise, and
                    // ignores any charset header.
                    return new System.IO.StreamReader(result).ReadToEnd();
                }
            }
            catch 
            {
                return null;
            }
        }
    }
}
