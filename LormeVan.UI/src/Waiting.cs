using System.Threading;

namespace LormeVan.UI
{
    public class Waiting
    {
        private FProcessView loadingForm;
        private Thread loadthread;

        public void Show()
        {
            loadthread = new Thread(new ThreadStart(LoadingProcessEx));
            loadthread.Start();
        }


        public void Close()
        {
            // Null until the worker thread has created the form, so calling Close straight after
            // Show may do nothing.
            if (loadingForm != null)
            {
                // The form lives on its own thread, so it must be closed through BeginInvoke.
                loadingForm.BeginInvoke(new ThreadStart(loadingForm.CloseLoadingForm));
                loadingForm = null;
                loadthread = null;
            }
        }
        
        private void LoadingProcessEx()
        {
            loadingForm = new FProcessView();
            loadingForm.ShowDialog();
        }
    }
}
