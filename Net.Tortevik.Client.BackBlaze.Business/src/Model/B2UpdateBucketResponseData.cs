/*
 * Update-bucket reply, identical in shape to the create-bucket reply.
 */
namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    public class B2UpdateBucketResponseData : B2CreateBucketResponseData
    {
       

    }
}
