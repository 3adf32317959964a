/*
 * Code-behind for the database selection dialog, which drives a LoadDatabasesCommand on its
 * DatabaseItemsModel data context. The window subscribes to the command's AfterExecute and Error
 * events for the current context and unsubscribes when the context changes. Databases load once
 * the content first renders, or at once on a context change if the window is already shown, and
 * closing cancels a load still in progress. After a load, the system-database checkbox is turned
 * on if any selected database is a system one.
 */
using System;
using System.Linq;
using System.Windows;
using NLog;
using Mdic = Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Dbms;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for SelectDatabasesWindow1.xaml
    /// </summary>
    public partial class SelectDatabasesWindow1
    {
        /// <summary>
        /// Set on first content render and cleared on close; it decides whether a new data context
        /// loads at once.
        /// </summary>
        private bool _shown;

        #region Constructor

        public SelectDatabasesWindow1()
        {
            InitializeComponent();
        }

        private void SelectDatabasesWindow1_OnSourceInitialized(object sender, EventArgs e)
        {
            Tools.WindowTools.DisableWindowButton(this, Tools.WindowTools.WindowButton.Minimize);
            Tools.WindowTools.RemoveIcon(this);
        }

        #endregion // Constructor

        #region Event handlers

        private void SelectDatabasesWindow1_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is Mdic.DatabaseItemsModel oldValue)
            {
                // Unsubscribing from the old command stops it from calling into this window after
                // the swap.
                DropDataContext(oldValue);
            }

            if (e.NewValue is Mdic.DatabaseItemsModel newValue)
            {
                SetDataContext(newValue);
                if (_shown)
                {
                    // The load is started without awaiting; its results and failures arrive
                    // through the subscribed events.
                    newValue.LoadDatabasesCommand.ExecuteAsync(null);
                }
            }
        }

        private void SetDataContext(Mdic.DatabaseItemsModel dataContext)
        {
            var command = dataContext.LoadDatabasesCommand;
            command.AfterExecute += LoadDatabasesCommandOnAfterExecute;
            command.Error += LoadDatabasesCommandOnError;
        }

        private void DropDataContext(Mdic.DatabaseItemsModel dataContext)
        {
            var command = dataContext.LoadDatabasesCommand;
            command.AfterExecute -= LoadDatabasesCommandOnAfterExecute;
            command.Error -= LoadDatabasesCommandOnError;
        }

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            if (!_shown)
            {
                _shown = true;
                if (DataContext is Mdic.DatabaseItemsModel dc)
                {
                    dc.LoadDatabasesCommand.ExecuteAsync(null);
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _shown = false;
        }

        private void SelectDatabasesWindow1_OnClosed(object sender, EventArgs e)
        {
            try
            {
                if (DataContext is Mdic.DatabaseItemsModel m && m.LoadDatabasesCommand.InProgress)
                {
                    // A load still running when the window closes is cancelled, and any failure
                    // here is logged rather than thrown from the close path.
                    m.LoadDatabasesCommand.CancelAsync(true);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, nameof(SelectDatabasesWindow1_OnClosed));
            }
        }

        private void SaveAndCloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void LoadDatabasesCommandOnAfterExecute(object sender, Net.Tortevik.PRINORA.Context.Model.Common.CommandEventArgs e)
        {
            // Queued on the window's dispatcher, so the checkbox is read and set on its own thread
            // whatever thread raised the event. For example, if the box is unchecked and a
            // selected database has IsSystem true, the box gets checked.
            Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    if (!ShowSystemDatabasesCheckBox.IsChecked.GetValueOrDefault())
                    {
                        if (((Mdic.Command.LoadDatabasesCommand)sender).DatabaseItems.Databases
                            .Any(x => x.IsSystem && x.IsSelected))
                        {
                            ShowSystemDatabasesCheckBox.IsChecked = true;
                        }
                    }
                }));
        }

        private void LoadDatabasesCommandOnError(object sender, Net.Tortevik.PRINORA.Context.Model.Common.CommandErrorEventArgs e)
        {
            try
            {
                // Only a visible window shows the error and sets IsHandled; otherwise the args are
                // left untouched.
                if (IsVisible)
                {
                    App.ShowErrorMessage(e.Error);
                    e.IsHandled = true;
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, nameof(LoadDatabasesCommandOnError));
            }
        }

        #endregion // Event handlers

        #region Properties

        /// <summary>
        /// Looked up from NLog on each access.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();

        #endregion // Properties
    }
}
