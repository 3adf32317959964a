/*
 * Builds the single-file open dialog used to load a key; it takes its title from the routed
 * command's text.
 */
using System.Windows.Forms;
using System.Windows.Input;
using Net.Tortevik.PRINORA.Context.Resources;

namespace Net.Tortevik.SQLBackupAndFTP.Security;

internal static class SecurityTools
{
    internal static OpenFileDialog CreateLoadKeyDialog(ExecutedRoutedEventArgs e,
        string selectedFile)
    {
        // The filter allows any file, and FileName preselects the currently chosen path.
        return new OpenFileDialog
        {
            Title = (e.Command as RoutedUICommand)?.Text,
            Multiselect = false,
            Filter = $"{Resource.Ui_AllFilesFilter}|*.*",
            FileName = selectedFile
        };
    }
}
