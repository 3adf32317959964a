namespace Net.Tortevik.SqlBak.Client.Resources.Data
{
    /// <summary>
    /// Texts of the cloud clients' messages; the digit at the end of a name is the count of its
    /// format items.
    /// </summary>
    public static class Strings
    {
        public static string StringArgumentNullOrEmptyError1 => "The argument \"{0}\" is null or empty.";
        public static string Wc_AuthenticationError1 => "Authentication with {0} failed.";
        public static string Wc_TokenNullReferenceError => "There is no access token.";
        public static string Wc_RequestBodyNullReferenceError => "The request has no body.";
        public static string Wc_ResponseNullReferenceError1 => "No response from \"{0}\".";
        public static string Wc_ResponseStatusCodeUnexpectedError4 => "Unexpected response. Status: {0}; {1}. Error: {2}; {3}";
        public static string Wc_BoxComServiceName => "Box";
        public static string Wc_OneDriveServiceName => "OneDrive";
        public static string Wc_OneDrive4BusinessServiceName => "OneDrive for Business";
    }
}
