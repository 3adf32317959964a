namespace Net.Tortevik.PRINORA.Context.Model
{
    /// <summary>The tracking suffixes added to the product's web addresses that the program opens.</summary>
    public static class Links
    {
        public const string UtmLicenseBuy = "utm_source=application&utm_medium=license&utm_campaign=buy";
        public const string UtmLicenseAccount = "utm_source=application&utm_medium=license&utm_campaign=account";
        public const string UtmJobLogWebLog = "utm_source=application&utm_medium=job-log&utm_campaign=web-log";

        /// <summary>Its one argument is the destination type.</summary>
        public const string UtmDestinationListLicense1 = "utm_source=application&utm_medium=destination-list&utm_campaign={0}";
    }
}
