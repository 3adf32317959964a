/*
 * Minimal mutable token contract: an access token and its type.
 */
using NLog;

namespace Net.Tortevik.Client.Common.Auth
{
    public interface ITokenShortInfo
    {
        string AccessToken { get; set; }
        string TokenType { get; set; }
    }
}
