/*
 * Holds the client name and numeric message codes for upload responses that lack a Location or
 * Range header or carry an invalid Range header.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Defs
{
    public static class MessageDefs
    {
        #region Constants

        public const string ClientName = "OneDrive";

        public const uint NoLocationHeaderOfUploadResponse = 20001;

        public const uint InvalidRangeHeaderOfUploadResponse = 20002;

        public const uint NoRangeHeaderOfUploadResponse = 20003;

        #endregion Constants
    }
}
