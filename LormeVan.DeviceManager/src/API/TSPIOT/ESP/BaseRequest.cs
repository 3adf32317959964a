/*
 * JSON request bodies for code checks that include a client_info block. BaseRequest sends the
 * codes as plain strings; BaseRequestV3 sends them as objects with a cis field.
 */
using Newtonsoft.Json;
using BL = LormeVan.BusinesLogic.CurrentSettings_v2;

namespace LormeVan.DeviceManager.API.TSPIOT.ESP
{
	public class BaseRequest
	{
        [JsonProperty("codes")]
        public string[] Codes { get; set; }

        [JsonProperty("client_info")]
        public ClientInfo ClientInfo { get; set; }

        public BaseRequest() { }

		/// <summary>
		/// Replaces ClientInfo with a fixed name, version and id, using ProgramHash as the token.
		/// It returns the same instance so it can follow an object initializer. BaseRequestV3 has
		/// no such method, so its ClientInfo is set by the caller.
		/// </summary>
		public BaseRequest Init()
        {
            ClientInfo = new ClientInfo
			{
				Name = "TeltaRex UNO",
				Verison = "0.25.11",
				Id = "YOUR_CLIENT_ID",
				Token = BL.ProgramHash,
			};
            return this;
		}
	}


	public class BaseRequestV3
    {
        [JsonProperty("codes")]
        public CisCode[] Codes { get; set; }
        [JsonProperty("client_info")]
        public ClientInfo ClientInfo { get; set; }

        public BaseRequestV3() { }
    }

    public class CisCode
    {
        [JsonProperty("cis")]
        public string Cis { get; set; }
    }

    public class ClientInfo
	{
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public string Verison { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
