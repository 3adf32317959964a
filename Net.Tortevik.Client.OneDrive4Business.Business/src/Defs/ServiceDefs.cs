/*
 * Holds the fixed names, values and path templates the client sends. Auth covers the sign-in
 * address, the authorize and token resources, and the OAuth query and form fields that
 * DriveAuthorization and the auth enums use. Drive holds API path templates with named brace
 * placeholders plus the names that fill them. Values here go onto the wire verbatim, so changing
 * one changes every request that reads it. The DataMember names on DriveTokenInfo are separate
 * literals and do not follow these constants.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Defs
{
    /// <summary>
    /// Internal, so its members are visible only inside this assembly whatever their own modifier;
    /// the public enums can still use them because constant attribute arguments are baked into the
    /// attribute at compile time.
    /// </summary>
    internal static class ServiceDefs
    {
        #region Nested Types

        /// <summary>
        /// Everything except OAuthLocation is const, which the StringValue attribute arguments on
        /// DriveDisplayType, DriveGrantType and DriveResponseType require. OAuthLocation is a
        /// static field instead, read when AccountClient builds its RestClient;
        /// AuthorizationResource and TokenResource are relative and land under that base. Some
        /// values coincide but play different roles: code is both the response_type value and the
        /// form field for the code, and refresh_token is both the grant_type value and the form
        /// field holding the token.
        /// </summary>
        internal static class Auth
        {
            /// <summary>
            ///     <b>https://login.microsoftonline.com</b>.
            /// </summary>
            public static string OAuthLocation = "https://login.microsoftonline.com";

            /// <summary>
            ///     <b>common/oauth2/authorize</b>.
            /// </summary>
            public const string AuthorizationResource = "common/oauth2/authorize";

            /// <summary>
            ///     <b>common/oauth2/token</b>.
            /// </summary>
            public const string TokenResource = "common/oauth2/token";

            /// <summary>
            ///     <b>client_id</b>.
            /// </summary>
            public const string ClientIdParameterName = "client_id";

            /// <summary>
            ///     <b>display</b>.
            /// </summary>
            public const string DisplayParameterName = "display";

            /// <summary>
            ///     <c>popup</c>
            /// </summary>
            public const string DisplayPopupParameterValue = "popup";

            /// <summary>
            ///     <c>touch</c>
            /// </summary>
            public const string DisplayTouchParameterValue = "touch";

            /// <summary>
            ///     <c>page</c>
            /// </summary>
            public const string DisplayPageParameterValue = "page";

            /// <summary>
            ///     <c>none</c>
            /// </summary>
            public const string DisplayNoneParameterValue = "none";

            /// <summary>
            ///     <b>locale</b>.
            /// </summary>
            public const string LocaleParameterName = "locale";

            /// <summary>
            ///     <b>redirect_uri</b>.
            /// </summary>
            public const string RedirectUriParameterName = "redirect_uri";

            /// <summary>
            ///     <b>response_type</b>.
            /// </summary>
            public const string ResponseTypeParameterName = "response_type";

            /// <summary>
            ///     <c>code</c>.
            /// </summary>
            public const string ResponseTypeCode = "code";

            /// <summary>
            ///     <c>token</c>.
            /// </summary>
            public const string ResponseTypeToken = "token";

            /// <summary>
            ///     <b>scope</b>.
            /// </summary>
            public const string ScopeParameterName = "scope";

            /// <summary>
            ///     <b>state</b>.
            /// </summary>
            public const string StateParameterName = "state";

            /// <summary>
            ///     <b>client_secret</b>.
            /// </summary>
            public const string ClientSecretParameterName = "client_secret";

            /// <summary>
            ///     <b>code</b>.
            /// </summary>
            public const string CodeParameterName = "code";

            /// <summary>
            ///     <b>grant_type</b>.
            /// </summary>
            public const string GrantTypeParameterName = "grant_type";

            /// <summary>
            ///     <c>authorization_code</c>.
            /// </summary>
            public const string GrantTypeAuthorizationCodeParameterValue = "authorization_code";

            /// <summary>
            ///     <c>refresh_token</c>.
            /// </summary>
            public const string GrantTypeRefreshTokenParameterValue = "refresh_token";

            /// <summary>
            ///     <b>access_token</b>.
            /// </summary>
            public const string AccessTokenParameterName = "access_token";

            /// <summary>
            ///     <b>refresh_token</b>.
            /// </summary>
            public const string RefreshTokenParameterName = "refresh_token";

            /// <summary>
            /// Form field named resource in both token requests; ConfirmAuthorization and
            /// RefreshToken set it to authData.EndPointResource as the last field in each body.
            /// </summary>
            public const string EndPointParameterName = "resource";

        }

        /// <summary>
        /// Path templates for drive calls. Each brace name matches a ParameterName constant here:
        /// {version} matches ApiVersionParameterName, and {itemId}, {folderId}, {filename} and
        /// {query} match theirs, so filling by those names completes the path. With ApiVersion v2.0
        /// and itemId 42, FileDownloadResource becomes v2.0/drive/items/42/content. Some templates
        /// are identical text under different names, FileGetResource and ItemResource, and
        /// CreateFolderResurce and FilesListResource, so editing one does not change the other.
        /// FilesSearchRequest carries its own ?q= query inside the template.
        /// </summary>
        internal static class Drive
        {
            /// <summary>
            /// Uses a positional {0} slot instead of a named placeholder, so it is completed by
            /// composite formatting: formatting it with base gives base/_api/, trailing slash
            /// included.
            /// </summary>
            public const string EndPointApi = "{0}/_api/";

            #region Drive Info

            /// <summary>
            ///     <b>version</b>
            /// </summary>
            public const string ApiVersionParameterName = "version";
            /// <summary>
            ///     <b>v2.0</b>
            /// </summary>
            public const string ApiVersion = "v2.0"; 

            /// <summary>
            ///     <b>v2.0/drive</b>.
            /// </summary>
            public const string DriveInfo = "{version}/drive";

            #endregion

            #region File

            /// <summary>
            ///     <b>itemId</b>.
            /// </summary>
            public const string ItemIdParameterName = "itemId";

            /// <summary>
            ///     <b>v2.0/drive/items/{itemId}</b>.
            /// </summary>
            public const string FileGetResource = "{version}/drive/items/{itemId}";

            /// <summary>
            ///     <b>v2.0/drive/root</b>.
            /// </summary>
            public const string RootFolderGetResource = "{version}/drive/root:";

            #endregion

            #region Folders

            /// <summary>
            ///     <b>/v2.0/drive/items/{folderId}</b>.
            /// </summary>
            public const string FolderGetResource = "{version}/drive/items/{folderId}";

            /// <summary>
            ///     <b>v2.0/drive/items/{folderId}/children</b>.
            /// </summary>
            public const string CreateFolderResurce = "{version}/drive/items/{folderId}/children";

            /// <summary>
            ///     <b>v2.0/drive/root/children</b>.
            /// </summary>
            public const string CreateFolderRootResurce = "{version}/drive/root/children";

            /// <summary>
            ///     <b>folderId</b>.
            /// </summary>

            public const string FolderIdParameterName = "folderId";

            #endregion

            #region Delete

            /// <summary>
            ///     <b>/v2.0/drive/items/{itemId}</b>.
            /// </summary>
            public const string ItemResource = "{version}/drive/items/{itemId}";

            #endregion

            #region List

            /// <summary>
            ///     <b>v2.0/drive/items/{folderId}/children</b>.
            /// </summary>
            public const string FilesListResource = "{version}/drive/items/{folderId}/children";

            #endregion

            #region List2 (SearchRequest)

            /// <summary>
            ///     <b>query</b>.
            /// </summary>
            public const string QueryStringParameterName = "query";

            /// <summary>
            ///     <b>v2.0/drive/root/view.search?q={query}</b>.
            /// </summary>
            public const string FilesSearchRequest = "{version}/drive/root/view.search?q={query}";

            #endregion

            #region Upload

            /// <summary>
            ///     <b>filename</b>.
            /// </summary>
            public const string FileNameParameterName = "filename";

            /// <summary>
            ///     <b>v2.0/drive/items/{folderId}/children/{filename}/content</b>.
            /// </summary>
            public const string FileUploadResource = "{version}/drive/items/{folderId}/children/{filename}/content";

            #endregion

            #region Download

            /// <summary>
            ///     <b>v2.0/drive/items/{itemId}/content</b>.
            /// </summary>
            public const string FileDownloadResource = "{version}/drive/items/{itemId}/content";

            /// <summary>
            ///     <b>download</b>.
            /// </summary>
            public const string FileDownloadParameterName = "download";

            #endregion

            #region Filtering

            /// <summary>
            ///     <b>filter</b>.
            /// </summary>
            public const string FilterParameterName = "filter";

            /// <summary>
            ///     <b>limit</b>.
            /// </summary>
            public const string LimitParameterName = "limit";

            /// <summary>
            ///     <b>offset</b>.
            /// </summary>
            public const string OffsetParameterName = "offset";

            #endregion
        }

        #endregion
    }
}
