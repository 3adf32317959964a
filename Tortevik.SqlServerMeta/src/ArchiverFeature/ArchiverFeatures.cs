/*
 * Holds archive file extensions both as plain strings and as regular-expression patterns, for
 * 7-Zip, zip, multi-volume and executable archives.
 */
namespace Tortevik.SqlServerMeta.ArchiverFeature
{
    public static class ArchiverFeatures
    {
        public const string FileExtension7Zip = ".7z";
        public const string FileExtension7ZipVolumeZip = ".zip.\\d";
        public const string FileExtension7ZipVolume7Zip = ".7z.\\d";
        public const string FileExtensionZip = ".zip";
        public const string FileExtensionZipVolume = ".z\\d";
        public const string FileExtensionExe = ".exe";

        /// <summary>
        /// Pattern forms escape each dot and use \d+, so a multi-digit volume suffix such as .7z.12
        /// matches the pattern \.7z\.\d+.
        /// </summary>
        public const string FileExtensionPattern7Zip = @"\.7z";
        public const string FileExtensionPattern7ZipVolumeZip = @"\.zip\.\d+";
        public const string FileExtensionPattern7ZipVolume7Zip = @"\.7z\.\d+";
        public const string FileExtensionPatternZip = @"\.zip";
        public const string FileExtensionPatternZipVolume = @"\.z\d+";
        public const string FileExtensionPatternExe = @"\.exe";
    }
}
