using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    /// <summary>A wrapping text block for the longer texts of the dialogs (the sign-in code window's explanation).</summary>
    public class AdvancedTextBlock : TextBlock
    {
        public AdvancedTextBlock()
        {
            TextWrapping = System.Windows.TextWrapping.Wrap;
        }
    }
}
