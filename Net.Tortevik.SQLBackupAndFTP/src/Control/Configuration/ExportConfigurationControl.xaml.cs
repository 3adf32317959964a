/*
 * Code-behind for a control that exports configuration to a .prinora file by running a separate
 * migration executable with elevation. The path box starts with a time-stamped name in a default
 * folder, and a save dialog can replace it. The export button runs the helper on a thread-pool
 * task. Progress and outcome are written to AppModel.Instance.Inout.ExportConfiguration: Status is
 * set to InProgress first and resolved in a finally block.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Inout;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SqlBak.Tools.Files;

using UserControl = System.Windows.Controls.UserControl;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Configuration
{
    /// <summary>
    /// Interaction logic for ExportConfigurationControl.xaml
    /// </summary>
    public partial class ExportConfigurationControl : UserControl
    {
        public ExportConfigurationControl()
        {
            InitializeComponent();
            // The default name is the current time in "g" format plus ".prinora", passed through
            // FileUtil.CorrectFileName and placed in the default folder.
            ConfigurationPath.Text = Path.Combine(DefaultDirectory, FileUtil.CorrectFileName(string.Format("{0:g}{1}", DateTime.Now, ".prinora")));
        }

        /// <summary>
        /// Reaches the product information through a static provider chain. The producer and
        /// product names it yields form the default folder path.
        /// </summary>
        private SqlBak.Provider.Business.IProductInfo ProuctInfo => SqlBak.Provider.Context.ProductInfo.ProductProvider.ProductInfo.ProductProvider.ProductInfo;

        /// <summary>
        /// The user's personal (Documents) folder, then a producer subfolder, then a product
        /// subfolder. It is recomputed on every read.
        /// </summary>
        private string DefaultDirectory => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), this.ProuctInfo.ProducerName, this.ProuctInfo.ProductName);

        private void SelectFolderOnClick(object sender, RoutedEventArgs e)
        {
            var productName = AppModel.Instance.LicenseState.About.ProductProvider.ProductInfo.ProductName;
            // Colons in the time stamp are turned into spaces before CorrectFileName here, which
            // the constructor does not do. CheckPathExists false lets the user type a folder that
            // does not exist yet.
            var saveFileDialog = new Microsoft.Win32.SaveFileDialog()
            {
                DefaultExt = ".prinora",
                Filter = $"{productName} Files (*.prinora)|*.prinora",
                InitialDirectory = DefaultDirectory,
                CheckPathExists = false,
                FileName = $"{FileUtil.CorrectFileName(DateTime.Now.ToString("g").Replace(":", " "))}.prinora"
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                ConfigurationPath.Text = saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Runs the migration helper elevated on a background task. The final status depends on
        /// whether the file exists and was written afterwards, not on the exit code.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var pathToConfiguration = ConfigurationPath.Text;
            // An empty path, or one containing a double quote, shows the file-not-found message
            // instead. A quote would break the quoted argument built for the helper below.
            if (!string.IsNullOrEmpty(pathToConfiguration) && pathToConfiguration.IndexOf('"') < 0)
            {
                Task.Factory.StartNew(() =>
                {
                    // Captured before the helper runs so the finally block can tell a new write
                    // from an old file. It is MinValue when no file exists yet.
                    var previousWriteTime = File.Exists(pathToConfiguration) ? File.GetLastWriteTimeUtc(pathToConfiguration) : DateTime.MinValue;
                    try
                    {
                        AppModel.Instance.Inout.ExportConfiguration.Status = InoutStatus.InProgress;
                        var psi = new ProcessStartInfo(PrinoraMigrationFileName, $"-exportConfguration \"{pathToConfiguration}\"");
                        // The runas verb asks Windows for elevation. If the user declines,
                        // Process.Start throws inside the task, and the finally block still marks
                        // the export Aborted because the file is unchanged.
                        psi.Verb = "runas";
                        using (var p = Process.Start(psi))
                        {
                            if (p == null)
                            {
                                // Returning here still runs the finally block, which judges the
                                // outcome from the file alone.
                                return;
                            }

                            p.WaitForExit();
                        }
                    }
                    finally 
                    {
                        // Only a status still at InProgress is resolved. A final status set
                        // elsewhere while the helper ran is left as it is.
                        if (AppModel.Instance.Inout.ExportConfiguration.Status.Value == InoutStatus.InProgress) 
                        {
                            // Success is judged only by a file being present and newly written at
                            // the path after the helper ends.
                            if (File.Exists(pathToConfiguration) && File.GetLastWriteTimeUtc(pathToConfiguration) != previousWriteTime)
                            {
                                AppModel.Instance.Inout.ExportConfiguration.Status = InoutStatus.CompletedSuccessfully;
                                AppModel.Instance.Inout.ExportConfiguration.PathOfConfiguration = pathToConfiguration;
                            }
                            else 
                            {
                                AppModel.Instance.Inout.ExportConfiguration.ErrorMessage = Resource.Ui_ExportAbortedError;
                                AppModel.Instance.Inout.ExportConfiguration.Status = InoutStatus.Aborted;
                            }
                        }
                    }
                });
            }
            else
            {
                MessageBox.Show(Window.GetWindow(this), Resource.Ui_FileNotFoundMessage, string.Empty, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// A bare file name with no folder, so the process is located by the system's normal search
        /// rules rather than by an explicit path.
        /// </summary>
        private const string PrinoraMigrationFileName = "PRINORA.Migration.exe";
    }
}
