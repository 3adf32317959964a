/*
 * Prompt that starts an update either when the user presses the update button or when a 30-second
 * countdown runs out. OnClosed calls UpdateNow only when DialogResult is true, so Cancel closes
 * with false and starts no update.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Resources;

namespace Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm
{
    /// <summary>
    /// Interaction logic for WaitStartUpdateWindow.xaml
    /// </summary>
    public partial class WaitStartUpdateWindow
    {
        private const int Timeout = 30;

        public WaitStartUpdateWindow()
        {
            InitializeComponent();
        }

        private void OkOnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelOnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }


        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (DialogResult == true)
            {
                AppModel.Instance.AppController.UpdateController.UpdateNow();
            }
        }

        private bool _isShown;

	    /// <summary>
	    /// On first activation a background task ticks once a second and shows the seconds left in
	    /// the update button label through Ui_UpdateNowCommandLabel. It stops early once
	    /// DialogResult has a value, but a click is noticed only at the next tick; for example,
	    /// after 3 ticks the label shows 27. Dispatcher.Invoke is used because DialogResult and the
	    /// button belong to the UI thread.
	    /// </summary>
	    private void WaitStartUpdateWindow_OnActivated(object sender, EventArgs e)
	    {
			if (!_isShown)
			{
			    _isShown = true;
			    Task.Factory.StartNew(() =>
			    {
			        bool dialogResultHasValue = false;

			        int count = Timeout;

			        while (!dialogResultHasValue && count > 0)
			        {
			            Thread.Sleep(1000);

			            count--;
			            int timeout = count;

			            Dispatcher.Invoke(new Action(() =>
			            {
			                dialogResultHasValue = DialogResult.HasValue;
			                UpdateNowButton.Content = string.Format(Resource.Ui_UpdateNowCommandLabel, timeout);
			            }));
			        }
			        
			        Dispatcher.Invoke(new Action(() =>
			        {
			            if (!DialogResult.HasValue)
			            {
			                // Reaching this with no result means the loop ended because count
			                // reached 0, so the dialog closes with true and the update starts. If
			                // the loop stopped early, DialogResult already has a value and this
			                // branch is skipped.
			                DialogResult = count == 0;
			            }
			        }));
			    });
			}
        }
    }
}
