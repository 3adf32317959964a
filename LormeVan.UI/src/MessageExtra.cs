using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Окна сообщений и вопросов бэк-офиса: заголовок, текст и кнопки с пояснениями.
    /// Кнопки вопроса отвечают по порядку: Yes, No, Cancel, Ignore, Retry, Abort, OK
    /// (кнопка с пустым текстом не показывается).
    /// </summary>
    public static class MessageExtra
    {
        private static readonly DialogResult[] answers =
        {
            DialogResult.Yes, DialogResult.No, DialogResult.Cancel, DialogResult.Ignore,
            DialogResult.Retry, DialogResult.Abort, DialogResult.OK, DialogResult.None, DialogResult.None
        };

        /// <summary>
        /// Окно сообщения в стиле фронта (FPanelBox); текст пишется в журнал. true - пользователь нажал OK.
        /// </summary>
        public static bool MessageBoxShow(IWin32Window owner, string text, EPanelType ePanelType = EPanelType.GreenBlue, BusinesLogic.ELogStatus eLogStatus = BusinesLogic.ELogStatus.Information)
        {
            BusinesLogic.AppLogs.MessageLog(text, eLogStatus, false);
            using (var panelForm = new TeltaRex.FrontOffice.FPanelBox(text, ePanelType, (DeviceManager.Devices_v2)null))
            {
                return panelForm.ShowDialog(owner) == DialogResult.OK;
            }
        }

        public static DialogResult Show(IWin32Window owner, string caption, string mainText, string text, string footer)
        {
            return ShowForm(owner, caption, mainText, text + (string.IsNullOrEmpty(footer) ? string.Empty : "\n\n" + footer), SystemIcons.Information, "OK", string.Empty);
        }

        public static DialogResult ShowWarning(IWin32Window owner, string caption, string mainText, string text, string footer = "")
        {
            return ShowForm(owner, caption, mainText, text + (string.IsNullOrEmpty(footer) ? string.Empty : "\n\n" + footer), SystemIcons.Warning, "OK", string.Empty);
        }

        /// <summary>
        /// Предупреждение, у которого подробный текст (expandText) открывается по кнопке expandCaption.
        /// </summary>
        public static DialogResult ShowWarning_ExpandText(IWin32Window owner, string caption, string mainText, string text, string footer,
            string expandCaption, string expandText, bool isExpand)
        {
            string body = text;
            if (!string.IsNullOrEmpty(footer)) body += "\n\n" + footer;
            if (isExpand && !string.IsNullOrEmpty(expandText)) body += "\n\n" + expandCaption + "\n" + expandText;
            return ShowForm(owner, caption, mainText, body, SystemIcons.Warning, "OK", string.Empty);
        }

        public static DialogResult ShowQuestion(IWin32Window owner, string caption, string text,
            string btnYes, string descYes, string btnNo, string descNo,
            string btnCancel = "", string descCancel = "", string btnIgnore = "", string descIgnore = "")
        {
            return ShowForm(owner, caption, text, string.Empty, SystemIcons.Question,
                btnYes, descYes, btnNo, descNo, btnCancel, descCancel, btnIgnore, descIgnore);
        }

        public static DialogResult ShowQuestion_AllButtons(IWin32Window owner, string caption, string text,
            string btn1, string desc1, string btn2 = "", string desc2 = "", string btn3 = "", string desc3 = "",
            string btn4 = "", string desc4 = "", string btn5 = "", string desc5 = "", string btn6 = "", string desc6 = "",
            string btn7 = "", string desc7 = "", string btn8 = "", string desc8 = "", string btn9 = "", string desc9 = "")
        {
            return ShowForm(owner, caption, text, string.Empty, SystemIcons.Question,
                btn1, desc1, btn2, desc2, btn3, desc3, btn4, desc4, btn5, desc5, btn6, desc6, btn7, desc7, btn8, desc8, btn9, desc9);
        }

        /// <summary>
        /// Строит окно: заголовок (mainText), текст и кнопки; buttons идут парами "текст, пояснение".
        /// </summary>
        private static DialogResult ShowForm(IWin32Window owner, string caption, string mainText, string text, Icon icon, params string[] buttons)
        {
            using (Form form = new Form
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(12)
            })
            {
                FlowLayoutPanel flpMain = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
                flpMain.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Size = new Size(32, 32) });
                flpMain.Controls.Add(new Label { Text = mainText, AutoSize = true, MaximumSize = new Size(560, 0), Font = new Font(Control.DefaultFont.FontFamily, 11F, FontStyle.Bold) });
                if (!string.IsNullOrEmpty(text))
                {
                    flpMain.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(560, 0) });
                }

                ToolTip ttMain = new ToolTip();
                for (int i = 0; i < buttons.Length && i / 2 < answers.Length; i += 2)
                {
                    if (string.IsNullOrEmpty(buttons[i])) continue;
                    Button btn = new Button
                    {
                        Text = buttons[i],
                        DialogResult = buttons.Length == 2 ? DialogResult.OK : answers[i / 2],
                        AutoSize = true,
                        MinimumSize = new Size(560, 36),
                        TextAlign = ContentAlignment.MiddleLeft
                    };
                    string desc = i + 1 < buttons.Length ? buttons[i + 1] : string.Empty;
                    if (!string.IsNullOrEmpty(desc))
                    {
                        btn.Text += "\n" + desc;
                        ttMain.SetToolTip(btn, desc);
                    }
                    flpMain.Controls.Add(btn);
                }
                form.Controls.Add(flpMain);
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
            }
        }
    }
}
