/*
 * Code-behind for a WPF panel that edits an FTP/SFTP destination. It keeps a PasswordBox and the
 * access-info model's Password in step in both directions. It opens the advanced-settings dialog
 * on a clone, and toggles the advanced-settings flag from three UI triggers. It also runs routed
 * commands that load or clear an SSH private key and that set the server fingerprint, either from
 * a public key file or from the server itself. Each command reads its model from the command
 * parameter, which its CanExecute handler checks first, and two fields remember the last chosen
 * files for the next file dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model.Destination.Ftp;
using Net.Tortevik.SQLBackupAndFTP.Form.Destination;
using Net.Tortevik;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;
using Net.Tortevik.PRINORA.Context.Model.Security;
using Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;
using System.ComponentModel;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.PRINORA.Context.Model.Common;
using System.IO;
using System.Windows.Controls.Primitives;
using System.Text.RegularExpressions;
using Rebex.Net;
using Net.Tortevik.SQLBackupAndFTP.Security;
using System.Windows.Forms;
using Net.Tortevik.SQLBackupAndFTP.Form.Destination.Ftp;
using Rebex.Security.Certificates;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for FtpSettingsControl.xaml
    /// </summary>
    public partial class FtpSettingsControl : System.Windows.Controls.UserControl, IWithJobDestinationSettingControl
    {
        /// <summary>
        /// Last private key path the user picked; it is handed to SecurityTools.CreateLoadKeyDialog
        /// on the next load and is null until the first pick.
        /// </summary>
        private string _selectedPrivateKeyFile;
        /// <summary>
        /// Last public key path picked for the fingerprint load, reused the same way as the private
        /// key path.
        /// </summary>
        private string _selectedFingerprintFile;

        public FtpSettingsControl()
        {
            InitializeComponent();
        }

        private void FtpSettingsControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Puts keyboard focus in the host field once the control has loaded.
            this.HostTextBox.Focus();
        }

        #region Password

        /// <summary>
        /// PasswordBox.Password is not a bindable dependency property, so the typed text is copied
        /// into the model by hand.
        /// </summary>
        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            var dataModel = passwordBox.DataContext as FtpAccessInfoModel;

            if (dataModel != null)
            {
                dataModel.Password = passwordBox.Password;
            }
        }

        /// <summary>
        /// Moves the model subscription from the old data context to the new one, so that only the
        /// current model can overwrite the box. It then shows the new model's stored password.
        /// </summary>
        private void PasswordBox_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldDataModel = e.OldValue as FtpAccessInfoModel;
            if (oldDataModel != null)
            {
                oldDataModel.PropertyChanged -= OnFtpAccessInfoPropertyChanged;
            }

            var dataModel = e.NewValue as FtpAccessInfoModel;
            if (dataModel != null)
            {
                dataModel.PropertyChanged += OnFtpAccessInfoPropertyChanged;
                this.PasswordBox.Password = dataModel.Password;
            }
        }

        private void OnFtpAccessInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Password changes are mirrored; other model properties reach the UI through
            // normal bindings.
            if (e.PropertyName == "Password")
            {
                var passwordBox = sender as FtpAccessInfoModel;
                // The comparison stops a loop. Setting the box raises PasswordChanged, which
                // writes back to the model, and without the check that write would raise
                // PropertyChanged again.
                if (passwordBox.Password != this.PasswordBox.Password)
                {
                    this.PasswordBox.Password = passwordBox.Password;
                }
            }
        }

        #endregion

        private void FtpAdvancedSettings_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var jobDestinationFtpInfo = this.DataContext as JobDestinationFtpInfoModel;
            if (jobDestinationFtpInfo != null)
            {
                // The dialog edits a clone of the advanced settings, so Cancel leaves the original
                // untouched. Only after OK is the edited copy assigned back.
                var wnd = new FtpAdvancedSettingsWindow
                              {
                                  Owner = Window.GetWindow(this),
                                  DataContext = (jobDestinationFtpInfo.Settings.FtpAdvancedSettings.Clone() as FtpAdvancedSettingsModel)
                              };
                if (wnd.ShowDialog() == true)
                {
                    var settings = wnd.DataContext as FtpAdvancedSettingsModel;
                    if (settings != null)
                    {
                        jobDestinationFtpInfo.Settings.FtpAdvancedSettings = settings;
                    }
                }
            }
        }

        private void AdvancedSettingsHyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            this.ChangeAdvancedSettingsVisibility();
        }

        private void AdvancedSettingsIcon_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ChangeAdvancedSettingsVisibility();
        }

        private void AdvancedSettingsIcon_OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                this.ChangeAdvancedSettingsVisibility();
            }
        }

        private void ChangeAdvancedSettingsVisibility()
        {
            // Shared by the hyperlink, icon click and Space key handlers; the DataContext must
            // implement IWithAdvancedSettings.
            var model = this.DataContext as IWithAdvancedSettings;

            model.IsFilledAdvancedSettings = !model.IsFilledAdvancedSettings;
        }

        /// <summary>
        /// Exposes the nested DestinationBackupSettings element to callers.
        /// </summary>
        public JobDestinationSettingsControl JobDestinationSettings
        {
            get { return this.DestinationBackupSettings; }
        }

        #region Load private key

        private void LoadPrivateKeyFileCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var model = e.Parameter as FtpAccessInfoModel;

            // Loading a key is enabled only when the parameter is an access-info model set to
            // PrivateKey authentication.
            e.CanExecute = model !=null && model.AuthenticationMethod.Value == AuthenticationMethod.PrivateKey;
        }

        private void LoadPrivateKeyFileCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var window = Window.GetWindow(this);

            var dialog = SecurityTools.CreateLoadKeyDialog(e, _selectedPrivateKeyFile);

            if (dialog.ShowDialog(new Win32WindowWrapper(window)) == DialogResult.OK)
            {
                // The path is remembered even if the key below fails to load, so a retry opens at
                // the same file.
                _selectedPrivateKeyFile = dialog.FileName;

                try
                {
                    var loadPublicKeyFile = new FileInfo(dialog.FileName);
                    string password;

                    // Asks for the key's password; if the prompt returns false, the load stops and
                    // the model is unchanged.
                    if (!RequestPasswordWindow.GetKeyPassword(this, loadPublicKeyFile, out password))
                    {
                        return;
                    }

                    SshPrivateKey key;

                    using (var fileStream = loadPublicKeyFile.Open(System.IO.FileMode.Open,
                                                                   System.IO.FileAccess.Read,
                                                                   System.IO.FileShare.Read))
                    {
                        // Rebex parses and decrypts the key with the given password; a wrong
                        // password or an unknown format throws, and the catch below shows the
                        // error.
                        key = new SshPrivateKey(fileStream, password);
                    }

                    var model = e.Parameter as FtpAccessInfoModel;

                    using (var memoryStream = new MemoryStream())
                    {
                        // Re-saves the key in OpenSSH format with null as the password argument,
                        // and the model stores those bytes as Base64.
                        key.Save(memoryStream, null, SshPrivateKeyFormat.OpenSsh);

                        model.SshPrivateKey = Convert.ToBase64String(memoryStream.ToArray(), 0, (int)memoryStream.Length);
                    }
                }
                catch (Exception ex)
                {

                    App.ShowErrorMessage(ex);
                }
            }
        }

        private void ClearPrivateKeyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var model = e.Parameter as FtpAccessInfoModel;

            // Clearing is enabled only when a key is stored.
            e.CanExecute = model != null && !String.IsNullOrEmpty(model.SshPrivateKey);
        }

        private void ClearPrivateKeyCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var model = e.Parameter as FtpAccessInfoModel;

            model.SshPrivateKey = null;
        }

        #endregion

        #region Load Server Fingerprint Key

        private void LoadFingerPrintKeyFileCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var model = e.Parameter as FtpSettingsModel;

            // Loading a fingerprint file only makes sense when server fingerprint verification is
            // switched on.
            e.CanExecute = model != null && model.VerifyServerFingerprint;
        }

        private void LoadFingerPrintKeyFileCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var wnd = Window.GetWindow(this);

            var dialog = SecurityTools.CreateLoadKeyDialog(e, _selectedFingerprintFile);

            if (dialog.ShowDialog(new Win32WindowWrapper(wnd)) == DialogResult.OK)
            {
                _selectedFingerprintFile = dialog.FileName;

                try
                {
                    var loadPublicKeyFile = new FileInfo(dialog.FileName);

                    // Sanity size check
                    if (loadPublicKeyFile.Length > 1024 * 5)
                    {
                        // Files over 5120 bytes are rejected before reading; the exception's
                        // message is shown by the catch below.
                        throw new InvalidOperationException(string.Format(Resource.Ui_FileTooLargeErrorMessage1, loadPublicKeyFile.FullName));
                    }

                    SshPublicKey key;

                    using (var fileStream = loadPublicKeyFile.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            fileStream.CopyTo(memoryStream);

                            // GetBuffer can return more bytes than were written, so the decode is
                            // limited to the stream's Length.
                            string data = Encoding.ASCII.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

                            // Files already in the SSH2 block format are parsed as they are. Any
                            // other file must contain a Base64 blob that starts with the fixed
                            // prefix in the pattern, at line start or after whitespace, or it is
                            // rejected.
                            if (!data.StartsWith("---- BEGIN SSH2 PUBLIC KEY ----"))
                            {
                                var regex = new Regex(@"(\s+|^)(?'b64'AAAAB3NzaC1yc2EAAAA[A-Za-z0-9+\/\r\n]+={0,2})", RegexOptions.Multiline);

                                var match = regex.Match(data);
                                if (!match.Success)
                                {
                                    throw new ArgumentException("Invalid or unsupported file format");
                                }

                                // The same stream is truncated and refilled with an SSH2 block
                                // around the extracted blob, so SshPublicKey always reads one
                                // format. leaveOpen true keeps memoryStream usable after the
                                // writer is disposed.
                                memoryStream.SetLength(0);

                                using (var sw = new StreamWriter(memoryStream, Encoding.ASCII, 1024, true))
                                {
                                    sw.WriteLine("---- BEGIN SSH2 PUBLIC KEY ----");
                                    sw.Write(match.Groups["b64"].Value);
                                    sw.WriteLine();
                                    sw.WriteLine("---- END SSH2 PUBLIC KEY ----");
                                    sw.Flush();
                                }
                            }

                            // Rewinds past the bytes just copied or written, so the parser reads
                            // from the start.
                            memoryStream.Position = 0;

                            key = new SshPublicKey(memoryStream);
                        }
                    }

                    var model = e.Parameter as FtpSettingsModel;

                    // Formats the MD5 fingerprint as lowercase two-digit hex bytes joined by
                    // colons; for example, bytes 0x0A and 0xFF give "0a:ff".
                    model.ServerFingerprint = String.Join(":", key.Fingerprint.ToArray(SignatureHashAlgorithm.MD5).Select(p => p.ToString("x2")));
                }
                catch (Exception ex)
                {
                    App.ShowErrorMessage(ex);
                }
            }
        }

        private void RequestFingerprintFromServerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var model = e.Parameter as JobDestinationFtpInfoModel;

            // Enabled only when verification is on and neither HostName nor UserName has a
            // validation error; Item1 of each error tuple is the property name being matched.
            e.CanExecute = model != null && model.Settings.VerifyServerFingerprint && !model.Settings.EnumerateErrors().Any(x => x.Item1 == "HostName") && !model.AccessInfo.EnumerateErrors().Any(x => x.Item1 == "UserName");
        }

        private void RequestFingerprintFromServerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var model = e.Parameter as JobDestinationFtpInfoModel;
            
            // Builds the request with the SFTP protocol label and a "host:port" target, for
            // example "myhost:22" for host myhost on port 22.
            var detailModel = new RequestFingerprintModel(model, Resource.Ui_Enum_FtpProtocol_Sftp, String.Format("{0}:{1}", model.Settings.HostName, model.Settings.Port), null);
            var wnd = new RequestFingerprintWindow
            {
                Owner = Window.GetWindow(this),
                DataContext = detailModel
            };

            if (wnd.ShowDialog() == true)
            {
                var result = detailModel.Data;

                // Takes the entry keyed ServerPublicKeyFingerprint. If Data is null, the entry is
                // missing or its value is null, the code throws instead of storing an empty
                // fingerprint.
                model.Settings.ServerFingerprint = (result?.FirstOrDefault(x => x.Key == "ServerPublicKeyFingerprint")?.Value) ?? throw new InvalidOperationException("The server fingerprint is empty.");
            }
        }

        #endregion
    }
}
