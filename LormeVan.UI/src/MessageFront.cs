using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Сообщения фронта (кассы): крупный текст и до трёх кнопок (левая, средняя, правая;
    /// кнопка с пустым текстом не показывается). ShowInfo держит немодальное окно на операцию
    /// до CloseInfo.
    /// </summary>
    public static class MessageFront
    {
        private static readonly Dictionary<OperationData, Form> infoForms = new Dictionary<OperationData, Form>();

        public static DialogResult Show(string text, string caption = "", string btnLeft = "", string btnCenter = "Понятно", string btnRight = "")
        {
            return ShowForm(text, caption, btnLeft, btnCenter, btnRight);
        }

        /// <summary>
        /// Вопрос: true, если нажата левая кнопка.
        /// </summary>
        public static bool ShowBool(string text, string caption = "", string btnLeft = "Да", string btnCenter = "", string btnRight = "Нет")
        {
            return ShowForm(text, caption, btnLeft, btnCenter, btnRight) == DialogResult.Yes;
        }

        /// <summary>
        /// Подтверждение действия: true, если нажата левая кнопка.
        /// </summary>
        public static bool ShowProof(string text, string caption = "", string btnLeft = "Да", string btnCenter = "", string btnRight = "Нет")
        {
            return ShowForm(text, caption, btnLeft, btnCenter, btnRight) == DialogResult.Yes;
        }

        /// <summary>
        /// Сообщение об успехе; при delay больше нуля окно закрывается само через delay мс.
        /// </summary>
        public static void ShowSuccess(string text, string caption = "", int delay = 0)
        {
            ShowForm(text, caption, string.Empty, "Понятно", string.Empty, delay);
        }

        /// <summary>
        /// Немодальное окно с текстом для операции opData; повторный вызов меняет текст.
        /// Любая кнопка окна закрывает его.
        /// </summary>
        public static void ShowInfo(string text, OperationData opData, string caption = "", string btnLeft = "", string btnCenter = "", string btnRight = "")
        {
            if (opData == null) return;
            if (infoForms.TryGetValue(opData, out Form form) && !form.IsDisposed)
            {
                form.Text = caption;
                form.Controls["lblText"].Text = text;
                form.Refresh();
                return;
            }
            form = CreateForm(text, caption, btnLeft, btnCenter, btnRight);
            form.TopMost = true;
            foreach (Control control in form.Controls["flpButtons"].Controls)
            {
                control.Click += (s, e) => CloseInfo(opData);
            }
            infoForms[opData] = form;
            form.Show();
            form.Refresh();
        }

        public static void CloseInfo(OperationData opData)
        {
            if (opData == null) return;
            if (infoForms.TryGetValue(opData, out Form form))
            {
                infoForms.Remove(opData);
                if (!form.IsDisposed)
                {
                    form.Close();
                    form.Dispose();
                }
            }
        }

        private static DialogResult ShowForm(string text, string caption, string btnLeft, string btnCenter, string btnRight, int delay = 0)
        {
            using (Form form = CreateForm(text, caption, btnLeft, btnCenter, btnRight))
            {
                if (delay > 0)
                {
                    Timer timer = new Timer { Interval = delay };
                    timer.Tick += (s, e) => { timer.Stop(); form.DialogResult = DialogResult.OK; };
                    form.Shown += (s, e) => timer.Start();
                    form.FormClosed += (s, e) => timer.Dispose();
                }
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// Левая кнопка отвечает Yes, средняя OK, правая No.
        /// </summary>
        private static Form CreateForm(string text, string caption, string btnLeft, string btnCenter, string btnRight)
        {
            Form form = new Form
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen,
                ControlBox = false,
                ShowInTaskbar = false,
                Size = new Size(640, 320),
                BackColor = Color.White
            };
            Label lblText = new Label
            {
                Name = "lblText",
                Text = text,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Century Gothic", 14.25F)
            };
            FlowLayoutPanel flpButtons = new FlowLayoutPanel
            {
                Name = "flpButtons",
                Dock = DockStyle.Bottom,
                Height = 72,
                FlowDirection = FlowDirection.LeftToRight,
                Padding = new Padding(8)
            };
            AddButton(flpButtons, btnLeft, DialogResult.Yes);
            AddButton(flpButtons, btnCenter, DialogResult.OK);
            AddButton(flpButtons, btnRight, DialogResult.No);
            form.Controls.Add(lblText);
            form.Controls.Add(flpButtons);
            return form;
        }

        private static void AddButton(FlowLayoutPanel flpButtons, string text, DialogResult result)
        {
            if (string.IsNullOrEmpty(text)) return;
            flpButtons.Controls.Add(new Components.ButtonNotFocus
            {
                Text = text,
                DialogResult = result,
                Size = new Size(196, 52),
                FlatStyle = FlatStyle.Flat,
                BackColor = result == DialogResult.No ? Color.DimGray : Color.DarkOrange,
                ForeColor = Color.White,
                Font = new Font("Century Gothic", 12F)
            });
        }
    }
}
