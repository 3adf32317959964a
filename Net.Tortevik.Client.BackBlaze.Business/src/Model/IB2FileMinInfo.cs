/*
 * Splits a minimal file description into an upload timestamp, a hash with info entries, and an
 * identity with a length, all combined by IB2FileMinInfo.
 */
using System.Collections.Generic;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
	public interface IB2FileTimeInfo
	{
		long UploadTimestamp { get; set; }
	}
	public interface IB2CheckSummInfo
	{
		string ContentSha1 { get; }
		IDictionary<string, string> FileInfo { get; }
	}
	public interface IB2FileMinInfo : IB2FileTimeInfo, IB2CheckSummInfo
	{
		string FileId { get; }
		string FileName { get; }
		long Length { get; }
	}

}
