using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Common;

namespace Net.Tortevik.SQLBackupAndFTP.Form.Tools
{
    /// <summary>
    /// Shows a progress window over <c>owner</c> while a model's command runs, then calls back: onSuccess when it
    /// ended well, onError with the failure (which is then handled). Dispose stops following the command.
    /// </summary>
    public sealed class AsynсCommandProgressManager : IDisposable
    {
        private readonly AbstractCommand _command;
        private readonly Window _owner;
        private readonly string _title;
        private readonly Action _onSuccess;
        private readonly Action<Exception> _onError;
        private readonly string _progressText;
        private Window _progressWindow;

        public AsynсCommandProgressManager(AbstractCommand command, Window owner, string title, Action onSuccess, Action<Exception> onError, string progressText = null)
        {
            _command = command;
            _owner = owner;
            _title = title;
            _onSuccess = onSuccess;
            _onError = onError;
            _progressText = progressText;
            _command.BeforeExecute += CommandOnBeforeExecute;
            _command.AfterExecute += CommandOnAfterExecute;
            _command.Error += CommandOnError;
        }

        public void Dispose()
        {
            _command.BeforeExecute -= CommandOnBeforeExecute;
            _command.AfterExecute -= CommandOnAfterExecute;
            _command.Error -= CommandOnError;
            OnDispatcher(CloseProgress);
        }

        private void CommandOnBeforeExecute(object sender, CommandEventArgs e)
        {
            OnDispatcher(() =>
            {
                _progressWindow = new Window
                {
                    Title = _title,
                    Owner = _owner,
                    Content = new StackPanel
                    {
                        Margin = new Thickness(12),
                        Children =
                        {
                            new TextBlock { Text = _progressText },
                            new ProgressBar { IsIndeterminate = true, Height = 16, Margin = new Thickness(0, 8, 0, 0) }
                        }
                    },
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStartupLocation = _owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                    ResizeMode = ResizeMode.NoResize,
                    ShowInTaskbar = false
                };
                _progressWindow.Show();
            });
        }

        private void CommandOnAfterExecute(object sender, CommandEventArgs e)
        {
            OnDispatcher(() =>
            {
                CloseProgress();
                _onSuccess?.Invoke();
            });
        }

        private void CommandOnError(object sender, CommandErrorEventArgs e)
        {
            e.IsHandled = true;
            OnDispatcher(() =>
            {
                CloseProgress();
                _onError?.Invoke(e.Error);
            });
        }

        private void CloseProgress()
        {
            _progressWindow?.Close();
            _progressWindow = null;
        }

        private void OnDispatcher(Action action)
        {
            var dispatcher = _owner?.Dispatcher ?? Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }
    }
}
