/*
 * Shows the Windows system question-mark icon by converting its GDI icon handle into a WPF image
 * source when the Image element initializes.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Icons
{
    /// <summary>
    ///     Interaction logic for QuestionDefaultWinIcon.xaml
    /// </summary>
    public partial class QuestionDefaultWinIcon : UserControl
    {
        public QuestionDefaultWinIcon()
        {
            InitializeComponent();
        }

        private void Image_OnInitialized(object sender, EventArgs e)
        {
            // Int32Rect.Empty takes the whole icon, and empty size options keep its native size.
            Image.Source = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Question.Handle, Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
