/*
 * Code-behind for the destination settings dialog, which loads, tests and saves settings through
 * commands on a BaseJobDestinationInfoModel data context. The first activation after opening loads
 * settings on the UI thread and computes IsDefaultAdvancedSetting; a context assigned after that
 * loads on a background task instead. Each context gets one progress manager built around its
 * TestDestination command, and that manager is disposed when the context changes or the window
 * closes.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using JetBrains.Annotations;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for DestinationSettingsWindow.xaml
    /// </summary>
    public partial class DestinationSettingsWindow
    {
        /// <summary>
        /// True from the first activation until close; it makes the load run once and picks
        /// synchronous or background loading on a context change.
        /// </summary>
        private bool _shown;
        /// <summary>
        /// Belongs to the current data context's TestDestination command.
        /// </summary>
        private AsynсCommandProgressManager _progressManager;

        #region Constructor

        public DestinationSettingsWindow()
        {
            InitializeComponent();
        } // DestinationSettingsWindow

        private void DestinationSettingsWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            Tools.WindowTools.RemoveIcon(this);
        } // DestinationSettingsWindow_OnSourceInitialized

        #endregion // Constructor

        #region Overrides

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (!_shown)
            {
                if (DataContext is BaseJobDestinationInfoModel dataContext)
                {
                    dataContext.LoadDestinationSettingCommand.Execute(null);
                    dataContext.JobDestinationSettings.IsDefaultAdvancedSetting = dataContext.JobDestinationSettings.EvaluateIsDefaultAdvancedSetting();

                    // A context set before the first activation already got a manager in
                    // SetDataContext, so a new one is made only when none exists.
                    if (_progressManager == null)
                    {
                        _progressManager = CreateAsynсCommandProgressManager(dataContext);
                    }
                }

                _shown = true;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Reset together with disposing the manager, so nothing tied to the test command
            // outlives the window.
            _shown = false;
            if (_progressManager != null)
            {
                _progressManager.Dispose();
                _progressManager = null;
            }
        }

        #endregion // Overrides

        #region Event handlers

        private void DestinationSettingsWindow_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldValue = e.OldValue as BaseJobDestinationInfoModel;
            if (oldValue != null)
            {
                DropDataContext(oldValue);
            }

            var newValue = e.NewValue as BaseJobDestinationInfoModel;
            if (newValue != null)
            {
                SetDataContext(newValue);
                // Before the first activation the load is left to OnActivated; after it, the load
                // runs here on a separate task.
                if (_shown)
                {
                    var loadSettingsTask = new Task(() => newValue.LoadDestinationSettingCommand.Execute(null));
                    // The continuation runs only when the load faults, and it passes the task's
                    // AggregateException to the error display.
                    loadSettingsTask.ContinueWith(
                        t =>
                        {
                            if (t.Exception != null)
                            {
                                App.ShowErrorMessage(t.Exception);
                            }
                        },
                        TaskContinuationOptions.OnlyOnFaulted);
                    loadSettingsTask.Start();
                }
            }
        }

        private void SetDataContext(BaseJobDestinationInfoModel dataContext)
        {
            _progressManager = CreateAsynсCommandProgressManager(dataContext);
        } // SetDataContext

        private void DropDataContext(BaseJobDestinationInfoModel dataContext)
        {
            if (_progressManager != null)
            {
                _progressManager.Dispose();
                _progressManager = null;
            }
        } // DropDataContext

        private void ButtonOk_OnClick(object sender, RoutedEventArgs e)
        {
            (DataContext as BaseJobDestinationInfoModel)?.SaveDestinationSettingCommand.Execute(null);
            // Settings are saved before DialogResult closes the dialog; with no matching data
            // context nothing is saved, but the dialog still closes.
            DialogResult = true;
        } // ButtonOk_OnClick

        private void TestButton_OnClick(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as BaseJobDestinationInfoModel;
            // Starts a test with IsSucces left null; the outcome reaches the user through the
            // callbacks given to the progress manager.
            dc?.TestDestination.Execute(new TestArgsModel {IsSucces = null});
        }

        #endregion // Event handlers

        #region Methods

        /// <summary>
        /// Builds a manager for TestDestination from the owner, a label resource and two callbacks
        /// that show the success message or the exception message in a message box over this
        /// dialog. Owner is read at build time, so a manager built before Owner is set gets the
        /// value Owner had then.
        /// </summary>
        [NotNull] private AsynсCommandProgressManager CreateAsynсCommandProgressManager(
            BaseJobDestinationInfoModel dataContext)
        {
            return new AsynсCommandProgressManager(
                dataContext.TestDestination,
                Owner,
                Net.Tortevik.PRINORA.Context.Resources.Resource.Ui_TestDestinationLabel,
                () =>
                {
                    MessageBox.Show(
                        this,
                        Net.Tortevik.PRINORA.Context.Resources.Resource.Ui_ConnectionSuccessfulMessage,
                        Title,
                        System.Windows.MessageBoxButton.OK,
                        MessageBoxImage.Asterisk);
                },
                exception =>
                {
                    MessageBox.Show(
                        this,
                        exception.Message,
                        Title,
                        System.Windows.MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                },
                "");
        }

        #endregion // Methods
    } // DestinationSettingsWindow
}
