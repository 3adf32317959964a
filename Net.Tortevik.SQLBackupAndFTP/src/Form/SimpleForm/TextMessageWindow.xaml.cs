/*
 * Simple message window that shows plain text in a rich-text document and exposes an IconType for
 * the XAML to bind to. Message reads and replaces the whole document text through a TextRange that
 * spans from the document's start to its end, and the Close button closes the window.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm
{
    /// <summary>
    /// Interaction logic for TextMessageWindow.xaml
    /// </summary>
    public partial class TextMessageWindow
    {
        /// <summary>
        /// Backing store for MessageIcon, so the value can be bound or styled; it defaults to
        /// IconType.None.
        /// </summary>
        public static readonly DependencyProperty MessageIconProperty =
            DependencyProperty.Register("MessageIcon", typeof(IconType), typeof(TextMessageWindow),
                                        new PropertyMetadata(IconType.None));

        public TextMessageWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The WindowTools calls run here because SourceInitialized is raised once the native
        /// window handle exists.
        /// </summary>
        private void TextMessageWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            WindowTools.RemoveIcon(this);
            WindowTools.DisableWindowButtons(this, WindowTools.WindowButton.Maximize, WindowTools.WindowButton.Minimize);
        }

        /// <summary>
        /// Getting returns the plain text of the whole document, and setting replaces all content
        /// with the given text, dropping any formatting. A new TextRange is built on each access,
        /// so it always covers the current document.
        /// </summary>
        public string Message { 
            get { return MessageTextRange.Text; }
            set { MessageTextRange.Text = value; }
        }

        private TextRange MessageTextRange
        {
            get
            {
                return new TextRange(TextBox.Document.ContentStart, TextBox.Document.ContentEnd);
            }
        }
        
        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public IconType MessageIcon
        {
            get { return (IconType)GetValue(MessageIconProperty); }
            set { SetValue(MessageIconProperty, value); }
        }
    }
}
