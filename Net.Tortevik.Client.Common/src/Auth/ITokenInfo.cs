/*
 * Adds a creation time, an optional expiry and a refresh token to the short token contract.
 */
using NLog;
using System;

namespace Net.Tortevik.Client.Common.Auth
{
    public interface ITokenInfo : ITokenShortInfo
    {
        DateTime CreatedAt { get; }
        DateTime? ExpiresAt { get; }
        string RefreshToken { get; }
    }
}
