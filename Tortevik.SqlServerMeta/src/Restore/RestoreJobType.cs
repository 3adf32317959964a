/*
 * Byte-sized data-contract enum that tells a plain restore job from a log-shipping job.
 */
using System.Runtime.Serialization;

namespace Tortevik.SqlServerMeta.Restore
{
	/// <summary>
	/// RestoreJobType
	/// </summary>
	[DataContract]
	public enum RestoreJobType : byte
	{
		[EnumMember]
		Restore = 0x00,
		[EnumMember]
		LogShipping = 0x01
	}
}
