using System;
using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Script
{
    /// <summary>A script editor that the script window gives the focus to when it opens.</summary>
    public interface IJobScriptEditControl
    {
        event EventHandler<RoutedEventArgs> ScriptEditBoxGotFocus;

        event EventHandler<RoutedEventArgs> ScriptEditBoxLostFocus;

        void SetScriptEditFocus();
    }
}
