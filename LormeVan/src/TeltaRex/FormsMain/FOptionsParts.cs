using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan
{
    /// <summary>
    /// Вкладка окна настроек: раздел (Main, Front, Other) и его группы настроек (Setting.Group)
    /// </summary>
    public class TabItem
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public Image Image { get; set; }

        public List<TabItem> Items { get; set; } = new List<TabItem>();

        public static List<TabItem> GetSettingTabs()
        {
            return new List<TabItem>
            {
                new TabItem
                {
                    Id = "Main", Name = "Основные", Items = new List<TabItem>
                    {
                        new TabItem { Id = "Main", Name = "Основные" },
                        new TabItem { Id = "MainSchedule", Name = "Расписание" },
                        new TabItem { Id = "MainPriceChecker", Name = "Прайс-чекер" },
                        new TabItem { Id = "Services", Name = "Сервисы" },
                        new TabItem { Id = "Notifications", Name = "Уведомления" },
                        new TabItem { Id = "Support", Name = "Поддержка" }
                    }
                },
                new TabItem
                {
                    Id = "Front", Name = "Фронт", Items = new List<TabItem>
                    {
                        new TabItem { Id = "FrontVisual", Name = "Внешний вид" },
                        new TabItem { Id = "Display", Name = "Дисплей покупателя" },
                        new TabItem { Id = "CookMonitor", Name = "Монитор повара" },
                        new TabItem { Id = "SelfService", Name = "Самообслуживание" },
                        new TabItem { Id = "EGAIS", Name = "ЕГАИС" }
                    }
                },
                new TabItem
                {
                    Id = "Other", Name = "Прочие", Items = new List<TabItem>
                    {
                        new TabItem { Id = "Other", Name = "Прочие" },
                        new TabItem { Id = "Messengers", Name = "Мессенджеры" },
                        new TabItem { Id = "SMTP", Name = "Почта" }
                    }
                }
            };
        }
    }

    /// <summary>
    /// Справка по расписанию Cron для отправки отчётов
    /// </summary>
    public static class HangfireCron
    {
        public static void ShowHelp(IWin32Window owner)
        {
            MessageBox.Show(owner,
                "Формат: минута час день месяц день_недели\n" +
                "* - любое значение, */N - каждые N, a-b - диапазон, a,b - список\n\n" +
                "0 21 * * * - каждый день в 21:00\n" +
                "*/30 9-18 * * 1-5 - каждые 30 минут с 9 до 18 по будням",
                "Расписание Cron", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

namespace LormeVan.UI
{
    /// <summary>
    /// Редактирование текста
    /// </summary>
    public class FChangeText : Form
    {
        private readonly TextBox tbText = new TextBox { Dock = DockStyle.Fill };

        public string CurrentText => tbText.Text;

        public FChangeText(string text, bool isMultiline = false)
        {
            Text = "Текст";
            StartPosition = FormStartPosition.CenterParent;
            Width = 500;
            Height = isMultiline ? 350 : 120;

            tbText.Text = text;
            tbText.Multiline = isMultiline;
            tbText.ScrollBars = isMultiline ? ScrollBars.Vertical : ScrollBars.None;
            var btnOk = new Button { Text = "OK", Dock = DockStyle.Bottom, Height = 32, DialogResult = DialogResult.OK };
            Controls.Add(tbText);
            Controls.Add(btnOk);
            AcceptButton = isMultiline ? null : btnOk;
        }

        /// <summary>Правка текста с заголовком окна и подсказкой над полем (ЭДО: GUID).</summary>
        public FChangeText(string text, bool isMultiline, string caption, string hint) : this(text, isMultiline)
        {
            Text = caption;
            Controls.Add(new Label { Text = hint, Dock = DockStyle.Top, Height = 24 });
        }
    }
}
