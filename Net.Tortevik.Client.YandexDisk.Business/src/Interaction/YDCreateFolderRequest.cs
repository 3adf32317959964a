/*
 * Creates a folder at Path by sending PUT to disk/resources and reads the reply as a
 * YDLinkResponseData, using the base class's retries.
 */
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
    public class YDCreateFolderRequest : YDRequestBase<YDLinkResponseData>
    {
        public YDCreateFolderRequest() : base("disk/resources", Method.PUT)
        {
        }

        public YDCreateFolderRequest(string path) : this()
        {
            Path = path;
        }

        /// <summary>
        /// This is marked QueryString so the path travels in the URL of the PUT.
        /// </summary>
        [RestParameter("path", ParameterType = ParameterType.QueryString)]
        public string Path { get; set; }

        [RestParameter("fields", ParameterType = ParameterType.QueryString)]
        public string Fields { get; set; }
    }
}
