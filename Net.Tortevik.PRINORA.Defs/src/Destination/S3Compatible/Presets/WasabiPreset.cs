/*
 * Wasabi preset with multipart upload and signature version 4. It has no single endpoint and
 * instead offers five named regional endpoints, which are built on the first read of EndPoints and
 * then reused by the same instance.
 */
namespace Net.Tortevik.PRINORA.Defs.Destination.S3Compatible.Presets
{
    internal class WasabiPreset : IS3PresetData
    {
        #region Implementation of IS3PresetData

        public S3PresetType Type => S3PresetType.Wasabi;

        public string EndPoint => null;

        public bool? AllowMultipartUpload => true;

        public string SignatureVersion => "4";

		private readonly object _syncRoot = new object();

        /// <summary>
        /// The field is volatile, so a thread that reads a non-null reference outside the lock also
        /// sees the fully built array.
        /// </summary>
        private volatile S3EndpointInfo[] _endPoints;
        public S3EndpointInfo[] EndPoints
		{
			get
			{
                if (_endPoints == null)
                {
                    lock (_syncRoot)
                    {
                        // This second check under the lock lets only one of several threads that
                        // all saw null build the array.
                        if (_endPoints == null)
                        {
                            _endPoints = new[]
                                {
                                    new S3EndpointInfo("Wasabi US East 1 (N. Virginia)", "https://s3.wasabisys.com"),
                                    new S3EndpointInfo("Wasabi US East 2 (N. Virginia)", "https://s3.us-east-2.wasabisys.com"),
                                    new S3EndpointInfo("Wasabi US Central 1 (Texas)", "https://s3.us-central-1.wasabisys.com"),
                                    new S3EndpointInfo("Wasabi US West 1 (Oregon)", "https://s3.us-west-1.wasabisys.com"),
                                    new S3EndpointInfo("Wasabi EU Central 1 (Amsterdam)", "https://s3.eu-central-1.wasabisys.com"),
                                };
                        }
                    }
                }

                return _endPoints;
            }
		}

		#endregion
    }
}
