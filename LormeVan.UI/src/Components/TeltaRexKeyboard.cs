using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Экранная клавиатура. Клавиши не забирают фокус (ButtonNotFocus) и посылают нажатия
    /// в элемент, который держит фокус, через SendKeys, как цифровой блок TeltaRexNumPad.
    /// </summary>
    public class TeltaRexKeyboard : UserControl
    {
        #region Enum region

        public enum ETypeKeyboard
        {
            Full,
            Minimal,
            NoKeysFxEsc
        }

        #endregion

        #region Properties region

        [Description("Тип клавиатуры"), Category("TeltaRex")]
        public ETypeKeyboard TypeKeyboard { get; set; } = ETypeKeyboard.Full;

        [Description("Шрифт клавиш"), Category("TeltaRex")]
        public Font KeyboardFont { get; set; } = new Font("Century Gothic", 9.75F);

        #endregion

        private readonly FlowLayoutPanel flpKeyboard = new FlowLayoutPanel { Dock = DockStyle.Fill, Margin = new Padding(0) };

        private static readonly string[] rowFx = { "Esc", "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12" };
        private static readonly string[] rowDigits = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "-", "Backspace" };
        private static readonly string[] rowLetters1 = { "Й", "Ц", "У", "К", "Е", "Н", "Г", "Ш", "Щ", "З", "Х", "Ъ" };
        private static readonly string[] rowLetters2 = { "Ф", "Ы", "В", "А", "П", "Р", "О", "Л", "Д", "Ж", "Э", "Enter" };
        private static readonly string[] rowLetters3 = { "Я", "Ч", "С", "М", "И", "Т", "Ь", "Б", "Ю", ".", "," , "@" };
        private static readonly string[] rowSpace = { "Space" };

        public TeltaRexKeyboard()
        {
            Controls.Add(flpKeyboard);
            Load += (s, e) => LoadDesign();
        }

        /// <summary>
        /// Строит клавиши по TypeKeyboard и KeyboardFont; вызывается при загрузке и после смены настроек.
        /// </summary>
        public void LoadDesign()
        {
            flpKeyboard.SuspendLayout();
            flpKeyboard.Controls.Clear();
            if (TypeKeyboard == ETypeKeyboard.Full)
            {
                AddRow(rowFx);
            }
            AddRow(rowDigits);
            AddRow(rowLetters1);
            AddRow(rowLetters2);
            if (TypeKeyboard != ETypeKeyboard.Minimal)
            {
                AddRow(rowLetters3);
            }
            AddRow(rowSpace);
            flpKeyboard.ResumeLayout();
        }

        private void AddRow(string[] keys)
        {
            Button last = null;
            foreach (string key in keys)
            {
                last = CreateButton(key);
                flpKeyboard.Controls.Add(last);
            }
            flpKeyboard.SetFlowBreak(last, true);
        }

        private ButtonNotFocus CreateButton(string key)
        {
            int size = 44;
            ButtonNotFocus btn = new ButtonNotFocus
            {
                BackColor = Color.Silver,
                Cursor = Cursors.Hand,
                FlatStyle = FlatStyle.Flat,
                Font = KeyboardFont,
                Margin = new Padding(1),
                Size = new Size(key == "Space" ? size * 8 : key.Length > 3 ? size * 2 : size, size),
                Text = key == "Space" ? string.Empty : key,
                Tag = key,
                Name = "btnKey" + key
            };
            btn.FlatAppearance.BorderColor = Color.White;
            btn.Click += Btn_Click;
            return btn;
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Tag.ToString();
            switch (key)
            {
                case "Backspace": SendKeys.Send("{BACKSPACE}"); break;
                case "Enter": SendKeys.Send("{ENTER}"); break;
                case "Space": SendKeys.Send(" "); break;
                case "Esc": SendKeys.Send("{ESC}"); break;
                default:
                    // F1..F12 are sent as key names; other keys type their text.
                    SendKeys.Send(key.Length > 1 && key[0] == 'F' ? "{" + key + "}" : key.ToLower());
                    break;
            }
        }
    }
}
