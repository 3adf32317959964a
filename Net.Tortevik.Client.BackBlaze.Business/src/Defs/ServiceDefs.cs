/*
 * Holds the B2 constants shared by the request classes. These include a size-based transfer
 * timeout, upload limits, content-type and hash markers, the authorization URL, and the literal
 * strings for bucket types, item types, allowed operations and headers. The upload requests read
 * the timeout and the header names from here when they build each HTTP message.
 */
using System;
using System.Linq;

namespace Net.Tortevik.Client.BackBlaze.Business.Defs
{
	public static class ServiceDefs
	{
		// https://www.backblaze.com/b2/docs/uploading.html
		// https://www.backblaze.com/b2/docs/large_files.html
		public static TimeSpan GetTransferringTimeout(long dataSize = 0, int speedKbs = 250)
		{
			// Each speed unit counts as 128 bytes per second. Math.Max keeps the divisor at 128 or
			// more, so a zero or negative speed cannot divide by zero; with the default of 250 the
			// divisor is 32000.
			int speedSec = Math.Max(1, speedKbs)*128;
			// The result is a 100-second base plus the whole seconds of transfer. For example,
			// 32,000,000 bytes at the default speed gives 100 + 1000 = 1100 seconds, and the outer
			// Math.Max keeps the floor at 100 for negative sizes.
			return TimeSpan.FromSeconds(Math.Max(100, 100 + dataSize / speedSec));
		}

		public static class Const
		{
			public static readonly long   MaxFileSize           = 10995116277760;
			public static readonly byte   MaxParallelTransferringThreads = 4;
			public static readonly short  MaxLargeFilePartsCount = 10000;
			/// <summary>
			/// B2UploadFileRequest uses this as its default content type.
			/// </summary>
			public static readonly string AutoContentType        = "b2/x-auto";
			public static readonly string NoSha1                 = "none";
		}

		public static string AutorizeUrl = "https://api.backblazeb2.com/b2api/v1/b2_authorize_account";

		public static class BucketType
		{
			public static readonly string All        = "all";
			public static readonly string AllPublic  = "allPublic";
			public static readonly string AllPrivate = "allPrivate";
			public static readonly string Snapshort  = "snapshort";
		}

		public static class BucketItemType
		{
			public static readonly string File    = "upload";
			public static readonly string Folder  = "folder";
		}

		public static class BucketAllowedOperation
		{
			public static readonly string DownloadFileByName = "b2_download_file_by_name";
			public static readonly string DownloadFileById   = "b2_download_file_by_id";
			public static readonly string UploadFile         = "b2_upload";
			public static readonly string UploadFilePartial  = "b2_upload_part";
		}

		public static class Header
		{
			public static readonly string InfoHeaderPrefix    = "X-Bz-Info-";
			/// <summary>
			/// These info keys are sent after InfoHeaderPrefix. B2UploadFileRequest stores both
			/// time keys as milliseconds since the Unix epoch.
			/// </summary>
			public static readonly string ModifiedTimeInfo    = "src_last_modified_millis";
			public static readonly string CreatedTimeInfo     = "src_created_millis";
			public static readonly string LargeFileSha1Info   = "large_file_sha1";
			public static readonly string FileId              = "X-Bz-File-Id";
			public static readonly string FileName            = "X-Bz-File-Name";
			/// <summary>
			/// B2UploadBaseRequest sends either the known hash or a marker saying the hex digest
			/// follows the data.
			/// </summary>
			public static readonly string ContentSha1         = "X-Bz-Content-Sha1";
			public static readonly string PartNumber          = "X-Bz-Part-Number";
			public static readonly string UploadTimestamp     = "X-Bz-Upload-Timestamp";
		}
	}
}
