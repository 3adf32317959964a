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
                using (var response = request.GetResponse())
                    return new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
            }
            catch 
            {
                return null;
            }
        }
    }
}
