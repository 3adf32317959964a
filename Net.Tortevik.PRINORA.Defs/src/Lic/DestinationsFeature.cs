/*
 * Lists, for each destination type, the lowest license that allows it. FTP also lists its FTPS and
 * SFTP keys, both at Free. The list is built once per instance on the first read of Items, using a
 * volatile field and a double-checked lock, and is returned read-only.
 */
using System.Collections.ObjectModel;

namespace Net.Tortevik.PRINORA.Defs.Lic
{
	public class DestinationsFeature : IFeatureDescription
	{
		public DestinationsFeature()
		{
			_syncRoot = new object();
		}

		private volatile ReadOnlyCollection<DestinationFeatureRecord> _items;

		public ReadOnlyCollection<DestinationFeatureRecord> Items
		{
			get
			{
				if (_items == null)
				{
					lock (_syncRoot)
					{
						if (_items == null)
						{
							// Records are in this order, not in enum order. Unknown has no record,
							// so a lookup for it finds nothing. Ftp is the only record with
							// extended features.
							_items = new ReadOnlyCollection<DestinationFeatureRecord>(new[]
								{
									new DestinationFeatureRecord(DestinationType.YandexDisk, LicenseType.Free),
									new DestinationFeatureRecord(DestinationType.BackBlaze, LicenseType.Free),
									new DestinationFeatureRecord(DestinationType.Folder, LicenseType.Free),
									new DestinationFeatureRecord(DestinationType.Ftp, LicenseType.Free, new[]
									{
										new DestinationExtendedFeature(DestinationFeatureKeys.FtpFtps, LicenseType.Free),
										new DestinationExtendedFeature(DestinationFeatureKeys.FtpSftp, LicenseType.Free),
									}),
									new DestinationFeatureRecord(DestinationType.Dropbox, LicenseType.Lite),
									new DestinationFeatureRecord(DestinationType.GoogleDrive, LicenseType.Lite),
									new DestinationFeatureRecord(DestinationType.OneDrive, LicenseType.Free),
									new DestinationFeatureRecord(DestinationType.Box, LicenseType.Free),
									new DestinationFeatureRecord(DestinationType.AmazonS3, LicenseType.Professional),
									new DestinationFeatureRecord(DestinationType.OneDriveForBusiness, LicenseType.Professional),
									new DestinationFeatureRecord(DestinationType.WindowsAzureBlob, LicenseType.Professional),
									new DestinationFeatureRecord(DestinationType.S3Compatible, LicenseType.Professional),
								});
						}
					}
				}
				return _items;
			}
		}

		/// <summary>
		/// The feature as a whole needs only Free, while the minimum for each type comes from
		/// Items.
		/// </summary>
		public LicenseType MinLicenseType => LicenseType.Free;

		private readonly object _syncRoot;
	}
}
