/*
 * Command that closes the window passed as its parameter; a single shared instance is used, for
 * example from bindings.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Net.Tortevik.SQLBackupAndFTP.UiCommand
{
    public sealed class CloseWindowCommand : ICommand
    {
        public static readonly ICommand Instance = new CloseWindowCommand();

        private CloseWindowCommand()
        {
        }

        /// <summary>
        /// Only a Window parameter is accepted, so Execute does nothing for null or other objects.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return parameter is Window;
        }

        /// <summary>
        /// Never raised from outside, so bound controls evaluate CanExecute without later change
        /// notices.
        /// </summary>
        public event EventHandler CanExecuteChanged;


        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                ((Window) parameter).Close();
        }

        private void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }
    }
}
