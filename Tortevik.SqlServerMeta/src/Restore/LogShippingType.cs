/*
 * Byte-sized data-contract enum for the state a log-shipping restore leaves: no recovery, or
 * standby read-only.
 */
using System.Runtime.Serialization;

namespace Tortevik.SqlServerMeta.Restore
{
	/// <summary>
	/// LogShippingType
	/// </summary>
	[DataContract]
	public enum LogShippingType : byte
	{
		[EnumMember]
		NoRecovery = 0x00,
		[EnumMember]
		StandByReadOnly = 0x01
	}
}
