/*
 * Runs the license dialog over a LicenseModel that the caller supplies as DataContext. Button
 * clicks and text changes go to the model's activate, remove and refresh commands. Each of those
 * commands is wrapped by a progress manager built on the first content render. The three managers
 * are the shared state: OnClosed and the Dispose path both release them, and the _isShowen flag
 * stops the render handler from building them twice while the window stays open. Purchase and
 * account links and a computer-name dialog open from here without touching the license model.
 */
using System;
using System.Windows;
using System.Windows.Navigation;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using NLog;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.License;
using Net.Tortevik.PRINORA.Context.Resources;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    ///     Interaction logic for LicenseWindow.xaml
    /// </summary>
    public partial class LicenseWindow : Window, IDisposable
    {
        /// <summary>
        /// Resolved through LogManager on every access, since the property has no backing field.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();

        /// <summary>
        /// One progress manager per license command. Each is null until the first
        /// OnContentRendered, and Dispose(bool) sets it back to null.
        /// </summary>
        private Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager _progressManagerActivateLicense;
        private Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager _progressManagerRefreshLicense;
        private Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager _progressManagerRemoveLicense;
        /// <summary>
        /// True from the first content render until OnClosed, so the manager setup in
        /// OnContentRendered runs once per showing.
        /// </summary>
        private bool _isShowen;

        public LicenseWindow()
        {
            this.InitializeComponent();
        }

        private void LicenseWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            // Runs on SourceInitialized, once the native window handle exists and before the
            // window is first shown.
            Tools.WindowTools.RemoveIcon(this);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Releases the progress managers when the window is unloaded, whether or not the owner
            // ever calls Dispose().
            Dispose(true);
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the three progress managers here rather than in the constructor, because the
        /// window only gets its LicenseModel through DataContext, which the constructor never sets.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            if (!this._isShowen)
            {
                // Precondition: DataContext must already be a LicenseModel. With any other value,
                // model is null and the next line throws NullReferenceException.
                LicenseModel model = this.DataContext as LicenseModel;

                // Resets About.NoConfirmedKey to an empty string each time this setup runs, before
                // any command is started.
                model.About.NoConfirmedKey = string.Empty;

                // Activation manager: its first callback empties LicenseTextBox, and its second
                // shows the exception message in an error box titled with the window title.
                this._progressManagerActivateLicense = new Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager(model.ActivateLicenseKeyCommand, this,
                                                                                                              Resource.Ui_ActivatingLicenseLabel,
                                                                                                              () => {
                                                                                                                  this.
                                                                                                                      LicenseTextBox.
                                                                                                                      Text =
                                                                                                                      string.Empty;
                                                                                                              },
                                                                                                              exception =>
                                                                                                              {
                                                                                                                  MessageBox.Show(this, exception.
                                                                                                                                      Message, this.Title,
                                                                                                                                  MessageBoxButton.OK, MessageBoxImage.Error);
                                                                                                              },
                                                                                                              Resource.Ui_ValidatingLicenseLabel);
                // Built like the activation manager, except that its error box is titled with the
                // removing label instead of the window title.
                this._progressManagerRemoveLicense = new Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager(model.RemoveLicenseCommand, this,
                                                                                                             Resource.Ui_RemovingLicenseLabel,
                                                                                                             () => {
                                                                                                                 this.
                                                                                                                     LicenseTextBox.
                                                                                                                     Text =
                                                                                                                     string.Empty;
                                                                                                             },
                                                                                                             exception =>
                                                                                                             {
                                                                                                                 MessageBox.Show(this, exception.
                                                                                                                                     Message,
                                                                                                                                 Resource.
                                                                                                                                     Ui_RemovingLicenseLabel,
                                                                                                                                 MessageBoxButton.OK, MessageBoxImage.Error);
                                                                                                             }, Resource.Ui_RemovingLicenseLabel);

                // Refresh manager: its first callback does nothing, and its second reports the
                // exception message under the update label.
                this._progressManagerRefreshLicense = new Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager(model.RefreshLicenseCommand, this,
                                                             Resource.Ui_UpdateLicenseInfoLabel,
                                                             () => { }, exception =>
                                                             {
                                                                 MessageBox.Show(this, exception.
                                                                                     Message,
                                                                                 Resource.Ui_UpdateLicenseInfoLabel, MessageBoxButton.OK, MessageBoxImage.Error);
                                                             }
                                                             , Resource.Ui_UpdateLicenseInfoLabel);
               
            }

            
            // Set outside the if, so the flag is true after every render and later renders of the
            // same showing skip the setup above.
            this._isShowen = true;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Resets the flag so the setup can run again if this instance renders again. Then
            // disposes each manager; ?. skips any manager that was never built because the window
            // closed before rendering.
            base.OnClosed(e);
            this._isShowen = false;
            this._progressManagerActivateLicense?.Dispose();
            this._progressManagerRemoveLicense?.Dispose();
            this._progressManagerRefreshLicense?.Dispose();
        }

        /// <summary>
        /// Wraps the raw text box contents in a TestArgsModel for the activate command; no trimming
        /// or empty check happens here.
        /// </summary>
        private void ActivateLicenseOnClick(object sender, RoutedEventArgs e)
        {
            (this.DataContext as LicenseModel).ActivateLicenseKeyCommand.Execute(new TestArgsModel(this.LicenseTextBox.Text));
        }

        private void RemoveLicenseOnClick(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as LicenseModel;
            // Builds the confirmation text by inserting the free license type name into the
            // resource format.
            var message = string.Format(Resource.Ui_RemoveLicenseKeyConfirmation1, Resource.Ui_Enum_LicenseType_Free);
            // The box defaults to No, so pressing Enter keeps the license; only an explicit Yes
            // runs the remove command.
            if (
                MessageBox.Show(this, message, this.Title, MessageBoxButton.YesNo, MessageBoxImage.Question,
                                MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                model.RemoveLicenseCommand.Execute(new TestArgsModel());
            }
        }

        /// <summary>
        /// Pushes Text to its binding source on every change, instead of waiting for the TextBox
        /// default of updating on focus loss. Both ?. operators make this a no-op when sender is
        /// not a TextBox or Text has no binding.
        /// </summary>
        private void RealLicenseTextBox_OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            var textBox = sender as System.Windows.Controls.TextBox;
            textBox?.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty)?.UpdateSource();
        }




        /// <summary>
        /// Refresh runs with a TestArgsModel built from true, unlike the parameterless one used for
        /// removal.
        /// </summary>
        private void RefreshOnClick(object sender, RoutedEventArgs e)
        {
            (this.DataContext as LicenseModel).RefreshLicenseCommand.Execute(new TestArgsModel(true));
        }

        /// <summary>
        /// Both link handlers pass the clicked Uri to App.OpenPage together with a Links value,
        /// rather than navigating inside the window.
        /// </summary>
        private void PurchaseTextBlock_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            App.OpenPage(e.Uri, Links.UtmLicenseBuy);
        }

        private void AccountTextBlock_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            App.OpenPage(e.Uri, Links.UtmLicenseAccount);
        }

        private void ComputerNameButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the computer-name editor modally, owned by this window, over a new model built
            // with true; the dialog result is not read.
            var computerNameEditModel = new ComputerNameEditModel(true);
            var window = new ComputerNameWindow { Owner = this, DataContext = computerNameEditModel};
            window.ShowDialog();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes each manager and then nulls its field, so a repeat call through Dispose() or
        /// Unloaded skips that manager. The disposing argument is not read, so both entry points
        /// take the same path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this._progressManagerActivateLicense != null)
            {
                this._progressManagerActivateLicense.Dispose();
                this._progressManagerActivateLicense = null;
            }

            if (this._progressManagerRefreshLicense != null)
            {
                this._progressManagerRefreshLicense.Dispose();
                this._progressManagerRefreshLicense = null;
            }

            if (this._progressManagerRemoveLicense != null)
            {
                this._progressManagerRemoveLicense.Dispose();
                this._progressManagerRemoveLicense = null;
            }
        }
    }
}
