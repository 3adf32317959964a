namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Hooks that setup runs after it installs, uninstalls or licenses the product, and whether each is defined.
    /// </summary>
    public interface IProductInstallationActions
    {
        bool IsOnInstallDefined { get; }
        bool IsOnUninstallDefined { get; }
        bool IsOnLicensedDefined { get; }
    }
}
