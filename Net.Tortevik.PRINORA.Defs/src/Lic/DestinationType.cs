/*
 * Destination kinds stored as a ushort, numbered in order from Unknown at 0 to S3Compatible at 12.
 */
namespace Net.Tortevik.PRINORA.Defs.Lic
{
    public enum DestinationType : ushort
	{
		Unknown = 0,
		Folder = 1,
		Ftp = 2,
		AmazonS3 = 3,
		Dropbox = 4,
		GoogleDrive = 5,
		OneDrive = 6,
		Box = 7,
		WindowsAzureBlob = 8,
		OneDriveForBusiness = 9,
		BackBlaze = 10,
		YandexDisk = 11,
		S3Compatible = 12
	}
}
