/*
 * Serves as the access point for this product's components (info, messages, images, communication,
 * environment and installation actions), creating each lazily on first read and then returning
 * that same instance. Every component receives this provider in its constructor, so components can
 * reach one another through it, as the installation actions do for ThankYouPage. The UI culture
 * property reads and writes the static culture of the resource class, so changing it affects every
 * localized string.
 */
using System.Globalization;
using Net.Tortevik.SqlBak.Provider.Business;
using Resources = PRINORA.Provider.WelroDor.Resources;


// ReSharper disable once CheckNamespace
namespace PRINORA.Provider.WelroDor.Business
{
    public class ProductProvider : ProductProviderBase
    {
        #region Fields
        /// <summary>
        /// Volatile so that a thread reading a non-null reference outside the lock sees a fully
        /// constructed object published by another thread.
        /// </summary>
        private volatile IProductInfo _productInfo;
        private volatile IProductMessages _productMessages;
        private volatile IProductImages _productImages;
        private volatile ICommunicationInfo _communicationInfo;
        private volatile IEnvironmentInfo _environmentInfo;
        private volatile IProductInstallationActions _productInstallationActions;
        /// <summary>
        /// One lock guards all six fields, so creating one component briefly blocks creation of the
        /// others; reads of components already created skip the lock.
        /// </summary>
        private readonly object _syncRoot;
        #endregion

        #region Ctor
        public ProductProvider()
        {
            _syncRoot = new object();
        }
        #endregion

        #region Properties
        public override IProductInfo ProductInfo
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once created, and the
                // inner check stops a second thread that waited on the lock from building another
                // instance. The other five properties follow the same pattern.
                if (_productInfo == null)
                {
                    lock (_syncRoot)
                    {
                        if (_productInfo == null)
                        {
                            // If a component's constructor read back this same property, the field
                            // would still be null and the call would recurse, since the lock is
                            // reentrant for the same thread.
                            _productInfo = new ProductInfo(this);
                        }
                    }
                }
                return _productInfo;
            }
        }

        public override IProductMessages ProductMessages
        {
            get
            {
                if (_productMessages == null)
                {
                    lock (_syncRoot)
                    {
                        if (_productMessages == null)
                        {
                            _productMessages = new ProductMessages(this);
                        }
                    }
                }
                return _productMessages;
            }
        }

        public override IProductImages ProductImages
        {
            get
            {
                if (_productImages == null)
                {
                    lock (_syncRoot)
                    {
                        if (_productImages == null)
                        {
                            _productImages = new ProductImages(this);
                        }
                    }
                }
                return _productImages;
            }
        }

        public override ICommunicationInfo CommunicationInfo
        {
            get
            {
                if (_communicationInfo == null)
                {
                    lock (_syncRoot)
                    {
                        if (_communicationInfo == null)
                        {
                            _communicationInfo = new CommunicationInfo(this);
                        }
                    }
                }
                return _communicationInfo;
            }
        }

        public override IEnvironmentInfo EnvironmentInfo
        {
            get
            {
                if (_environmentInfo == null)
                {
                    lock (_syncRoot)
                    {
                        if (_environmentInfo == null)
                        {
                            _environmentInfo = new EnvironmentInfo(this);
                        }
                    }
                }
                return _environmentInfo;
            }
        }

        public override IProductInstallationActions ProductInstallationActions
        {
            get
            {
                if (_productInstallationActions == null)
                {
                    lock (_syncRoot)
                    {
                        if (_productInstallationActions == null)
                        {
                            _productInstallationActions = new ProductInstallationActions(this);
                        }
                    }
                }
                return _productInstallationActions;
            }
        }

        /// <summary>
        /// Writes go to a static field shared by the whole process, not to this instance; a null
        /// culture makes the resource manager use the current thread's UI culture for lookups.
        /// </summary>
        public override CultureInfo CurrentUiCulture
        {
            get
            {
                return Resources.LocalStrings.Culture;
            }
            set
            {
                Resources.LocalStrings.Culture = value;
            }
        }
        #endregion
    }
}
