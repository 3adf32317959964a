using System;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.License;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Edits the name this computer goes by for the licence (LicenseWindow's computer name button).
    /// </summary>
    public partial class ComputerNameWindow
    {
        public ComputerNameWindow()
        {
            InitializeComponent();
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                (DataContext as ComputerNameEditModel)?.SaveCommand.Execute(null);
                DialogResult = true;
            }
            catch (Exception error)
            {
                App.ShowErrorMessage(error);
            }
        }
    }
}
