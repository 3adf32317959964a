using System.Globalization;

namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Everything a product brand supplies: identity, texts, images, links, environment and setup hooks.
    /// </summary>
    public interface IProductProvider
    {
        IProductInfo ProductInfo { get; }
        IProductMessages ProductMessages { get; }
        IProductImages ProductImages { get; }
        ICommunicationInfo CommunicationInfo { get; }
        IEnvironmentInfo EnvironmentInfo { get; }
        IProductInstallationActions ProductInstallationActions { get; }
        CultureInfo CurrentUiCulture { get; set; }
    }
}
