/*
 * Code-behind for the options dialog. Each time the window is shown, it binds a fresh
 * AppOptionsModel, and that binding triggers loading the options. OK saves the options and closes
 * the dialog with a true result.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.AppOptions;

namespace Net.Tortevik.SQLBackupAndFTP.Form;

public partial class AppOptionsWindow : Window
{
        
    private bool _shown;

    public AppOptionsWindow()
    {
            InitializeComponent();
    }

    /// <summary>
    /// Activated fires on every focus change; _shown limits model creation to the first activation
    /// after each opening, and Closed resets it.
    /// </summary>
    private void AppOptionsWindow_OnActivated(object sender, EventArgs e)
    {
        if (!_shown)
        {
            DataContext = new AppOptionsModel();

            _shown = true;
        }
    }

    private void AppOptionsWindow_OnClosed(object sender, EventArgs e)
    {
        _shown = false;
    }

    /// <summary>
    /// Loading is driven by the DataContext change, so setting a new model always fetches current
    /// options.
    /// </summary>
    private void AppOptionsWindow_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // There is no commands in designer
        if (!DesignerProperties.GetIsInDesignMode(this))
            (e.NewValue as AppOptionsModel)?.GetAppOptionsCommand.Execute(null);
    }

    private void OkButton_OnClick(object sender, RoutedEventArgs e)
    {
        try
        {
            (DataContext as AppOptionsModel)?.SetAppOptionsCommand.Execute(null);
        }
        catch (Exception err)
        {
            App.ShowErrorMessage(err);
        }

        // This runs even when saving threw, after the error has been shown.
        DialogResult = true;
    }
}
