/*
 * JSON body whose cis_list array holds one object with a cis field for each code.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.API.LocalChz
{
	public class CheckRequest
	{
		[JsonProperty("cis_list")]
		public List<CisItem> CisList { get; set; }
	}

	public class CisItem
	{
		[JsonProperty("cis")]
		public string Cis { get; set; }
	}
}
