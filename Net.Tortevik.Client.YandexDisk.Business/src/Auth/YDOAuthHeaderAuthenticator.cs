/*
 * Adds an Authorization header to each RestSharp request it authenticates, in the form "OAuth
 * <token>". Any Authorization header parameters already on the request are removed first, so
 * exactly one is sent. The token comes from a callback if one was supplied, otherwise from the
 * fixed string given at construction.
 */
using System;
using System.Linq;
using Net.Tortevik.Client.Common.Auth;
using RestSharp;
using RestSharp.Authenticators;

namespace Net.Tortevik.Client.YandexDisk.Business.Auth
{
	/// <summary>
	/// YD OAuth 2.0 Authenticator using Authorization HTTP Header support.
	/// This authenticator replaces the OAuth2AuthorizationRequestHeaderAuthenticator from RESTSharp to add the "OAuth" prefix for YD tokens.
	/// </summary>
	public class YDOAuthHeaderAuthenticator : IAuthenticator
	{
		/// <summary>
		/// Called with false on every Authenticate call; when set, it takes precedence over
		/// _accessToken.
		/// </summary>
		private readonly Func<bool, ITokenShortInfo> _getTokenInfo;
		private readonly string _accessToken;
		private readonly string _tokenType;

		public YDOAuthHeaderAuthenticator(Func<bool, ITokenShortInfo> getTokenInfo)
		{
			_getTokenInfo = getTokenInfo;
		}

		public YDOAuthHeaderAuthenticator(string accessToken, string tokenType)
		{
			_accessToken = accessToken;
			_tokenType = tokenType;
		}

		/// <inheritdoc />
		public void Authenticate(
			IRestClient client,
			IRestRequest request)
		{
			// Matching is case-insensitive, and ToList copies the matches first, since removing
			// from Parameters while enumerating it would throw.
			request.Parameters.Where(p => p.Type == ParameterType.HttpHeader)
				.Where(p => string.Equals(p.Name, "Authorization", StringComparison.InvariantCultureIgnoreCase))
				.ToList()
				.ForEach(p => request.Parameters.Remove(p));

			string accessToken = _accessToken;
			if (_getTokenInfo != null)
			{
				accessToken = _getTokenInfo(false).AccessToken;
			}

			// The scheme is fixed, so a token "abc" yields the header "OAuth abc".
			var tokenType = "OAuth";

			request
				.AddParameter(
					"Authorization",
					$"{tokenType} {accessToken}",
					ParameterType.HttpHeader);
		}
	}
}
