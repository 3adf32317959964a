/*
 * Code-behind for a control that imports configuration from a .prinora file by running the
 * migration executable with elevation. The path box is prefilled from the default folder, and an
 * open dialog can change it. The import button checks that the file exists, then runs the helper
 * on a thread-pool task. The outcome goes to AppModel.Instance.Inout.ImportConfiguration. Unlike
 * export, success comes from exit code 0, and a status still at InProgress gets five more seconds
 * before it is set to Aborted.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Inout;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.PRINORA.Context.Tools.Exceptions;

using UserControl = System.Windows.Controls.UserControl;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Configuration
{
    /// <summary>
    /// Interaction logic for ImportConfigurationControl.xaml
    /// </summary>
    public partial class ImportConfigurationControl : UserControl
    {
        /// <summary>
        /// Preselects the first .prinora file in the default folder, if that folder exists. The
        /// extension check is case-sensitive, so ".PRINORA" is not picked.
        /// </summary>
        public ImportConfigurationControl()
        {
            InitializeComponent();
            DirectoryInfo directory = new DirectoryInfo(DefaultDirectory);
            if (directory.Exists) 
            {
                FileInfo file = directory.GetFiles().FirstOrDefault(info => info.Extension.Equals(".prinora"));
                if (file != null) 
                {
                    ConfigurationPath.Text = file.FullName;
                }
            }
        }

        /// <summary>
        /// Same provider chain as the export control. It supplies the folder names and the message
        /// box captions.
        /// </summary>
        private SqlBak.Provider.Business.IProductInfo ProuctInfo => SqlBak.Provider.Context.ProductInfo.ProductProvider.ProductInfo.ProductProvider.ProductInfo;

        /// <summary>
        /// The personal (Documents) folder, then the producer subfolder, then the product
        /// subfolder. The constructor scans this folder for a file to preselect.
        /// </summary>
        private string DefaultDirectory => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), this.ProuctInfo.ProducerName, this.ProuctInfo.ProductName);

        private void SelectFolderOnClick(object sender, RoutedEventArgs e)
        {
            var productName = AppModel.Instance.LicenseState.About.ProductProvider.ProductInfo.ProductName;
            var openFileDialog = new Microsoft.Win32.OpenFileDialog()
            {
                DefaultExt = ".prinora",
                Filter = $"{productName} Files (*.prinora)|*.prinora",
                InitialDirectory = DefaultDirectory
            };

            if (openFileDialog.ShowDialog() == true)
            {
                ConfigurationPath.Text = openFileDialog.FileName;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The FileInfo constructor throws on an empty or malformed path. The catch below
                // turns that into an error message box rather than a crash.
                var information = new FileInfo(ConfigurationPath.Text);
                if (!information.Exists)
                {
                    MessageBox.Show(Window.GetWindow(this), Resource.Ui_FileNotFoundMessage, this.ProuctInfo.ProductName, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // Copied to a local before the task starts, so later edits to the text box do not
                // change which file is imported.
                var pathToConfiguration = ConfigurationPath.Text;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        AppModel.Instance.Inout.ImportConfiguration.Status = InoutStatus.InProgress;
                        var psi = new ProcessStartInfo(PrinoraMigrationFileName, $"-importConfguration \"{pathToConfiguration}\"");
                        psi.Verb = "runas";
                        // This runs on a background thread, so an exception here, such as a
                        // declined elevation prompt, does not reach the catch block in
                        // Button_Click. Only the finally block below handles that case.
                        using (var p = Process.Start(psi))
                        {
                            p.WaitForExit();
                            // Any nonzero exit code leaves the status at InProgress, which the
                            // finally block then treats as a failure.
                            if (p.ExitCode == 0)
                            {
                                AppModel.Instance.Inout.ImportConfiguration.Status = new EnumSelectModel<InoutStatus>(InoutStatus.CompletedSuccessfully);
                            }
                        }
                    }
                    finally
                    {
                        // A status still at InProgress gets five seconds for other code to set a
                        // final status. It is checked again before being marked Aborted.
                        if (AppModel.Instance.Inout.ImportConfiguration.Status.Value == InoutStatus.InProgress)
                        {
                            Thread.Sleep(5000);
                        }

                        // Still unresolved after the wait, so the import is marked Aborted with
                        // the import-aborted message.
                        if (AppModel.Instance.Inout.ImportConfiguration.Status.Value == InoutStatus.InProgress)
                        {
                            AppModel.Instance.Inout.ImportConfiguration.Status = InoutStatus.Aborted;
                            AppModel.Instance.Inout.ImportConfiguration.ErrorMessage = Resource.Ui_ImportAbortedError;
                        }
                    }
                });
            }

            catch (Exception error)
            {
                // Only errors thrown on the UI thread, before the task starts, reach this message
                // box.
                MessageBox.Show(Window.GetWindow(this), error.GetFullText(), this.ProuctInfo.ProductName, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private const string PrinoraMigrationFileName = "PRINORA.Migration.exe";
    }
}
