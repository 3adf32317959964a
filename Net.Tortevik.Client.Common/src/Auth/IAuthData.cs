/*
 * Read-only contract for the client credentials, redirect URI, scope and endpoint resource that
 * authentication needs.
 */
namespace Net.Tortevik.Client.Common.Auth
{
    public interface IAuthData
    {
        string ClientId { get; }
        string ClientSecret { get; }
        string RedirectUri { get; }
        string Scope { get; }
        string EndPointResource { get; }
    }
}
