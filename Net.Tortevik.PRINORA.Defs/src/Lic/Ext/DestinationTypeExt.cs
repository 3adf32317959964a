/*
 * Names the six destination types that count as OAuth, and IsOauth checks membership by scanning
 * that sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace Net.Tortevik.PRINORA.Defs.Lic.Ext
{
    public static class DestinationTypeExt
	{
		public static IEnumerable<DestinationType> EnumerateOAuthDestinationTypes()
		{
            yield return DestinationType.Dropbox;
            yield return DestinationType.GoogleDrive;
            yield return DestinationType.OneDrive;
            yield return DestinationType.Box;
            yield return DestinationType.OneDriveForBusiness;
            yield return DestinationType.YandexDisk;
        }

        public static bool IsOauth(this DestinationType value)
        {
            // A new iterator runs on every call, and types such as Folder, Ftp or AmazonS3 return
            // false.
            return EnumerateOAuthDestinationTypes().Any(x => x == value);
        }
    }
}
