/*
 * JSON reply types: every reply carries reason and errorCode, and the status reply adds status,
 * lastSync and version.
 */
using Newtonsoft.Json;
using System;

namespace LormeVan.DeviceManager.API.LocalChz
{
	public class BaseResponse
	{
		[JsonProperty("reason")]
		public string Reason { get; set; }

		[JsonProperty("errorCode")]
		public int ErrorCode { get; set; }
	}

	public class StatusResponse : BaseResponse
	{
		[JsonProperty("status")]
		public string Status { get; set; }

		[JsonProperty("lastSync")]
		public long LastSync { get; set; }

		[JsonProperty("version")]
		public string Version { get; set; }

		/// <summary>
		/// LastSync is read as Unix milliseconds, so 1000 is one second after the epoch, and the
		/// result is shown in local time.
		/// </summary>
		public DateTime LastDateTime => DateTimeOffset.FromUnixTimeMilliseconds(LastSync).UtcDateTime.ToLocalTime();
	}
}
