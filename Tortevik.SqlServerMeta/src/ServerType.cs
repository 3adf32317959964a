/*
 * Byte-sized enum of server kinds for data contracts; the default value 0 is Undefined, which
 * FeatureExt.GetFeatures maps to an empty features object.
 */
using System.Runtime.Serialization;

namespace Tortevik.SqlServerMeta
{
	[DataContract]
	public enum ServerType : byte
	{
		[EnumMember]
		Undefined = 0,
		[EnumMember]
		LocalSqlServer = 1,
		[EnumMember]
		AzureSqlServer = 2,
		[EnumMember]
		RemoteSqlServer = 3,
		[EnumMember]
		MySqlServer = 4,
		[EnumMember]
		PhpMyAdminServer = 5,
		[EnumMember]
		PostgreSql = 6,
		[EnumMember]
		AmazonRdsSqlServer = 7
    }
}
