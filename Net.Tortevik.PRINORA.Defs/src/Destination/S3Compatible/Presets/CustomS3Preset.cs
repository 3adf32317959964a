/*
 * Custom preset that returns null for every setting, so the endpoint, endpoint list, multipart
 * upload and signature version are not fixed by the preset.
 */
namespace Net.Tortevik.PRINORA.Defs.Destination.S3Compatible.Presets
{
    internal class CustomS3Preset : IS3PresetData
    {
        #region Implementation of IS3PresetData

        public S3PresetType Type => S3PresetType.Custom;

        public string EndPoint => null;

        public bool? AllowMultipartUpload => null;

        public string SignatureVersion => null;

        public S3EndpointInfo[] EndPoints
        {
            get { return null;  }
        }

        #endregion
    }
}
