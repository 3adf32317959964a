/*
 * Google Cloud Storage preset: one fixed endpoint, multipart upload turned off, signature version
 * 4 and no list of regional endpoints.
 */
namespace Net.Tortevik.PRINORA.Defs.Destination.S3Compatible.Presets
{
    internal class GoogleCloudS3Preset : IS3PresetData
	{
		public S3PresetType Type => S3PresetType.GoogleCloudStorage;

		public string EndPoint => "https://storage.googleapis.com";

		public bool? AllowMultipartUpload => false;

		public string SignatureVersion => "4";

		public S3EndpointInfo[] EndPoints
		{
			get { return null; }
		}
	}
}
