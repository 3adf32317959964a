/*
 * JSON replies: BaseResponse holds a numeric code, a message and per-code results; InfoResponse
 * wraps the lm object, which holds a token and its expiry.
 */
using LormeVan.BusinesLogic.API.ChestnyZnak;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LormeVan.DeviceManager.API.TSPIOT.ESP
{
	public class BaseResponse
	{
		[JsonProperty("code")]
		public int Code { get; set; }

		/// <summary>
		/// The empty default keeps Message non-null when the reply omits the field.
		/// </summary>
		[JsonProperty("message")]
		public string Message { get; set; } = string.Empty;

		[JsonProperty("codesResponse")]
		public List<ResponseCheckMark> CodesResponse { get; set; }
	}

	public class InfoResponse
	{
		[JsonProperty("lm")]
		public LocalModuleInfo LocalModuleInfo { get; set; }
	}

	public class LocalModuleInfo
	{
		[JsonProperty("token")]
		public string Token { get; set; }

		/// <summary>
		/// Дата окончания действия токена.
		/// </summary>
		[JsonProperty("expDate")]
		public DateTime ExpDate { get; set; }
	}
}
