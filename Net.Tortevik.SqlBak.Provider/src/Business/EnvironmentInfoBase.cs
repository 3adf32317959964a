using System;
using System.IO;
namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Base of a product's EnvironmentInfo part; a provider builds it with itself.
    /// </summary>
    public abstract class EnvironmentInfoBase : IEnvironmentInfo
    {
        protected EnvironmentInfoBase(IProductProvider productProvider)
        {
            ProductProvider = productProvider;
        }

        protected IProductProvider ProductProvider { get; }

        public abstract ApplicationType ApplicationType { get; }
        public abstract string AppName { get; }
        public abstract Guid AppGuid { get; }
        public abstract string NtServiceName { get; }
        public abstract bool IsKeepLogLocal { get; }
        public abstract bool IsServiceLocal { get; }
        public abstract string MainApplicationFileName { get; }
        public abstract string EventLogSource { get; }

        /// <summary>
        /// The service keeps its settings under the common application data folder, in
        /// &lt;producer&gt;\&lt;product&gt;\Settings.
        /// </summary>
        public virtual string GetSettingsPath()
        {
            var productInfo = ProductProvider.ProductInfo;
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                productInfo.ProducerName, productInfo.ProductName, "Settings");
        }
    }
}
