/*
 * Extension helpers shared by the file record types. One picks a usable SHA-1 checksum; the other
 * converts UploadTimestamp between Unix epoch milliseconds and DateTime.
 */
using System;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    public static class CheckSummInfoExtension
    {
        public static string GetCheckSumm(this IB2CheckSummInfo info)
        {
            var checkSumm = info.ContentSha1;
            // Falls back to the large-file SHA-1 entry in FileInfo when ContentSha1 is blank or
            // the no-SHA-1 marker. If that entry is also blank or the marker, the result is null.
            if (string.IsNullOrWhiteSpace(checkSumm) || string.Equals(checkSumm, ServiceDefs.Const.NoSha1, StringComparison.InvariantCultureIgnoreCase))
                info.FileInfo?.TryGetValue(ServiceDefs.Header.LargeFileSha1Info, out checkSumm);

            if (string.IsNullOrWhiteSpace(checkSumm) || string.Equals(checkSumm, ServiceDefs.Const.NoSha1, StringComparison.InvariantCultureIgnoreCase))
                checkSumm = null;

            return checkSumm;
        }
    }

    public static class IB2FileTimeInfoExtension
    {
        public static DateTime GetUploadedAt(this IB2FileTimeInfo data)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(data.UploadTimestamp);
        }

        public static void SetUploadedAt(this IB2FileTimeInfo data, DateTime time)
        {
            if (data != null)
            {
                // Input that is not UTC is converted first. The millisecond total is then rounded
                // to a long; for example, one second after the epoch stores 1000.
                var delta = time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                data.UploadTimestamp = Convert.ToInt64(delta.TotalMilliseconds);
            }
        }
    }


}
