/*
 * Pairs a bucket string with whether it is an id or a name. The default constructor and ById
 * choose BucketId, and ByName chooses BucketName.
 */
namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    public class B2BucketId
    {
        public B2BucketId()
        {
            IdType = B2BucketIdType.BucketId;
        }
        public B2BucketId(string id, B2BucketIdType idType) : this()
        {
            Id = id;
            IdType = idType;
        }

        public string Id { get; set; }
        public B2BucketIdType IdType { get; set; }

        public static B2BucketId ById(string buckectId) => new B2BucketId(buckectId, B2BucketIdType.BucketId);
        public static B2BucketId ByName(string buckectName) => new B2BucketId(buckectName, B2BucketIdType.BucketName);
    }
}
