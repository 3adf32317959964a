/*
 * Holds the fixed Box endpoints, resource templates and parameter names used to build
 * authorization and API requests. Auth covers the OAuth2 authorization-code and refresh-token
 * exchanges, and Box covers file, folder, search, upload and user calls. Braced names in the
 * templates are placeholders whose values are supplied under the matching parameter-name
 * constants.
 */
namespace Net.Tortevik.Client.Box.Business.Defs {
    public static class ServiceDefs {
        public class Auth {
            public const string AuthorizeLocation = "https://account.box.com/api";
            public const string AccountsLocation = "https://api.box.com";
            internal const string OAuth2Resource = "oauth2/authorize";
            internal const string TokenResource = "oauth2/token";
            internal const string ClientIdParameterName = "client_id";
            internal const string ResponseTypeParameterName = "response_type";
            /// <summary>
            /// Asks the authorize endpoint to return an authorization code, which is exchanged for
            /// tokens later.
            /// </summary>
            internal const string ResponseTypeParameterValue = "code";
            internal const string StateParamterName = "state";
            internal const string GrantTypeParameterName = "grant_type";
            /// <summary>
            /// Sent as grant_type when trading a code for tokens; the refresh value below is sent
            /// instead when renewing with a refresh token.
            /// </summary>
            internal const string GrantTypeParameterValue = "authorization_code";
            internal const string GrantTypeParameterRefreshTokenValue = "refresh_token";
            internal const string RefreshTokenParameterName = "refresh_token";
            internal const string ClientSecretParameterName = "client_secret";
            internal const string CodeParameterName = "code";
            /// <summary>
            /// These are the same names as the default parameter of OAuth2ParameterAuthenticator
            /// and the header that OAuth2HeaderAuthenticator sets.
            /// </summary>
            internal const string AccessTokenParameterName = "AccessToken";
            internal const string TokenHeaderParameterName = "Authorization";

            public Auth() {
            }
        }

        public class Box {
            public const string ApiLocation = "https://api.box.com";
            public const string ApiUploadLocation = "https://upload.box.com/api";
            internal const string ApiVersionParameterName = "version";
            internal const string FileIdParameterName = "fileId";
            internal const string QueryParameterName = "query";
            internal const string ContentTypes = "content_types";
            internal const string Offset = "offset";
            internal const string Limit = "limit";
            internal const string FolderIdParameterName = "folderId";
            internal const string ItemTypeParameterName = "type";
            /// <summary>
            /// Fills each {version} segment: "{version}/folders/{folderId}" with folder id 0
            /// becomes "2.0/folders/0".
            /// </summary>
            internal const string ApiVersion = "2.0";

            /// <summary>
            /// This template has no {version} segment, and neither has BoxUploadFileResource2.
            /// </summary>
            internal const string UploadSessionResource = "files/upload_sessions";
            internal const string BoxCreateFolderResource = "{version}/folders";
            internal const string BoxUploadFileResource = "{version}/files/content";
            internal const string BoxUploadFileResource2 = "files/content";
            internal const string GetFileResource = "{version}/files/{fileId}";
            internal const string GetFolderResource = "{version}/folders/{folderId}";
            internal const string DownloadFileResource = "{version}/files/{fileId}/content";
            /// <summary>
            /// The query string is part of the template, so limit and offset must be supplied for
            /// paging; limit 100 with offset 200 requests the third page of 100 items.
            /// </summary>
            internal const string FolderItemsCollectionResource = "{version}/folders/{folderId}/items?limit={limit}&offset={offset}";
            internal const string SearchResource = "{version}/search?query={query}&limit={limit}&offset={offset}&content_types={content_types}";
            internal const string AboutBoxResource = "{version}/users/me";

            public const string ItemTypeFile = "file";
            public const string ItemTypeFolder = "folder";

            public Box() {
            }
        }
    }
}
