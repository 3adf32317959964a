using System.Threading;

namespace LormeVan.UI
{
    public class Waiting
    {
        private FProcessView loadingForm;
        private Thread loadthread;
        private volatile bool closeRequested; //Close пришёл, форма может быть ещё не показана

        public void Show()
        {
            closeRequested = false;
            loadthread = new Thread(new ThreadStart(LoadingProcessEx));
            loadthread.Start();
        }


        public void Close()
        {
            // Until the worker thread has created the form and its handle, BeginInvoke cannot reach it;
            // the form then closes itself as soon as it is shown (LoadingProcessEx).
            closeRequested = true;
            if (loadingForm != null && loadingForm.IsHandleCreated)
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
            loadingForm.Shown += (s, e) => { if (closeRequested) ((FProcessView)s).CloseLoadingForm(); };
            loadingForm.ShowDialog();
        }
    }
}
