/*
 * Immutable pair of a display name and an endpoint URL, used in Wasabi's regional list.
 */
namespace Net.Tortevik.PRINORA.Defs.Destination.S3Compatible
{
    public struct S3EndpointInfo
    {
        public S3EndpointInfo(string name, string endPoint)
        {
            Name = name;
            EndPoint = endPoint;
        }

        public string Name { get; }

        public string EndPoint { get; }
    }
}
