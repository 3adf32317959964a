/*
 * Aruba preset: it has no single endpoint and no endpoint list, allows multipart upload and uses
 * signature version 2.
 */
namespace Net.Tortevik.PRINORA.Defs.Destination.S3Compatible.Presets
{
    internal class ArubaS3Preset : IS3PresetData
	{
        public S3PresetType Type => S3PresetType.Aruba;

        public string EndPoint => null;

        public bool? AllowMultipartUpload => true;

        public string SignatureVersion => "2";

        public S3EndpointInfo[] EndPoints
        {
            get { return null;  }
        }
    }
}
