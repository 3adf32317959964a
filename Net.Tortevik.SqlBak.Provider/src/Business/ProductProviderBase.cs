using System.Globalization;

namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Base of a product provider; <see cref="Context.ProductInfo"/> finds the derived class at run time.
    /// </summary>
    public abstract class ProductProviderBase : IProductProvider
    {
        public abstract IProductInfo ProductInfo { get; }
        public abstract IProductMessages ProductMessages { get; }
        public abstract IProductImages ProductImages { get; }
        public abstract ICommunicationInfo CommunicationInfo { get; }
        public abstract IEnvironmentInfo EnvironmentInfo { get; }
        public abstract IProductInstallationActions ProductInstallationActions { get; }
        public abstract CultureInfo CurrentUiCulture { get; set; }
    }
}
