/*
 * Central table of endpoint hosts, resource templates and parameter names for the OneDrive client.
 * Auth serves the Live and Graph authorization classes. Drive holds the data API hosts and
 * resource paths, whose placeholders in braces match the parameter-name constants declared beside
 * them.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Defs
{
    internal static class ServiceDefs
    {
        #region NestedTypes

        internal class Auth
        {
            /// <summary>
            /// Static rather than const, so it can be reassigned at runtime; OneDriveAuthorization
            /// reads it once, when its client is first created, while the Graph classes read
            /// GraphOAuthLocation on every call.
            /// </summary>
            public static string OAuthLocation = "https://login.live.com";

            /// <summary>
            /// Host of the Graph sign-in service, used by the Graph authorization classes.
            /// </summary>
            public static string GraphOAuthLocation = "https://login.microsoftonline.com";

            /// <summary>
            /// Paths relative to OAuthLocation, one for the sign-in page and one for the token
            /// exchange.
            /// </summary>
            public const string AuthorizationResource = "oauth20_authorize.srf";

            public const string TokenResource = "oauth20_token.srf";

            public const string ClientIdParameterName = "client_id";

            public const string DisplayParameterName = "display";

            /// <summary>
            /// These match the StringValue texts of OneDriveDisplayType.
            /// </summary>
            public const string DisplayPopupParameterValue = "popup";
            public const string DisplayTouchParameterValue = "touch";
            public const string DisplayPageParameterValue = "page";
            public const string DisplayNoneParameterValue = "none";

            public const string LocaleParameterName = "locale";

            public const string RedirectUriParameterName = "redirect_uri";

            public const string ResponseTypeParameterName = "response_type";

            /// <summary>
            /// These match the StringValue texts of OneDriveResponseType.
            /// </summary>
            public const string ResponseTypeCode = "code";
            public const string ResponseTypeToken = "token";

            public const string ScopeParameterName = "scope";

            public const string StateParameterName = "state";

            public const string ClientSecretParameterName = "client_secret";

            public const string CodeParameterName = "code";

            public const string GrantTypeParameterName = "grant_type";
            /// <summary>
            /// These match the StringValue texts of OneDriveGrantType, which is what the token
            /// requests of OneDriveAuthorization send.
            /// </summary>
            public const string GrantTypeAuthorizationCodeParameterValue = "authorization_code";
            public const string GrantTypeRefreshTokenParameterValue = "refresh_token";

            public const string AccessTokenParameterName = "access_token";

            /// <summary>
            /// Same text as GrantTypeRefreshTokenParameterValue: this one names the form field,
            /// while the other is the grant type value.
            /// </summary>
            public const string RefreshTokenParameterName = "refresh_token";
        }

        internal class Drive
        {
            public static string LiveApiLocation = "https://apis.live.net";
            public static string OneDriveApiLocation = "https://api.onedrive.com/";

            /// <summary>
            /// Name of the placeholder that begins every resource template below; with
            /// LiveApiVersion as its value, UserInfoResource "{version}/me" becomes v5.0/me.
            /// </summary>
            public const string ApiVersionParameterName = "version";

            public const string LiveApiVersion = "v5.0";
            public const string OneDriveApiVersion = "v1.0";

            public const string UserQuotaInfoResource = "{" + ApiVersionParameterName + "}/me/skydrive/quota";

            public const string UserInfoResource = "{" + ApiVersionParameterName + "}/me";

            public const string DriveInfoResource = "{" + ApiVersionParameterName + "}/drive";

            /// <summary>
            /// The id constant is declared after the template that uses it, which C# constants
            /// allow; with fileId "abc", the template {version}/{fileId} gives v5.0/abc.
            /// </summary>
            public const string FileGetResource = "{" + ApiVersionParameterName + "}/{" + FileIdParameterName + "}";
            public const string FileIdParameterName = "fileId";

            public const string RootFolderGetResource = "{" + ApiVersionParameterName + "}/me/skydrive";

            public const string FolderGetResource = "{" + ApiVersionParameterName + "}/{" + FolderIdParameterName + "}";
            public const string FolderIdParameterName = "folderId";

            public const string ItemResource = "{" + ApiVersionParameterName + "}/{" + ItemIdParameterName + "}";
            public const string ItemIdParameterName = "itemId";

            /// <summary>
            /// FilesListResource and FileUploadResource expand to the same template,
            /// {version}/{folderId}/files.
            /// </summary>
            public const string FilesListResource = "{" + ApiVersionParameterName + "}/{" + FolderIdParameterName + "}/files";

            public const string FilesSearchRequest = "{" + ApiVersionParameterName + "}/me/skydrive/search";

            public const string FileUploadResource = "{" + ApiVersionParameterName + "}/{" + FolderIdParameterName + "}/files";

            /// <summary>
            /// {fileName} is written inline, with no name constant, unlike the other placeholders.
            /// </summary>
            public const string FileUploadCreateSessionResource = "{" + ApiVersionParameterName + "}/items/{" + FolderIdParameterName + "}:/{fileName}:/upload.createSession";


            public const string FileDownloadResource = "{" + ApiVersionParameterName + "}/{" + FileIdParameterName + "}/content";
            public const string FileDownloadParameterName = "download";

            /// <summary>
            /// Query parameter names for filtering a list and for limiting and offsetting its
            /// results.
            /// </summary>
            public const string FilterParameterName = "filter";

            public const string LimitParameterName = "limit";

            public const string OffsetParameterName = "offset";
        }

        #endregion NestedTypes
    }
}
