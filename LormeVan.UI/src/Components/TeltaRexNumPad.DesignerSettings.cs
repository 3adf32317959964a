using System.ComponentModel;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Settings that the forms' designers give the pad (extra key, quick-quantity keys, banknote
    /// keys). The layouts built in TeltaRexNumPad.cs do not show these keys; the values are kept.
    /// </summary>
    public partial class TeltaRexNumPad
    {
        [Description("Текст дополнительной кнопки"), Category("TeltaRex")]
        public string AdvButton { get; set; }

        [Description("Значения кнопок быстрого количества через ';'"), Category("TeltaRex")]
        public string AdvNumButtons { get; set; }

        [Description("Показывать кнопки купюр"), Category("TeltaRex")]
        public bool IsBanknotes { get; set; }

        [Description("Доступность дополнительной кнопки"), Category("TeltaRex")]
        public bool IsEnabledAdvButton { get; set; }
    }
}
