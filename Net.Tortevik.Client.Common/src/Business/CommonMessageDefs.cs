/*
 * Shared numeric message identifiers for client code, starting at 1.
 */
namespace Net.Tortevik.Client.Common.Business
{
    public static class CommonMessageDefs
    {
        public const uint UnexpectedHttpStatusCode = 1;
    }
}
