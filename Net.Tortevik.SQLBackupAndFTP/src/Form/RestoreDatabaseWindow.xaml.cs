/*
 * Code-behind for a modal window that restores a database from a backup, with a RestoreItemModel
 * as its DataContext. On first activation it hooks the model's restore command, so each restore
 * attempt is first checked against the progress status and then confirmed by the user in a message
 * box. It unhooks on close and moves the hook when the DataContext is swapped. The decryption
 * password is copied by hand between the PasswordBox and the model. The cancel button either
 * cancels a running restore or closes the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog;
using Net.Tortevik.PRINORA.Context.Model.Progress;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// RestoreDatabaseWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class RestoreDatabaseWindow
    {
        public RestoreDatabaseWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True while RestoreBackupCommand_BeforeExecute is attached to the current model's
        /// command; it keeps repeated activations from subscribing again and tells
        /// Window_DataContextChanged whether to rewire.
        /// </summary>
        private bool _shown;

        /// <summary>
        /// SourceInitialized is raised after the native window handle exists and before the window
        /// is shown, so the icon and title-bar buttons are adjusted here.
        /// </summary>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            WindowTools.RemoveIcon(this);
            WindowTools.DisableWindowButton(this, WindowTools.WindowButton.Minimize);
            WindowTools.DisableWindowButton(this, WindowTools.WindowButton.Maximize);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // OnActivated fires on every activation, so the flag limits the subscription to the
            // first one.
            if (!_shown)
            {
                if (DataContext is RestoreItemModel viewModel)
                {
                    SetDataContext(viewModel);
                }
                _shown = true;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Only unhooks if a subscription was made; a window closed before ever being activated
            // has nothing to remove.
            if (_shown)
            {
                if (DataContext is RestoreItemModel model)
                {
                    DropDataContext(model);
                }
                _shown = false;
            }
        }

        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Before the first activation nothing is wired yet, so changes are left for
            // OnActivated; afterwards the old model is unhooked before the new one is hooked.
            if (e.OldValue is RestoreItemModel viewModel && _shown) DropDataContext(viewModel);
            if (e.NewValue is RestoreItemModel model && _shown) SetDataContext(model);
        }

        private void SetDataContext(RestoreItemModel model)
        {
            var restoreObjects = model.RestoreObjects;
            if (restoreObjects != null) restoreObjects.RestoreFromBackupCommand.BeforeExecute += RestoreBackupCommand_BeforeExecute;
        }

        private void DropDataContext(RestoreItemModel model)
        {
            var restoreObjects = model.RestoreObjects;
            if (restoreObjects != null) restoreObjects.RestoreFromBackupCommand.BeforeExecute -= RestoreBackupCommand_BeforeExecute;
        }

        private void ResetDetinationDatabaseName_Command_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is RestoreItemModel model) model.RestoreObjects?.ResetDestinationObjectNameCommand.Execute(model);
        }

        private void DecryptionPasswordBox_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // PasswordBox.Password is not a dependency property and cannot be bound, so the new
            // model's value is pushed in here; doing so raises PasswordChanged, which writes it
            // back to the window's DataContext.
            if (e.NewValue is RestoreItemModel viewModel) ((PasswordBox)sender).Password = viewModel.Password;
        }

        private void DecryptionPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is RestoreItemModel model)
            {
                var passwordBox = (PasswordBox)sender;
                model.Password = passwordBox.Password;
            }
        }

        private void RestoreBackupCommand_BeforeExecute(object sender, CommandEventArgs e)
        {
            if (e.Parameter is RestoreItemModel model)
            {
                // FAILED and RUNNING veto the restore outright; NONE, SUCCESS, CANCELLED and
                // INITIALIZED go on to the confirmation; any other value returns and leaves
                // IsCancelled as it was.
                switch (model.ProgressStatus.Value)
                {
                    // 失敗している場合は開始しない
                    case ProgressStatus.FAILED:
                    // 実行中は開始しない
                    case ProgressStatus.RUNNING:
                        e.IsCancelled = true;
                        return;
                    // 指定なし
                    case ProgressStatus.NONE:
                    // 正常終了済
                    case ProgressStatus.SUCCESS:
                    // 一応完了の対象
                    case ProgressStatus.CANCELLED:
                    // 中止された場合は初期化
                    case ProgressStatus.INITIALIZED:
                        break;
                    default:
                        return;
                }

                // Checked after the status switch, so a vetoed status returns before this can
                // throw.
                if (model.RestoreObjects == null)
                {
                    throw new NullReferenceException("RestoreObjects property is null.");
                }

                var message = string.Format(
                    Resource.Ui_RestoreDatabaseConfirmation4,
                    model.DestinationObjectName,
                    model.RestoreObjects.DisplayServerType,
                    model.RestoreObjects.CredentialName,
                    model.BackupObjectItem.BackupAt);
                // Cancel is the default button, and closing the box without OK also yields Cancel;
                // only OK leaves IsCancelled false so the command proceeds.
                var result = MessageBox.Show(
                    this,
                    message,
                    Title,
                    MessageBoxButton.OKCancel,
                    MessageBoxImage.Question,
                    MessageBoxResult.Cancel,
                    MessageBoxOptions.None);
                e.IsCancelled = result == MessageBoxResult.Cancel;
            }
        }

        /// <summary>
        /// OK(Close)ボタンを押したらウィンドウを閉じる。
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// エラーアイコンを押したらエラーログを表示。
        /// </summary>
        private void ShowErrorMessageButton_OnClick(object sender, RoutedEventArgs e)
        {
            var frameworkElement = (FrameworkElement)sender;
            if (frameworkElement.DataContext is RestoreItemModel viewModel)
            {
                var dlg = new TextMessageWindow
                {
                    Owner = this,
                    MessageIcon = IconType.Warning,
                    Message = viewModel.StatusMessage
                };
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Cancelボタンを押したらキャンセルする。
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Uses the button's own DataContext. While a restore is RUNNING the window stays open
            // and the cancel command runs; otherwise DialogResult false closes a window opened
            // with ShowDialog.
            if (((FrameworkElement)sender).DataContext is RestoreItemModel viewModel)
                if (viewModel.ProgressStatus.Value == ProgressStatus.RUNNING)
                {
                    viewModel.RestoreObjects?.CancelRestoreCommand.Execute(viewModel);
                }
                else
                {
                    DialogResult = false;
                }
        }
    }
}
