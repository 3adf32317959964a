namespace Net.Tortevik.Client.OneDrive4Business.Business.Defs
{
    /// <summary>
    /// Client name and numeric error codes for upload responses missing or holding bad headers.
    /// </summary>
    public static class MessageDefs
    {
        /// <summary>
        ///     <b>OneDrive4Business</b>.
        /// </summary>
        public const string ClientName = "OneDrive4Business";

        #region Error Codes

        /// <summary>
        ///     <b>No <i>Location</i> header received in response on local file upload request.</b>.
        /// </summary>
        public const uint NoLocationHeaderOfUploadResponse = 20001;

        /// <summary>
        ///     <b>Invalid <i>Range</i> header received in response on local file upload request.</b>.
        /// </summary>
        public const uint InvalidRangeHeaderOfUploadResponse = 20002;

        /// <summary>
        ///     <b>No <i>Range</i> header received in response on local file upload request.</b>.
        /// </summary>
        public const uint NoRangeHeaderOfUploadResponse = 20003;

        #endregion
    }
}
