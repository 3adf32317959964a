namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Product identity and web links.
    /// </summary>
    public interface IProductInfo
    {
        string ProducerName { get; }
        string ProductName { get; }
        string ProductShortName { get; }
        string ServiceName { get; }
        int ProducerId { get; }
        string ServiceMailFrom { get; }
        string OriginalServiceHomePage { get; }
        string ServiceHomePage { get; }
        string SupportHomePage { get; }
        string BuyPage { get; }
        string FeaturesPage { get; }
        string LicensePage { get; }
        string ThankYouPage { get; }
        string SoftwareUpdateGuid { get; }
        string Copyright { get; }
        string CopyrightSecurityText { get; }
        string BlogHomePage { get; }
        string SubscriptionInfoPage { get; }
        string GetSupportHelpPage(string appKey, string message);
        bool IsAllowEditJobs { get; }
        IProductProvider ProductProvider { get; }
    }
}
