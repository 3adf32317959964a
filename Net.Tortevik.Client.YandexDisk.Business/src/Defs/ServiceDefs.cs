/*
 * Holds the strings that the requests and the auth code send to the service: the API base address,
 * sort keys, preview size codes, resource type values, one error code and the OAuth parameter
 * names. ApiLocation and AuthorizeLocation are mutable static fields that are read each time a
 * client is built, so changing them affects every later request. GetTransferringTimeout turns a
 * data size and a link speed into a timeout.
 */
using System;

namespace Net.Tortevik.Client.YandexDisk.Business.Defs
{
    /// <summary>
    /// https://yandex.ru/dev/disk/api/reference/
    /// </summary>
    /// <exclude />
    public static class ServiceDefs
    {
        /// <summary>
        /// YDRequestBase.GetRestClient reads this on every attempt and strips the trailing slash
        /// before using it.
        /// </summary>
        public static string ApiLocation = "https://cloud-api.yandex.net/v1/";

        #region Constants

        /// <summary>
        /// Each descending key is the matching ascending key with a leading minus sign.
        /// </summary>
        public static class Sort
        {
            public static readonly string ByName = "name";
            public static readonly string ByPath = "path";
            public static readonly string ByCreated = "created";
            public static readonly string ByModified = "modified";
            public static readonly string BySyze = "size";
            public static readonly string ByNameDesc = "-name";
            public static readonly string ByPathDesc = "-path";
            public static readonly string ByCreatedDesc = "-created";
            public static readonly string ByModifiedDesc = "-modified";
            public static readonly string BySyzeDesc = "-size";
        }

        public static class PreviewSize
        {
            public static readonly string Small = "S";
            public static readonly string Medium = "M";
            public static readonly string Large = "L";
            public static readonly string XL = "XL";
            public static readonly string XXL = "XXL";
            public static readonly string XXXL = "XXL";
        }

        /// <summary>
        /// These are the values of a resource's type field; YDResourceData.IsFolder and IsFile
        /// compare against them ignoring case.
        /// </summary>
        public static class ItemType
        {
            public static readonly string File = "file";
            public static readonly string Folder = "dir";
        }

        public static class Errors
        {
            /// <summary>
            /// YDListResourcesRequest compares a YDException's ErrorCode to this, ignoring case,
            /// and returns null instead of rethrowing when they match.
            /// </summary>
            public static string NotFoundError = "DiskNotFoundError";
        }

        public static class Const
        {
            public static byte MaxParallelTransferringThreads = 4;
        }
        public static class Auth
        {
            public static string AuthorizeLocation = "https://oauth.yandex.com";
            public const string OAuth2Resource = "authorize";
            public const string TokenResource = "token";
            public const string ClientIdParameterName = "client_id";
            public const string ClientSecretParameterName = "client_secret";
            public const string ResponseTypeParameterName = "response_type";
            public const string ResponseTypeParameterValue = "code";
            public const string StateParameterName = "state";
            public const string ScopeParameterName = "scope";
            public const string GrantTypeParameterName = "grant_type";
            public const string GrantTypeParameterValue = "authorization_code";
            public const string CodeParameterName = "code";
            public const string RefreshTokenParameterName = "refresh_token";
            public const string RefreshTokenGrantTypeParameterValue = "refresh_token";
            public const string RedirectUriParamterName = "redirect_uri";
        }

        #endregion

        /// <summary>
        /// The timeout is 100 seconds plus the whole seconds needed to move dataSize bytes at
        /// speedKbs kilobits per second. With the default speed, 250 becomes 32000 bytes per
        /// second, so 3,200,000 bytes gives 100 + 100 = 200 seconds and a dataSize of 0 gives 100.
        /// </summary>
        public static TimeSpan GetTransferringTimeout(long dataSize = 0, int speedKbs = 250)
        {
            const int KB = 128; //  Байт в Килобайте / 8 бит в Байте

            // A negative speed is also raised to 1 by this.
            int safeSpeedKbs = Math.Max(1, speedKbs); //  Чтобы избежать нуля
            int dataSpeedKbs = safeSpeedKbs * KB; //  Количество байт в сек.

            const int timeoutMinimumSeconds = 100;

            // dataSize / dataSpeedKbs is long integer division, so fractions of a second are
            // dropped before the value becomes a double; Math.Max keeps the result at 100 or more
            // even for a negative dataSize.
            double result = Math.Max(timeoutMinimumSeconds, timeoutMinimumSeconds + (dataSize / dataSpeedKbs));

            return TimeSpan.FromSeconds(result);
        }
    }
}
