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

        /// <summary>
        /// Асинхронный метод для отображения формы.
        /// </summary>
        /// <param name="message">Сообщение, отображаемое на форме.</param>
        public async static void ShowAsync(string message = "")
        {
            // The form is created and shown inside a thread-pool thread, so ShowDialog runs its
            // own message loop there and blocks only that worker, not the caller.
            await Task.Run(() =>
            {
                // A second call while the form is still open shows nothing, and its message is
                // ignored.
                if (loadingForm == null || loadingForm.IsDisposed)
                {
                    loadingForm = new FProcessView(imgIndex, message);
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
            await Task.Run(() =>
            {
                if (loadingForm == null || loadingForm.IsDisposed)
                {
                    loadingForm = new FProcessView(imgIndex, message);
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
            await Task.Run(() =>
            {
                if (loadingForm == null || loadingForm.IsDisposed)
                {
                    loadingForm = new FProcessView();
                    loadingForm.ShowDialog(); //Отображаем форму
                }
            });
        }

        //Закрываем форму
        public static void Close()
        {
            // If the window handle is not created yet, Invoke throws; the exception is swallowed
            // and the form is left unclosed.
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
    }
}
