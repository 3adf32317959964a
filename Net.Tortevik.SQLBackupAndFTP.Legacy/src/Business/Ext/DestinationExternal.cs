/*
 * Converts destination settings read from old job files into the destination contracts of the
 * current service. ToPrinoraDestinationType only maps the configuration's runtime class to a
 * DestinationType value. ToPrinoraDestination picks a private per-class overload by runtime type,
 * then attaches path, backup-type and retention settings shared by all kinds. Folder, FTP, Amazon
 * S3 and Azure conversions only copy fields. Google Drive, OneDrive and Box read tokens stored
 * under the destination id and job key and ask the service, through the desktop channel, to
 * refresh them. Dropbox sends its old access token to the service directly.
 */
using System;
using System.IO;
using Destination = Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination;
using DestinationType = PRINORA.Channel.Contract.DataContract.Enum.DestinationType;
using JobDestinationSettings = PRINORA.Channel.Contract.DataContract.Destination.JobDestinationSettings;
using PRINORA.Channel.Contract.Tools;
using JobDestinationAmazon = PRINORA.Channel.Contract.DataContract.Destination.AmazonS3;
using JobDestinationAzure = PRINORA.Channel.Contract.DataContract.Destination.Azure;
using JobDestinationGoogleDrive = PRINORA.Channel.Contract.DataContract.Destination.GoogleDrive;
using JobDestinationFolder = PRINORA.Channel.Contract.DataContract.Destination.Folder;
using JobDestinationFtp = PRINORA.Channel.Contract.DataContract.Destination.Ftp;
using JobDestinationDropbox = PRINORA.Channel.Contract.DataContract.Destination.Dropbox;
using JobDestinationOneDrive = PRINORA.Channel.Contract.DataContract.Destination.OneDrive;
using JobDestinationBox = PRINORA.Channel.Contract.DataContract.Destination.Box;
using PRINORA.Channel.Contract.DataContract.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.Business.Ext
{
    /// <summary>
    /// Converts destination settings from old job files into the destination contracts the current
    /// service accepts.
    /// </summary>
    public static class DestinationExternal
    {
        /// <summary>
        /// Unknown configuration types, including null, map to DestinationType.Unknown instead of
        /// throwing.
        /// </summary>
        public static DestinationType ToPrinoraDestinationType(this Destination.IDestinationConfiguration destinationConfiguration)
        {
            // Each branch tests the runtime class and the first match wins, so the order matters
            // only if one configuration class derives from another.
            DestinationType destinationType;

            // Names differ between the two formats: an S3 configuration gives AmazonS3,
            // AzureStorage gives WindowsAzureBlob, and a SkyDrive configuration gives OneDrive.
            if (destinationConfiguration is Destination.BoxcomDestinationConfiguration)
                destinationType = DestinationType.Box;
            else if (destinationConfiguration is Destination.FolderDestinationConfiguration)
                destinationType = DestinationType.Folder;
            else if (destinationConfiguration is Destination.FtpDestinationConfiguration)
                destinationType = DestinationType.Ftp;
            else if (destinationConfiguration is Destination.S3DestinationConfiguration)
                destinationType = DestinationType.AmazonS3;
            else if (destinationConfiguration is Destination.AzureStorageConfiguration)
                destinationType = DestinationType.WindowsAzureBlob;
            else if (destinationConfiguration is Destination.GoogleDriveDestinationConfiguration)
                destinationType = DestinationType.GoogleDrive;
            else if (destinationConfiguration is Destination.DropboxDestinationConfiguration)
                destinationType = DestinationType.Dropbox;
            else if (destinationConfiguration is Destination.SkyDriveDestinationConfiguration)
                destinationType = DestinationType.OneDrive;
            else
                destinationType = DestinationType.Unknown;

            // The value is returned without any check, so callers must treat Unknown themselves.
            return destinationType;
        }

        /// <summary>
        /// Returns null for unrecognised configuration types, and the caller must handle that; for
        /// known types the common settings below are always attached.
        /// </summary>
        public static BaseJobDestintionInfo ToPrinoraDestination(this Destination.IDestinationConfiguration destinationConfiguration,
            IDesktopChannel desktopChannel, string jobKey, int oldDiffLogKeepMonths, int oldDiffLogKeepDays)
        {
            // Each cast makes the call bind to the matching private overload below. Cloud types
            // also receive the channel, and every cloud type except Dropbox receives the job key
            // used to look up stored tokens.
            BaseJobDestintionInfo destinationBase;

            // The Folder, FTP, S3 and Azure branches make no service call. The cloud branches
            // after them go through the desktop channel, so converting them depends on the service
            // answering.
            if (destinationConfiguration is Destination.FolderDestinationConfiguration)
                destinationBase = ((Destination.FolderDestinationConfiguration)destinationConfiguration).ToPrinoraDestination();
            else if (destinationConfiguration is Destination.FtpDestinationConfiguration)
                destinationBase = ((Destination.FtpDestinationConfiguration)destinationConfiguration).ToPrinoraDestination();
            else if (destinationConfiguration is Destination.S3DestinationConfiguration)
                destinationBase = ((Destination.S3DestinationConfiguration)destinationConfiguration).ToPrinoraDestination();
            else if (destinationConfiguration is Destination.AzureStorageConfiguration)
                destinationBase = ((Destination.AzureStorageConfiguration)destinationConfiguration).ToPrinoraDestination();
            else if (destinationConfiguration is Destination.GoogleDriveDestinationConfiguration)
                destinationBase = ((Destination.GoogleDriveDestinationConfiguration)destinationConfiguration).ToPrinoraDestination(desktopChannel, jobKey);
            else if (destinationConfiguration is Destination.DropboxDestinationConfiguration)
                destinationBase = ((Destination.DropboxDestinationConfiguration)destinationConfiguration).ToPrinoraDestination(desktopChannel);
            else if (destinationConfiguration is Destination.SkyDriveDestinationConfiguration)
                destinationBase = ((Destination.SkyDriveDestinationConfiguration)destinationConfiguration).ToPrinoraDestination(desktopChannel, jobKey);
            else if (destinationConfiguration is Destination.BoxcomDestinationConfiguration)
                destinationBase = ((Destination.BoxcomDestinationConfiguration)destinationConfiguration).ToPrinoraDestination(desktopChannel, jobKey);
            else
                destinationBase = null;

            // Path comes from the old configuration for every known type, so a Folder destination
            // carries its path twice. KeepInfo uses the destination's own retention, e.g.
            // KeepMonths 3 and KeepDays 0 become Months 3 and Days 0. IncKeepInfo takes the
            // job-wide values passed in, so all destinations of one job share the same incremental
            // retention.
            if (destinationBase != null)
            {
                // This cast assumes every recognised configuration derives from
                // DestinationConfigurationBase; otherwise it throws InvalidCastException.
                destinationBase.JobDestinationSettings = new JobDestinationSettings
                {
                    Path = ((Destination.DestinationConfigurationBase)destinationConfiguration).Path,
                    BackupTypes = new global::PRINORA.Channel.Contract.DataContract.BackupTypes
                    {
                        // Every backup type is enabled because the old format gives no
                        // per-destination choice here.
                        Tran = true,
                        Diff = true,
                        Full = true,
                        Folder = true
                    },
                    KeepInfo = new KeepInfo
                    {
                        Months = destinationConfiguration.KeepInfo.KeepMonths,
                        Days = destinationConfiguration.KeepInfo.KeepDays
                    },
                    IncKeepInfo = new KeepInfo
                    {
                        Months = oldDiffLogKeepMonths,
                        Days = oldDiffLogKeepDays
                    },
                    JobDestinationType = JobDestinationType.General
                };
            }

            // For an unrecognised type this is the null set above, with no settings attached.
            return destinationBase;
        }


        /// <summary>
        /// The protocol and data-connection values are converted by number through byte, not by
        /// name. For example, old protocol value 1 becomes FtpProtocol value 1, so the two enums
        /// must keep matching numeric values.
        /// </summary>
        private static JobDestinationFtp.JobDestinationFtpInfo ToPrinoraDestination(
            this Destination.FtpDestinationConfiguration destinationConfiguration)
        {
            // Uri is copied into HostName unchanged. Interval and KeepAlive are fixed at 0 and
            // false rather than read from the old configuration.
            return new JobDestinationFtp.JobDestinationFtpInfo()
            {

                FtpAccessInfo = new JobDestinationFtp.FtpAccessInfo()
                {
                    Login = destinationConfiguration.UserName,
                    Password = destinationConfiguration.Password
                },
                FtpDestinationSettingsInfo = new JobDestinationFtp.FtpDestinationSettingsInfo()
                {
                    FtpProtocol = (JobDestinationFtp.FtpProtocol)(byte)destinationConfiguration.Protocol,
                    ConnectionType = (JobDestinationFtp.FtpConnectionType)(byte)destinationConfiguration.DataConnection,
                    HostName = destinationConfiguration.Uri,
                    Port = destinationConfiguration.Port,
                    Interval = 0,
                    KeepAlive = false
                }
            };
        }

        /// <summary>
        /// Login, password and path are copied as they are, with no check that the folder exists or
        /// is reachable.
        /// </summary>
        private static JobDestinationFolder.JobDestinationFolderInfo ToPrinoraDestination(
            this Destination.FolderDestinationConfiguration destinationConfiguration)
        {
            return new JobDestinationFolder.JobDestinationFolderInfo()
            {
                FolderAccessInfo = new JobDestinationFolder.FolderAccessInfo()
                {
                    Login = destinationConfiguration.UserName,
                    Password = destinationConfiguration.Password
                },
                FolderDestinationSettingsInfo = new JobDestinationFolder.FolderDestinationSettingsInfo()
                {
                    Path = destinationConfiguration.Path,
                }
            };
        }

        /// <summary>
        /// Keys, storage class and bucket are copied unchanged. Only the parallel upload count is
        /// checked.
        /// </summary>
        private static JobDestinationAmazon.JobDestinationAmazonS3Info ToPrinoraDestination(
                this Destination.S3DestinationConfiguration destinationConfiguration)
        {
            // An out-of-range or missing upload count falls back to 4, so the value sent is always
            // between 1 and 16, e.g. 0 or 20 both become 4.
            var maxThread = destinationConfiguration.MaxConcurrentUploads;
            // The bounds themselves are kept, e.g. 1 stays 1 and 16 stays 16, while 17 becomes 4.
            if ((maxThread == null) || (maxThread > 16) || (maxThread < 1))
                maxThread = 4;

            return new JobDestinationAmazon.JobDestinationAmazonS3Info()
            {
                AmazonAccessInfo = new JobDestinationAmazon.AmazonS3AccessInfo()
                {
                    AccessKey = destinationConfiguration.AccessKey,
                    SecretKey = destinationConfiguration.SecretKey
                },
                AmazonSettingsInfo = new JobDestinationAmazon.AmazonS3SettingsInfo()
                {
                    StorageClass = destinationConfiguration.StorageClass,
                    Bucket = destinationConfiguration.Bucket,
                    MultipleParallelThread = maxThread.HasValue ? maxThread.Value : (byte)4
                }
            };
        }

        /// <summary>
        /// The old AccessKey is sent as the Azure AccountKey, and ContainerName becomes Container.
        /// No service call is made.
        /// </summary>
        private static JobDestinationAzure.JobDestinationAzureInfo ToPrinoraDestination(
                this Destination.AzureStorageConfiguration destinationConfiguration)
        {
            return new JobDestinationAzure.JobDestinationAzureInfo()
            {
                AzureAccessInfo = new JobDestinationAzure.AzureAccessInfo()
                {
                    AccountKey = destinationConfiguration.AccessKey,
                    AccountName = destinationConfiguration.AccountName,
                },
                AzureSettingsInfo = new JobDestinationAzure.AzureSettingsInfo()
                {
                    Container = destinationConfiguration.ContainerName
                }
            };
        }

        /// <summary>
        /// The jobId parameter receives the job key passed to the public ToPrinoraDestination, and
        /// it is part of the lookup key for the stored tokens.
        /// </summary>
        private static JobDestinationGoogleDrive.JobDestinationGoogleDriveInfo ToPrinoraDestination(
                                        this Destination.GoogleDriveDestinationConfiguration destinationConfiguration,
                                        IDesktopChannel desktopChannel,
                                        string jobId)
        {
            // Tokens are looked up by destination id and job key; an empty default means "not
            // stored".
            string accessToken = PathHelper.LoadExternalCommonData(destinationConfiguration.DestinationId.ToString(),
                                            jobId, "Info.AccessToken", String.Empty);

            // The refresh token is read with the same destination id and job key as the access
            // token, under a separate entry name.
            string refreshToken = PathHelper.LoadExternalCommonData(destinationConfiguration.DestinationId.ToString(),
                                jobId, "Info.RefreshToken", String.Empty);



            // When the refresh runs, the saved credentials are the ones the service returns, not
            // the stored ones read above.
            TokenInfo newToken;
            // A refresh is asked for only when both tokens exist; otherwise the destination is
            // saved with empty credentials and must be authorised again.
            if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(refreshToken))
                newToken = desktopChannel.RunF(
                service => service.UpdateTokenInfo(
                    DestinationType.GoogleDrive,
                    new TokenInfo
                    {
                        RefreshToken = refreshToken,
                        AccessToken = accessToken,
                        ApiServiceType = 0
                    }));
            else
                newToken = null;

            // Null-conditional access keeps a missing token from throwing; the fields stay null.
            return new JobDestinationGoogleDrive.JobDestinationGoogleDriveInfo()
            {
                GoogleDriveAccessInfo = new TokenInfo()
                {
                    AccessToken = newToken?.AccessToken,
                    RefreshToken = newToken?.RefreshToken,
                    DislayName = newToken?.DislayName,
                    ApiServiceType = 0
                }
            };
        }

        /// <summary>
        /// No job key is taken because nothing is read from stored data. The old configuration's
        /// OAuth token object is the only source.
        /// </summary>
        private static JobDestinationDropbox.JobDestinationDropboxInfo ToPrinoraDestination(
                        this Destination.DropboxDestinationConfiguration destinationConfiguration,
                        IDesktopChannel desktopChannel)
        {
            // Dropbox is always sent to the service, even when the old access token is null;
            // unlike the other cloud types, no refresh token is read from stored data.
            var token = desktopChannel.RunF(service => service.UpdateTokenInfo(DestinationType.Dropbox,
            new TokenInfo
            {
                AccessToken = destinationConfiguration?.Auth2Token?.AccessToken,
                ApiServiceType = 0
            }));

            // Access token, refresh token and display name all come from the service's answer, and
            // ApiServiceType is set to 0 again rather than copied.
            return new JobDestinationDropbox.JobDestinationDropboxInfo()
            {
                Token = new TokenInfo()
                {
                    AccessToken = token.AccessToken,
                    RefreshToken = token.RefreshToken,
                    DislayName = token.DislayName,
                    ApiServiceType = 0
                }
            };
        }

        /// <summary>
        /// The old SkyDrive configuration becomes a OneDrive destination and follows the same steps
        /// as Google Drive. Only the destination type sent to the service differs.
        /// </summary>
        private static JobDestinationOneDrive.JobDestinationOneDriveInfo ToPrinoraDestination(
                        this Destination.SkyDriveDestinationConfiguration destinationConfiguration,
                        IDesktopChannel desktopChannel,
                        string jobId)
        {
            // The entry names and lookup key are the same as for Google Drive and Box. Only the
            // destination id decides which stored tokens are found.
            string accessToken = PathHelper.LoadExternalCommonData(destinationConfiguration.DestinationId.ToString(),
                                            jobId, "Info.AccessToken", String.Empty);

            // An empty string here, like an empty access token, skips the refresh below.
            string refreshToken = PathHelper.LoadExternalCommonData(destinationConfiguration.DestinationId.ToString(),
                                jobId, "Info.RefreshToken", String.Empty);



            // This stays null unless both stored tokens are present, and the result below then
            // carries null token fields.
            TokenInfo newToken;

            // Same rule as Google Drive: both stored tokens are required before the service is
            // asked to refresh them.
            if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(refreshToken))
            {
                // OneDrive is passed as the type so the service refreshes against that provider.
                newToken = desktopChannel.RunF(
                service => service.UpdateTokenInfo(
                    DestinationType.OneDrive,
                    new TokenInfo
                    {
                        RefreshToken = refreshToken,
                        AccessToken = accessToken,
                        ApiServiceType = 0
                    }));
            }
            else
                newToken = null;

            // The token fields come from the refreshed answer when there was one, and are null
            // otherwise. The display name is likewise taken only from the service.
            return new JobDestinationOneDrive.JobDestinationOneDriveInfo()
            {
                OneDriveAccessInfo = new TokenInfo()
                {
                    AccessToken = newToken?.AccessToken,
                    RefreshToken = newToken?.RefreshToken,
                    DislayName = newToken?.DislayName,
                    ApiServiceType = 0
                }
            };
        }

        /// <summary>
        /// Box.com configurations use the same stored-token lookup and refresh steps as Google
        /// Drive and OneDrive, with DestinationType.Box.
        /// </summary>
        private static JobDestinationBox.JobDestinationBoxInfo ToPrinoraDestination(
                                this Destination.BoxcomDestinationConfiguration destinationConfiguration,
                                IDesktopChannel desktopChannel,
                                string jobId)
        {
            // The access token is read under the destination id and job key, with an empty default
            // when nothing is stored.
            string accessToken = PathHelper.LoadExternalCommonData(destinationConfiguration.DestinationId.ToString(),
                                           jobId, "Info.AccessToken", String.Empty);

            // The refresh token is read from the same place under its own entry name.
            string refreshToken = PathHelper.LoadExternalCommonData(destinationConfiguration.DestinationId.ToString(),
                                jobId, "Info.RefreshToken", String.Empty);



            // This is null whenever either stored token is missing, and no service call is made in
            // that case.
            TokenInfo newToken;

            // Same rule for Box: missing tokens give empty credentials instead of a service call.
            if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(refreshToken))
            {
                // The refresh request carries both stored tokens, and the service's reply replaces
                // them in the saved destination.
                newToken = desktopChannel.RunF(
                service => service.UpdateTokenInfo(
                    DestinationType.Box,
                    new TokenInfo
                    {
                        RefreshToken = refreshToken,
                        AccessToken = accessToken,
                        ApiServiceType = 0
                    }));
            }
            else
                newToken = null;

            // The fields are null when no refresh ran, so the job is saved without usable Box
            // credentials.
            return new JobDestinationBox.JobDestinationBoxInfo()
            {
                BoxAccessInfo = new TokenInfo()
                {
                    AccessToken = newToken?.AccessToken,
                    RefreshToken = newToken?.RefreshToken,
                    DislayName = newToken?.DislayName,
                    ApiServiceType = 0
                }
            };
        }
    }
}
