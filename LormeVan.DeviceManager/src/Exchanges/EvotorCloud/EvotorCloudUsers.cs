using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Exchanges.EvotorCloud {
    /// <summary>
    /// Пользователь в Evotor Cloud
    /// </summary>
    public class EvotorCloudUsers {

		/// <summary>
		/// The uuid.
		/// </summary>
		[JsonProperty("uuid")]
		public string Uuid { get; set; }

		/// <summary>
		/// Name of the employee.
		/// </summary>
		[JsonProperty("name")]
		public string Name { get; set; }


		/// <summary>
		/// The last name.
		/// </summary>
		[JsonProperty("lastName")]
		public string LastName { get; set; } = string.Empty;

		/// <summary>
		/// Third name (if there is).
		/// </summary>
		[JsonProperty("patronymicName")]
		public string PatronymicName { get; set; } = string.Empty;

		/// <summary>
		/// UniqNumber of employee.
		/// </summary>
		[JsonProperty("code")]
		public string Code { get; set; } = string.Empty;

		/// <summary>
		/// The phone number.
		/// </summary>
		[JsonProperty("phone")]
		public long? Phone { get; set; }

		/// <summary>
		/// List of supported points of employee.
		/// </summary>
		[JsonProperty("stores")]
		public IList<string> Stores { get; set; }

		/// <summary>
		/// The role.
		/// </summary>
		[JsonProperty("role")]
		public string Role { get; set; }
	}
}
