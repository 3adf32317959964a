/*
 * Holds a token endpoint response, mapped through DataContract names such as access_token and
 * expires_in, together with the error fields returned when the request fails. Expiry is computed
 * locally rather than read from the response.
 */
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using System;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.YandexDisk.Business.Auth
{
	[DataContract]
	public class YDTokenInfo : ITokenInfo, IYDErrorData
	{
		public YDTokenInfo()
		{
			CreatedAt = DateTime.UtcNow;
		}

		[DataMember(Name = "access_token")]
		public string AccessToken { get; set; }

		[DataMember(Name = "token_type")]
		public string TokenType { get; set; }

		[IgnoreDataMember]
		public DateTime CreatedAt { get; set; }

		[DataMember(Name = "expires_in")]
		public long ExpiresIn { get; set; }

		/// <summary>
		/// Computed from CreatedAt, e.g. created at 12:00:00 UTC with expires_in 3600 gives
		/// 13:00:00 UTC.
		/// </summary>
		[IgnoreDataMember]
		public DateTime? ExpiresAt => CreatedAt.AddSeconds(ExpiresIn);

		[DataMember(Name = "refresh_token")]
		public string RefreshToken { get; set; }

		/// <summary>
		/// Mirrors Description to satisfy IYDErrorData.
		/// </summary>
		[IgnoreDataMember]
		public string Message => Description;

		[DataMember(Name = "error_description")]
		public string Description { get; set; }

		[DataMember(Name = "error")]
		public string Error { get; set; }
	}
}
