/*
 * Request body that carries a single token field, set through the constructor.
 */
using LormeVan.BusinesLogic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.API.LocalChz
{
	public class BaseRequest
	{
		[JsonProperty("token")]
		public string Token { get; set; }

		public BaseRequest(string token)
		{
			Token = token;
		}
	}
}
