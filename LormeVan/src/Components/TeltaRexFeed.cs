using System.Diagnostics;
using System.Windows.Forms;

namespace LormeVan.Components
{
    /// <summary>
    /// Новость ленты на стартовой странице: заголовок-ссылка и краткий текст
    /// </summary>
    public class TeltaRexFeed : UserControl
    {
        private readonly LinkLabel llTitle = new LinkLabel { Dock = DockStyle.Top, Height = 36 };
        private readonly Label lblSummary = new Label { Dock = DockStyle.Fill };

        public TeltaRexFeed()
        {
            Height = 120;
            Controls.Add(lblSummary);
            Controls.Add(llTitle);
            llTitle.LinkClicked += (s, e) =>
            {
                if (llTitle.Tag is string url && !string.IsNullOrWhiteSpace(url))
                    Process.Start(url);
            };
        }

        public void Preparing(string title, string summary, string url)
        {
            llTitle.Text = title;
            llTitle.Tag = url;
            lblSummary.Text = summary;
        }
    }
}
