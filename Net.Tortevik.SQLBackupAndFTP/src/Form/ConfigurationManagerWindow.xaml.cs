/*
 * Hosts configuration import and export panels in one detail grid and swaps the panel when a list
 * item is selected. While the window is open the service monitor is in maintenance mode: the
 * constructor switches it on and OnClosed switches it off, so the two must stay paired. Panels are
 * created lazily and cached by key, so each is built at most once per window and keeps its state
 * when the user switches back.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.SQLBackupAndFTP.Control.Configuration;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for ConfigurationManagerWindow.xaml
    /// </summary>
    public partial class ConfigurationManagerWindow
    {
        /// <summary>
        /// Cache of created panels, keyed by a fixed name per list item.
        /// </summary>
        private readonly Dictionary<string, UserControl> _controlList = new Dictionary<string, UserControl>();

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConfigurationManagerWindow()
        {
            InitializeComponent();
            AppModel.Instance.ServiceMonitor.IsServiceMaintenance = true;
            // Selecting the first item raises its Selected handler, so a panel is shown as soon as
            // the window opens.
            ListView.SelectedIndex = 0;
        }

        #endregion // Constructor

        #region Methods

        #region Overrides

        /// <inheritdoc />
        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            AppModel.Instance.ServiceMonitor.IsServiceMaintenance = false;
        }

        #endregion // Overrides

        #region EventHandlers

        private void ImportConfigurationOnSelected(object sender, RoutedEventArgs e)
        {
            if (!_controlList.ContainsKey("ImportConfigurationControl"))
            {
                _controlList.Add("ImportConfigurationControl", new ImportConfigurationControl());
            }

            // Clearing first leaves only the chosen panel in the grid, which frees the cached
            // control to be added again later.
            DetailGrid.Children.Clear();
            DetailGrid.Children.Add(_controlList["ImportConfigurationControl"]);
        }

        private void ExportConfigurationOnSelected(object sender, RoutedEventArgs e)
        {
            if (!_controlList.ContainsKey("ExportConfigurationControl"))
            {
                _controlList.Add("ExportConfigurationControl", new ExportConfigurationControl());
            }

            DetailGrid.Children.Clear();
            DetailGrid.Children.Add(_controlList["ExportConfigurationControl"]);
        }

        #endregion // EventHandlers

        #endregion // Methods
    }
}
