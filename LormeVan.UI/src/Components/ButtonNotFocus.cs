using System.Windows.Forms;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Кнопка, которая не забирает фокус ввода: нажатие оставляет фокус в поле ввода,
    /// поэтому экранные клавиатуры посылают клавиши туда через SendKeys.
    /// </summary>
    public class ButtonNotFocus : Button
    {
        public ButtonNotFocus()
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override bool ShowFocusCues => false;
    }
}
