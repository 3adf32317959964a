/*
 * Code-behind for a tool window that runs the RestoreObjectsModel's load command and shows its
 * errors. The _loaded flag ties DataContext changes to the window's life between Loaded and
 * Unloaded. A model swapped in while the window is loaded is wired up and loaded at once. A model
 * set earlier waits for the Loaded handler, so it is loaded once.
 */
using System;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for RestoreObjectsWindow.xaml
    /// </summary>
    public partial class RestoreObjectsWindow
    {
        #region Fields

        /// <summary>
        /// True only between Loaded and Unloaded.
        /// </summary>
        private bool _loaded;

        #endregion

        public RestoreObjectsWindow()
        {
            InitializeComponent();
        }

        #region Event handlers

        private void RestoreObjectsWindows_OnSourceInitialized(object sender, EventArgs e)
        {
            WindowTools.RemoveIcon(this);
            WindowTools.DisableWindowButton(this, WindowTools.WindowButton.Minimize);
            WindowTools.DisableWindowButton(this, WindowTools.WindowButton.Maximize);
        }

        private void RestoreObjectsWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            _loaded = true;
            var model = DataContext as RestoreObjectsModel;

            if (model != null)
            {
                // Subscribing before Execute lets errors from this first run reach the handler.
                model.LoadRestoreObjectsCommand.Error += LoadRestoreObjectsCommand_Error;
                model.LoadRestoreObjectsCommand.Execute(null);
            }
        }

        private void LoadRestoreObjectsCommand_Error(object sender, CommandErrorEventArgs e)
        {
            App.ShowErrorMessage(e.Error);
        }

        private void RestoreObjectsWindow_OnUnloaded(object sender, RoutedEventArgs e)
        {
            _loaded = false;
            var model = DataContext as RestoreObjectsModel;

            if (model != null)
            {
                model.DropListneRestoreAction();

                model.LoadRestoreObjectsCommand.Error -= LoadRestoreObjectsCommand_Error;
            }
        }

        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The previous model is detached whether or not the window is loaded, so it stops
            // listening and no longer reports errors here.
            var oldModel = e.OldValue as RestoreObjectsModel;

            if (oldModel != null)
            {
                oldModel.DropListneRestoreAction();

                oldModel.LoadRestoreObjectsCommand.Error -= LoadRestoreObjectsCommand_Error;
            }

            // Before Loaded, the Loaded handler runs the command for the new model, so running it
            // here too would load it twice.
            if (_loaded)
            {
                var newModel = e.NewValue as RestoreObjectsModel;

                if (newModel != null)
                {
                    newModel.LoadRestoreObjectsCommand.Error += LoadRestoreObjectsCommand_Error;
                    newModel.LoadRestoreObjectsCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Moves focus back to the owner window after this one closes; without an owner nothing
        /// happens.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            (sender as Window)?.Owner?.Focus();
        }
        #endregion
    }
}
