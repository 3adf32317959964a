using System;
using System.Collections.Generic;

namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Base of a product's setup hooks.
    /// </summary>
    public abstract class ProductInstallationBaseActions : IProductInstallationActions
    {
        protected ProductInstallationBaseActions(IProductProvider productProvider)
        {
            ProductProvider = productProvider;
        }

        protected IProductProvider ProductProvider { get; }

        public abstract bool IsOnInstallDefined { get; }
        public abstract bool IsOnUninstallDefined { get; }
        public abstract bool IsOnLicensedDefined { get; }

        /// <summary>
        /// Files of the product that uninstall deletes.
        /// </summary>
        protected abstract string[] FilesToDelete { get; }

        protected abstract void DoOnInstall(Version version, SetupMode mode, params KeyValuePair<string, string>[] args);
        protected abstract void DoOnUninstall(Version version, SetupMode mode, params KeyValuePair<string, string>[] args);
        protected abstract void DoOnLicensed(Version version, SetupMode mode, params KeyValuePair<string, string>[] args);
    }
}
