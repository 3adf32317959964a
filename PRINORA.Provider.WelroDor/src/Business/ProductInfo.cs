using System.Web;
using Net.Tortevik.SqlBak.Provider.Business;
using Resources = PRINORA.Provider.WelroDor.Resources;


// ReSharper disable once CheckNamespace
namespace PRINORA.Provider.WelroDor.Business
{
    public class ProductInfo : ProductInfoBase
    {
        /// <summary>
        /// Base for all page properties below; it has no trailing slash because each page appends
        /// its own path starting with '/'.
        /// </summary>
        private const string SiteRoot = "https://www.backupvendor.example";

        public ProductInfo(IProductProvider productProvider) 
            : base(productProvider)
        {
        }

        public override string ProducerName
        {
            get { return Resources.LocalStrings.ProducerName; }
        }

        public override string ProductName
        {
            get { return Resources.LocalStrings.ProductName; }
        }

        public override string ProductShortName
        {
            get { return Resources.LocalStrings.ProductShortName; }
        }

        public override string ServiceName
        {
            get { return Resources.LocalStrings.ServiceName; }
        }

        public override int ProducerId
        {
            get { return 13; }
        }

        public override string ServiceMailFrom
        {
            get { return "notifications@backupvendor.example"; }
        }

        public override string OriginalServiceHomePage
        {
            get { return SiteRoot; }
        }

        public override string ServiceHomePage
        {
            get { return SiteRoot; }
        }

        public override string SupportHomePage
        {
            get { return SiteRoot + "/support"; }
        }

        public override string BuyPage
        {
            get { return SiteRoot + "/buy"; }
        }

        public override string FeaturesPage
        {
            get { return SiteRoot + "/features"; }
        }

        public override string LicensePage
        {
            get { return SiteRoot + "/account/#license"; }
        }

        public override string ThankYouPage
        {
            get { return SiteRoot + "/thankyou"; }
        }

        public override string SoftwareUpdateGuid
        {
            get { return "1be4fe99-33fe-4fb5-8be9-73cdfdd008c9"; }
        }

        public override string Copyright
        {
            get { return Resources.LocalStrings.Copyright; }
        }

        public override string CopyrightSecurityText
        {
            get { return Resources.LocalStrings.CopyrightSecurityText; }
        }

        public override string BlogHomePage
        {
            get { return SiteRoot + "/blog"; }
        }

        public override string SubscriptionInfoPage
        {
            // Built from BlogHomePage rather than SiteRoot, so it follows any change to the blog
            // address.
            get { return BlogHomePage + "/why-do-i-need-the-update-support-subscription"; }
        }

        public override string GetSupportHelpPage(string appKey, string message)
        {
            // Both values are URL-encoded so spaces, '&' and '=' cannot break the query; for
            // example appKey "a b" and message "x&y" give SupportHomePage +
            // "?installationKey=a+b&message=x%26y". A null value encodes to null and concatenates
            // as an empty string.
            appKey = HttpUtility.UrlEncode(appKey);
            message = HttpUtility.UrlEncode(message);

            return SupportHomePage + "?installationKey=" + appKey + "&message=" + message;
        }

        public override bool IsAllowEditJobs
        {
            get { return true; }
        }
    }
}
