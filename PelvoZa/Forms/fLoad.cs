using System.Drawing;
using System.Windows.Forms;

namespace PelvoZa
{
    /// <summary>
    /// Окно ожидания: показывается (Show) на время загрузки данных или формирования файла и закрывается вызывающим.
    /// </summary>
    public class fLoad : Form
    {
        public fLoad()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label lblText = new Label
            {
                Dock = DockStyle.Fill,
                Text = "Загрузка данных...",
                TextAlign = ContentAlignment.MiddleCenter,
            };
            Controls.Add(lblText);
            ClientSize = new Size(240, 80);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "Алкогольные декларации";
        }
    }
}
