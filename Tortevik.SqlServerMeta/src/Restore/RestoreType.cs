/*
 * Byte-sized data-contract enum: plain restore, the first log-shipping restore, or a later
 * log-shipping restore.
 */
using System.Runtime.Serialization;

namespace Tortevik.SqlServerMeta.Restore
{
	/// <summary>
	/// RestoreType
	/// </summary>
	[DataContract]
	public enum RestoreType : byte
	{
		[EnumMember]
		Restore = 0x00,
		[EnumMember]
		InitialLogShipping = 0x01,
		[EnumMember]
		LogShipping = 0x02
	}
}
