using LormeVan.BusinesLogic;
using System.Threading.Tasks;

namespace LormeVan.UI
{
    /// <summary>
    /// Статический класс, который позволяет отображать "Ожидание" в отдельном потоке.
    /// Используется для асинхронного отображения формы "Ожидание".
    /// </summary>
    public static class WaitPlease
    {
        private static FProcessView loadingForm; //ссылка на форму
        private static int imgIndex; //индекс картинки в ресурсах
        public static OperationData _opData; //Данные об операции
        private static volatile bool closeRequested; //Close пришёл, форма может быть ещё не показана

        /// <summary>
        /// Асинхронный метод для отображения формы.
        /// </summary>
        /// <param name="message">Сообщение, отображаемое на форме.</param>
        public async static void ShowAsync(string message = "")
        {
            // The form is created and shown inside a thread-pool thread, so ShowDialog runs its
            // own message loop there and blocks only that worker, not the caller.
            closeRequested = false;
            if (ShowOnCallingThread(() => new FProcessView(imgIndex, message))) return;
            await Task.Run(() =>
            {
                // A second call while the form is still open shows nothing, and its message is
                // ignored.
                if (loadingForm == null || loadingForm.IsDisposed)
                {
                    loadingForm = new FProcessView(imgIndex, message);
                    loadingForm.Shown += CloseIfRequested;
                    loadingForm.ShowDialog(); //Отображаем форму
                }
            });
        }
        /// <summary>
        /// Асинхронный метод для отображения формы.
        /// </summary>
        /// <param name="imgIndex">Гифка, отображаемая на форме.</param>
        /// <param name="message">Сообщение, отображаемое на форме.</param>
        public async static void ShowAsync(int imgIndex, string message = "")
        {
            closeRequested = false;
            if (ShowOnCallingThread(() => new FProcessView(imgIndex, message))) return;
            await Task.Run(() =>
            {
                if (loadingForm == null || loadingForm.IsDisposed)
                {
                    loadingForm = new FProcessView(imgIndex, message);
                    loadingForm.Shown += CloseIfRequested;
                    loadingForm.ShowDialog(); //Отображаем форму
                }
            });
        }

        /// <summary>
        /// Асинхронный метод для отображения формы с результатами операции.
        /// </summary>
        /// <param name="message">Сообщение, отображаемое на форме.</param>
        public async static void ShowWithDataAsync(string message = "")
        {
            // The data is replaced before the form exists, so the form constructed below without
            // arguments starts from this response.
            _opData = new OperationData();
            _opData.SetResponse(message);
            closeRequested = false;
            if (ShowOnCallingThread(() => new FProcessView())) return;
            await Task.Run(() =>
            {
                if (loadingForm == null || loadingForm.IsDisposed)
                {
                    loadingForm = new FProcessView();
                    loadingForm.Shown += CloseIfRequested;
                    loadingForm.ShowDialog(); //Отображаем форму
                }
            });
        }

        //Закрываем форму
        public static void Close()
        {
            // If the window handle is not created yet (or the form not even made), Invoke throws or is
            // skipped; the form then closes itself as soon as it is shown (CloseIfRequested).
            closeRequested = true;
            try
            {
                //Проверяем открыта ли форма и вызываем метод её закрытия
                if (loadingForm != null)
                {
                    // The form belongs to the worker thread that created it, so closing must be
                    // marshalled onto that thread through Invoke.
                    loadingForm.Invoke(new System.Action(() =>
                    {
                        loadingForm.CloseLoadingForm();
                    }));
                    // Clearing the reference lets the next ShowAsync create a new form.
                    loadingForm = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Under Mono the X11 driver of WinForms serves one UI thread: a form shown modally on a worker thread while
        /// the caller's thread keeps making windows deadlocks both. There the form is shown, not modal, on the
        /// calling thread; Close closes it the same way (Invoke on its own thread runs at once).
        /// </summary>
        private static bool ShowOnCallingThread(System.Func<FProcessView> create)
        {
            if (System.Type.GetType("Mono.Runtime") == null) return false;
            if (loadingForm == null || loadingForm.IsDisposed)
            {
                loadingForm = create();
                loadingForm.Show();
                loadingForm.Refresh();
            }
            return true;
        }

        private static void CloseIfRequested(object sender, System.EventArgs e)
        {
            if (!closeRequested) return;
            loadingForm = null;
            ((FProcessView)sender).CloseLoadingForm();
        }
    }
}
