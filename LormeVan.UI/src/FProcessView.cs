using System;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Окно "Ожидание", которое показывают WaitPlease и Waiting в отдельном потоке.
    /// Без аргументов показывает ответ WaitPlease._opData и обновляет его по событию ChangeResponse.
    /// </summary>
    public class FProcessView : Form
    {
        private readonly Label lblMessage = new Label
        {
            Dock = DockStyle.Fill,
            TextAlign = ContentAlignment.MiddleCenter,
            Font = new Font("Century Gothic", 12F)
        };
        private readonly OperationData opData;

        public FProcessView() : this(0, WaitPlease._opData?.Response ?? "Пожалуйста, подождите...")
        {
            opData = WaitPlease._opData;
            if (opData != null)
            {
                opData.ChangeResponse += OpData_ChangeResponse;
            }
        }

        /// <param name="imgIndex">Индекс картинки ожидания (в этой форме не используется: картинок нет).</param>
        /// <param name="message">Сообщение, отображаемое на форме.</param>
        public FProcessView(int imgIndex, string message)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
            Size = new Size(420, 120);
            lblMessage.Text = string.IsNullOrEmpty(message) ? "Пожалуйста, подождите..." : message;
            Controls.Add(lblMessage);
        }

        private void OpData_ChangeResponse(object sender, OperationEventArgs e)
        {
            if (IsDisposed) return;
            if (InvokeRequired) { BeginInvoke(new Action(() => lblMessage.Text = e.Response)); }
            else { lblMessage.Text = e.Response; }
        }

        /// <summary>
        /// Закрывает окно; вызывается в потоке окна (через Invoke/BeginInvoke). A window shown modeless (WaitPlease under
        /// Mono) is disposed: Mono ignores the close of a window outside the modal dialog that is active, such as the
        /// catalogue that closes the wait window from its Shown.
        /// </summary>
        public void CloseLoadingForm()
        {
            if (opData != null)
            {
                opData.ChangeResponse -= OpData_ChangeResponse;
            }
            if (Modal) Close();
            else Dispose();
        }
    }
}
