/*
 * Tells whether a bucket is identified by its id or by its name.
 */
namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
	public enum B2BucketIdType : byte
	{
		BucketId		= 1,
		BucketName	= 2
	}
}
