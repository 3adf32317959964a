namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Base of a product's ProductInfo part; a provider builds it with itself.
    /// </summary>
    public abstract class ProductInfoBase : IProductInfo
    {
        protected ProductInfoBase(IProductProvider productProvider)
        {
            ProductProvider = productProvider;
        }

        public IProductProvider ProductProvider { get; }

        public abstract string ProducerName { get; }
        public abstract string ProductName { get; }
        public abstract string ProductShortName { get; }
        public abstract string ServiceName { get; }
        public abstract int ProducerId { get; }
        public abstract string ServiceMailFrom { get; }
        public abstract string OriginalServiceHomePage { get; }
        public abstract string ServiceHomePage { get; }
        public abstract string SupportHomePage { get; }
        public abstract string BuyPage { get; }
        public abstract string FeaturesPage { get; }
        public abstract string LicensePage { get; }
        public abstract string ThankYouPage { get; }
        public abstract string SoftwareUpdateGuid { get; }
        public abstract string Copyright { get; }
        public abstract string CopyrightSecurityText { get; }
        public abstract string BlogHomePage { get; }
        public abstract string SubscriptionInfoPage { get; }
        public abstract string GetSupportHelpPage(string appKey, string message);
        public abstract bool IsAllowEditJobs { get; }
    }
}
