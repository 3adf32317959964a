/*
 * The reply type of YDListResourcesRequest. C# allows only one base class, so this type derives
 * from YDResourceData and repeats the error members of YDErrorData to satisfy IYDErrorData and
 * IServiceData.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
    [DataContract]
    public class YDResourceResponseData : YDResourceData, IYDErrorData, IServiceData
    {
        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "error")]
        public string Error { get; set; }

        /// <summary>
        /// Like YDErrorData, this returns Description and ignores assignment.
        /// </summary>
        [IgnoreDataMember]
        public string ErrorDescription { get => Description; set { } }
    }
}
