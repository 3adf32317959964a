/*
 * Opens a thank-you web page after install, uninstall or licensing, but only when setup runs
 * interactively. Each hook builds a URL from the product info's ThankYouPage, a one-letter event
 * code, the version and a fixed tracking constant, appends the caller's extra pairs through
 * AddArgs, and hands the result to OpenPage. OpenPage logs and rethrows failures, and each hook
 * catches and logs them again, so a failed page launch does not propagate out of the hook.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Net.Tortevik.SqlBak.Provider.Business;
using NLog;
using Resources = PRINORA.Provider.WelroDor.Resources;


// ReSharper disable once CheckNamespace
namespace PRINORA.Provider.WelroDor.Business
{
    public class ProductInstallationActions : ProductInstallationBaseActions
    {
        #region Constants
        private const string UtmInstallParams = "utm_source=prinora&utm_medium=app&utm_content=app_install";
        private const string UtmUninstallParams = "utm_source=prinora&utm_medium=app&utm_content=app_uninstall";
        private const string UtmLicenseParams = "utm_source=prinora&utm_medium=app&utm_content=app_license";
        #endregion

        // ReSharper disable UnusedMember.Local
        #region Private properties
        private static Logger Log
        {
            // Fetches the NLog logger named after this class on every access instead of keeping it
            // in a field.
            get { return LogManager.GetCurrentClassLogger(); }
        }
        #endregion
        // ReSharper restore UnusedMember.Local

        #region Ctor
        public ProductInstallationActions(IProductProvider productProvider)
            : base(productProvider)
        {
        }
        #endregion

        #region Public methods
        protected override void DoOnInstall(Version version, SetupMode mode, params KeyValuePair<string, string>[] args)
        {
            Log.Debug("{0}. Mode: \"{1}\"", "DoOnInstall", mode);

            // Any mode other than Interactive only writes the debug log lines and opens nothing.
            if (mode == SetupMode.Interactive)
            {
                // For version 1.2.3 this yields ThankYouPage + "?t=i&v=1.2.3&" + UtmInstallParams;
                // the uninstall and license hooks differ only in t=u or t=l and their own tracking
                // constant.
                var url = string.Format("{0}?t=i&v={1}&{2}", ProductProvider.ProductInfo.ThankYouPage, version, UtmInstallParams);
                url = AddArgs(url, args);

                try
                {
                    OpenPage(url);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "DoOnInstall");
                }
            }

            Log.Debug("{0}. Return", "DoOnInstall");
        }

        public override bool IsOnInstallDefined
        {
            get { return true; }
        }

        protected override void DoOnUninstall(Version version, SetupMode mode, params KeyValuePair<string, string>[] args)
        {
            Log.Debug("DoOnUninstall");

            if (mode == SetupMode.Interactive)
            {
                var url = string.Format("{0}?t=u&v={1}&{2}", ProductProvider.ProductInfo.ThankYouPage, version, UtmUninstallParams);
                url = AddArgs(url, args);

                try
                {
                    OpenPage(url);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "DoOnUninstall");
                }
            }

            Log.Debug("{0}. Return", "DoOnUninstall");
        }

        public override bool IsOnUninstallDefined
        {
            get { return true; }
        }

        protected override void DoOnLicensed(Version version, SetupMode mode, params KeyValuePair<string, string>[] args)
        {
            Log.Debug("DoOnLicensed");

            if (mode == SetupMode.Interactive)
            {
                var url = string.Format("{0}?t=l&v={1}&{2}", ProductProvider.ProductInfo.ThankYouPage, version, UtmLicenseParams);
                url = AddArgs(url, args);

                try
                {
                    OpenPage(url);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "DoOnLicensed");
                }
            }

            Log.Debug("{0}. Return", "DoOnLicensed");
        }

        public override bool IsOnLicensedDefined
        {
            get { return false; }
        }

        /// <summary>
        /// Passes the URL to Process.Start, which with shell execution opens it in the registered
        /// handler, usually the browser; the returned Process, which may be null, is disposed at
        /// once because nothing waits on it. A null URL is ignored, and any failure is logged and
        /// rethrown to the caller.
        /// </summary>
        private static void OpenPage(string url)
        {
            Log.Debug("{0}. Url: \"{1}\"", "OpenPage", url);

            try
            {
                if (url != null) 
                {
                    using (Process.Start(url)){}
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "OpenPage");
                throw;
            }

            Log.Debug("{0}. Return", "OpenPage");
        }

        /// <summary>
        /// Appends each pair as "&amp;key=value" without URL-encoding, so keys and values must
        /// already be query-safe; a null value becomes empty. With no pairs the URL is returned
        /// unchanged, even if null; otherwise a null URL starts as empty. Example: url "p?t=i" with
        /// pair ("a", "1") gives "p?t=i&amp;a=1".
        /// </summary>
        private static string AddArgs(string url, params KeyValuePair<string, string>[] args)
        {
            string result;
            if (args == null || args.Length == 0)
            {
                result = url;
            }
            else
            {
                result = url ?? string.Empty;
                foreach (var arg in args)
                {
                    result += "&" + arg.Key + "=" + (arg.Value ?? string.Empty);
                }
            }

            return result;
        }
        #endregion

        #region Overrides of ProductInstallationBaseActions
        protected override string[] FilesToDelete
        {
            // No extra files are listed for removal.
            get { return new string[] { }; }
        }
        #endregion
    }
}
