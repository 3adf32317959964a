/*
 * Data-contract base class that holds the access_token and token_type fields of a token answer;
 * OneDriveTokenInfo extends it with the remaining fields.
 */
using Net.Tortevik.Client.Common.Auth;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.OneDrive.Business.Auth
{
    /// <summary>
    /// https://dev.onedrive.com/auth/live_auth.htm
    /// </summary>
    [DataContract]
    public class OneDriveTokenShortInfo: ITokenShortInfo
    {
        #region Properties, Indexers

        [DataMember(Name = "access_token")]
        public string AccessToken
        {
            get;
            set;
        }

        [DataMember(Name = "token_type")]
        public string TokenType
        {
            get;
            set;
        }

        #endregion Properties, Indexers
    }
}
