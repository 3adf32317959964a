using Krypton.Toolkit;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Базовая форма справочников и отчётов в теме оформления Krypton.
    /// </summary>
    public class TeltaRexForm : KryptonForm
    {
        /// <summary>
        /// Окно ожидания (картинка imgIndex), пока форма загружается; закрывается, когда форма показана
        /// (или закрыта, так и не показавшись).
        /// </summary>
        protected void ShowWaitForm(string message = "", int imgIndex = 0)
        {
            WaitPlease.ShowAsync(imgIndex, message);
            Shown += (s, e) => WaitPlease.Close();
            Disposed += (s, e) => WaitPlease.Close();
        }
    }
}
